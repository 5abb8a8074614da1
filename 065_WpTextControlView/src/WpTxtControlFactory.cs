/*
 * Supplies the word-processor views that the view factory asks for. CreateView ignores its
 * arguments and returns a new WpUserControl. CreateHiddenView casts the model and options to their
 * word-processor types, compiles the document, and wraps both in a WpHiddenWindow.
 */
using DataModelTypes;
using System.Windows;
using TXTextControl;
using Wpvf=WpViewFactoryUnit;
using WordProcessorViewOptionsUnit;
using WordProcessorModelUnit;
using WPViewUnit;

namespace WpTextControlView
{
    public class WpTxtControlFactory : Wpvf.TWpViewFactory.TCreator
    {
        public WpTxtControlFactory()
            :
            base()
        {
        }

        public override bool CreateView(IMEPModel model, object options,
                                        IMEPView currentView,
                                        out IMEPView newView)
        {
            newView = new WpUserControl();
            if (newView != null)
                return true;
            else
                return false;
        }

        public override bool CreateHiddenView(IMEPModel Model, object Options,
                                                    out WPViewUnit.IWpHiddenView NewView)
        {
            // Both casts use "as", so a model of another type gives null here, and the CompileDoc
            // call below then fails.
            TWordProcessorViewOptions WpVeiwOptions = Options as TWordProcessorViewOptions;
            TWordProcessorModel Wpdoc = Model as TWordProcessorModel;
            
            // The document is compiled before the hidden window is built from it.
            Wpdoc.CompileDoc(); //make sure that document is compiled
            WpHiddenWindow hWindow = new WpHiddenWindow(Wpdoc, WpVeiwOptions);
            NewView = hWindow;
            return true;
        }
    }
}
