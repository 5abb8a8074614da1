/*
 * Loads a foundation library file from the resource folder on a background task and exposes its
 * assort tree and assort list as bindable lists for the assort picking page. Setting
 * CurrentFoundAdvFile starts a reload, and the previous file is loaded again if that reload's task
 * faults. GetChroseData takes the row selected in the page grid and turns it into a ProjAssort
 * through the project converter, using whichever DbFoundAdv was loaded last. DoDoubleClick passes
 * non-null rows on to RowDoubleClick subscribers.
 */
using Module.JalleRix.Components.Chrose;
using Prism.Commands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using Unity;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FoundAdv;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

namespace Module.JalleRix.Components.Assort
{
    public class AssortFoundPageViewModel : PageViewModel, IDisposable
    {
        public DbFoundAdv DbFoundAdv;

        public ZALRIZA.AppBase.FrameCore.GridViewModel<ProjAssort> VMProjAssort;

        public Func<ProjAssort> ChroseData;
        public EventHandler<ProjAssort> RowDoubleClick;
        public AssortFoundPage Page => View as AssortFoundPage;

        public AssortFoundPageViewModel(IUnityContainer Container) : base(Container)
        {
            // The load is started but not awaited, so the lists stay null until the task finishes
            // and assigns them through their setters.
            LoadDbFoundAdv(ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.FoundationDBName);

        }

        public Task LoadDbFoundAdv(string dbFile)
        {
            return Task.Factory.StartNew(() =>
            {
                // Writes the backing field rather than the property, so loading never re-enters
                // the setter's reload logic.
                _CurrentFoundAdvFile = dbFile;
                string file = System.IO.Path.Combine(AppDir.ResourceFounDLL, dbFile);
                DbFoundAdv = new DbFoundAdv(file);
                DbFoundAdv.CreateDbConn(file);
                UAssortTree = DbFoundAdv.UAssortTree.ToList();
                UAssortSource = DbFoundAdv.UAssort.ToList();
                // Any detail list from the previous file is cleared with each load.
                UAssortDetailSource = null;
            });

        }


        private string _CurrentFoundAdvFile;

        public string CurrentFoundAdvFile
        {
            get { return _CurrentFoundAdvFile; }
            set
            {
                // Assigning the current name does nothing, so no reload happens.
                if (_CurrentFoundAdvFile == value) return;
                string oldvalue = _CurrentFoundAdvFile;
                try
                {
                    LoadDbFoundAdv(value).ContinueWith(t => LoadDbFoundAdv(oldvalue), TaskContinuationOptions.OnlyOnFaulted);
                    SetProperty(ref _CurrentFoundAdvFile, value);
                }
                catch (Exception e)
                {
                    // Errors thrown inside the load lambda surface through the task and reach the
                    // continuation above; this branch handles only exceptions raised while
                    // starting it.
                    LoadDbFoundAdv(oldvalue);
                }
            }
        }

        /// <summary>
        /// Rescans the folder on every read and yields bare file names, which LoadDbFoundAdv joins
        /// back to the folder, e.g. "x.dll" becomes ResourceFounDLL\x.dll.
        /// </summary>
        public IEnumerable<string> FoundAdvFiles => System.IO.Directory.GetFiles(AppDir.ResourceFounDLL, "*.dll").Select(
            m => System.IO.Path.GetFileName(m));

        private IList _UAssortTree;

        public IList UAssortTree {
            get { return _UAssortTree; }
            set { SetProperty(ref _UAssortTree, value); }
        }


        private IList _UAssortSource;

        public IList UAssortSource {
            get { return _UAssortSource; }
            set { SetProperty(ref _UAssortSource, value); }
        }


        private IList _UAssortDetailSource;

        public IList UAssortDetailSource {
            get { return _UAssortDetailSource; }
            set { SetProperty(ref _UAssortDetailSource, value); }
        }

        public void DoDoubleClick(object sender, ProjAssort e)
        {
            if (e != null) this.RowDoubleClick?.Invoke(this, e);
        }

        public ProjAssort GetChroseData()
        {
            // Returns null when nothing is selected or when the selection is not a UAssort;
            // NewAssortFromFound then skips the insert.
            UAssort foucsedrow = Page.GridUAssort.SelectedItem as UAssort;
            if (foucsedrow == null) return null;

            return this.dbProject.ConvertDbFoundAdv.UAssortMapTOPAssortView(this.DbFoundAdv, foucsedrow);
        }

    public void Dispose() {
      this.VMProjAssort?.Dispose();
    }
  }
}
