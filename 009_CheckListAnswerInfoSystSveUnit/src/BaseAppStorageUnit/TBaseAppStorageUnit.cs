using Borland.Delphi;

namespace BaseAppStorageUnit
{
    /// <summary>
    /// The base of a program's storage unit (one open document: its models and metadata); the audit
    /// program's TAuditStorageUnit derives from it.
    /// </summary>
    [Borland.Delphi.TUnitName("BaseAppStorageUnit")]
    public partial class TBaseAppStorageUnit
    {
        internal MvModelUnit.TModelManager FModelManager = new MvModelUnit.TModelManager(null);

        /// <summary>
        /// The document's models ("/root/years[1]/...").
        /// </summary>
        public MvModelUnit.TModelManager ModelManager
        {
            get { return FModelManager; }
        }

        /// <summary>
        /// The navigation tree's item classes and the form classes are model classes a file holds (the files attached to a
        /// form an extender of its model), and the external documents' entries (their manager's and each document's) are
        /// entries it holds: registered before any file is read.
        /// </summary>
        static TBaseAppStorageUnit()
        {
            MvModelUnit.TRegisteredModels Models = MvModelUnit.TRegisteredModels.GetInstance(MvModelUnit.TRegisteredModels.Meta.Instance);
            Models.RegisterModel(new MvModelUnit.TMd.Meta(typeof(MvNavigationTreeUnit.TItemMd).TypeHandle));
            Models.RegisterModel(new MvModelUnit.TMd.Meta(typeof(MvNavigationTreeUnit.TMvFormItemMd).TypeHandle));
            Models.RegisterModel(new MvModelUnit.TMd.Meta(typeof(MvNavigationTreeUnit.TCommandItemMd).TypeHandle));
            Models.RegisterModel(new MvModelUnit.TMd.Meta(typeof(MvAuditStepModelsUnit.TStepMd).TypeHandle));
            Models.RegisterModel(new MvModelUnit.TMd.Meta(typeof(MvAuditStepModelsUnit.TPostMd).TypeHandle));
            Models.RegisterModel(new MvModelUnit.TMd.Meta(typeof(MvAuditStepModelsUnit.TProcessMd).TypeHandle));
            Models.RegisterModel(new MvModelUnit.TMd.Meta(typeof(MvAuditStepModelsUnit.TWcgwMd).TypeHandle));
            Models.RegisterModel(new MvModelUnit.TMd.Meta(typeof(MvAuditStepModelsUnit.TCtrlMd).TypeHandle));
            Models.RegisterModel(new MvModelUnit.TMd.Meta(typeof(MvNavigationTreeUnit.TWorkpaperItemMd).TypeHandle));
            AuditFormMdUnit.TAuditFormMd.MetaClass.RegisterFormModels();
            MvModelUnit.TMd.RegisterExtender(AttachedFileExtenderUnit.TAttachedFilesExtender.UniqueId, new AttachedFileExtenderUnit.TAttachedFilesExtender.TFactory());
            StorageEntryFactoryUnit.TStorageEntryFactory.RegisterEntry(ExternalDocumentUnit.TExternalDocumentManager.EntryType, ExternalDocumentUnit.TExternalDocumentManagerStorageReadEntry.ClassRef.Instance, false);
            StorageEntryFactoryUnit.TStorageEntryFactory.RegisterEntry(ExternalDocumentUnit.TExternalDocument.EntryType, ExternalDocumentUnit.TExternalDocumentStorageReadEntry.ClassRef.Instance, false);
        }

        /// <summary>The id of the navigation tree's root item, directly under the models' root.</summary>
        public const string cTreeModelId = "navigation-tree";

        /// <summary>
        /// The navigation tree (the root item of the forms and commands the file holds); nil when the file has
        /// none, unless Force, which inserts an empty one.
        /// </summary>
        public MvNavigationTreeUnit.TItemMd GetTreeModel(bool Force)
        {
            MvModelUnit.TMd Root = FModelManager.Model;
            MvNavigationTreeUnit.TItemMd Result = Root == null ? null : Root.FindModel(cTreeModelId, false) as MvNavigationTreeUnit.TItemMd;
            if (Result == null && Force)
                Result = InsertTreeModel();
            return Result;
        }

        /// <summary>
        /// Puts an empty navigation tree under the models' root (making the root "root" when there are no models yet).
        /// </summary>
        public MvNavigationTreeUnit.TItemMd InsertTreeModel()
        {
            if (FModelManager.Model == null)
                FModelManager.Model = new MvModelUnit.TMd("root");
            return (MvNavigationTreeUnit.TItemMd)FModelManager.Model.AddModel(new MvNavigationTreeUnit.TItemMd(cTreeModelId, "", MvNavigationTreeUnit.TItemType.itemStandard, MvNavigationTreeUnit.TVisible.vsAlways), true);
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class zs : __na21253d601aa31a4612b438b
        {
            public static zs clz;

            public zs()
            {
                FInstanceTypeHandle = typeof(TBaseAppStorageUnit).TypeHandle;
            }

            static zs()
            {
                clz = new zs();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseAppStorageUnit).TypeHandle);
            }
        }
    }
}
