/*
 * Hosts the documentation guide as a view that the surrounding framework drives through IMEPView.
 * SetModel is the entry point. It takes an audit model, wraps its audit form model in a TMdBase
 * with the read-only flag from the options, and sets a new DocumentationGuideVM as DataContext, or
 * clears DataContext for a null model. Observers are kept in a list for adding and removing,
 * ViewOpen and ViewClose set the opened flag, and GetModel returns the last model given to
 * SetModel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using AuditMvModelUnit;
using AuditMvViewUnit;
using WeltaTix.Controls.Fundamentaldata.DocumentationGuide.ViewModel;
using WeltaTix.Model;

namespace WeltaTix.Controls.Fundamentaldata.DocumentationGuide.View
{
   /// <summary>
   /// Interaction logic for DocumentationGuideView.xaml
   /// </summary>
   public partial class DocumentationGuideView : UserControl, DataModelTypes.IMEPView, DataModelTypes.IMEPModelNotification
   {
      private TAuditMvModel _model;
      private Boolean _viewOpened = false;
      private List<DataModelTypes.IMEPViewObserver> _viewObserver = null;

      public DocumentationGuideView()
      {
         InitializeComponent();
         _viewObserver = new List<DataModelTypes.IMEPViewObserver>();
      }

      public void AddObserver(DataModelTypes.IMEPViewObserver Observer)
      {
         _viewObserver.Add(Observer);
      }

      public void Disembed()
      {
      }

      public void Embed(Borland.Vcl.TWinControl Container)
      {
      }

      public void FreeInterface(out object ObjectReference)
      {
         ObjectReference = this;
      }

      public object GetInstance()
      {
         return this;
      }

      public object GetModel()
      {
         return _model;
      }

      public void ModelNotification(object Sender, int Command, object Value)
      {
      }

      public void RemoveObserver(DataModelTypes.IMEPViewObserver Observer)
      {
         _viewObserver.Remove(Observer);
      }

      public void SaveDataToModel()
      {
      }

      public void SetModel(object model, object options)
      {
         // Runs before _model is replaced, so TMEPView.SetModel receives both the previous model
         // and the new one. The cast that follows throws for any non-null object that is not a
         // TAuditMvModel.
         CYVEVIAViewUnit.TMEPView.SetModel(this, _model, model);
         _model = (TAuditMvModel)model;

         if(model != null)
         {
            MvDocumentationGuideUnit.TMvDocumentationGuideModel mvModel = (MvDocumentationGuideUnit.TMvDocumentationGuideModel)_model.GetAuditFormMd();
            TMdBase md = new TMdBase();
            md.Model                = mvModel;
            // Options of any other type, or null options, give an editable view.
            md.ReadOnly             = (options is TAuditMvViewOptions) ? (options as TAuditMvViewOptions).ReadOnly : false;
            DataContext             = new DocumentationGuideVM(md);
         }
         else
         {
            DataContext = null;
         }
      }

      public void ViewClose(DataModelTypes.TViewResult ModalViewResult)
      {
         _viewOpened = false;
      }

      public void ViewOpen()
      {
         _viewOpened = true;
      }
   }
}
