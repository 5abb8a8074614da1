using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace AuditFormMdUnit
{
    /// <summary>
    /// The model of one audit form: made from its navigation tree item (PageFactory adds the form's fields)
    /// or read back from the file's XML. Its class reference (MetaClass) names the form id and the group the
    /// form's model lies in under the year.
    /// </summary>
    [Borland.Delphi.TUnitName("AuditFormMdUnit")]
    public partial class TAuditFormMd : TMd
    {
        internal TMvFormItemMd FItemMd;

        public TAuditFormMd(TMvFormItemMd ItemMd) : base(ItemMd.FormId)
        {
            FItemMd = ItemMd;
            PageFactory(ItemMd, ItemMd.Caption);
        }

        /// <summary>A form model with the id Id, made without a tree item.</summary>
        public TAuditFormMd(string Id) : base(Id)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TAuditFormMd(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base()
        {
            ReadXmlElement(ModelElement, FileVersion);
        }

        /// <summary>The navigation tree item the form was made from (nil for a form read from a file).</summary>
        public TMvFormItemMd ItemMd
        {
            get { return FItemMd; }
        }

        /// <summary>
        /// Adds the form's fields; each form class adds its own after calling this.
        /// </summary>
        public virtual void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
        {
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaClass : TMd.Meta
        {
            static readonly Dictionary<string, MetaClass> FFormClasses = new Dictionary<string, MetaClass>(System.StringComparer.OrdinalIgnoreCase);

            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TAuditFormMd).TypeHandle;
            }

            /// <summary>
            /// The class reference of the form class named ClassName (TMd.ClassName); nil when the program has no such form class.
            /// </summary>
            public static MetaClass FindFormClass(string ClassName)
            {
                MetaClass Result;
                return FormClasses().TryGetValue(ClassName ?? "", out Result) ? Result : null;
            }

            /// <summary>
            /// Registers every form class with the model classes a file may hold (TRegisteredModels), so that forms
            /// saved in a file are read back as their own classes.
            /// </summary>
            public static void RegisterFormModels()
            {
                TRegisteredModels Models = TRegisteredModels.GetInstance(TRegisteredModels.Meta.Instance);
                foreach (MetaClass M in FormClasses().Values)
                    Models.RegisterModel(M);
            }

            static Dictionary<string, MetaClass> FormClasses()
            {
                lock (FFormClasses)
                {
                    if (FFormClasses.Count == 0)
                        foreach (System.Type T in typeof(TAuditFormMd).Assembly.GetTypes())
                            if (typeof(MetaClass).IsAssignableFrom(T) && !T.IsAbstract && T.GetConstructor(System.Type.EmptyTypes) != null)
                            {
                                MetaClass M = (MetaClass)System.Activator.CreateInstance(T);
                                FFormClasses[M.InstanceType.Name] = M;
                            }
                    return FFormClasses;
                }
            }

            /// <summary>A form read from the file, through the class's XML factory.</summary>
            public override object ReadFromXmlElement(IXMLNode Node, [In] string FileVersion, TYesNo Notify)
            {
                return __n566f5a29dca06cb94da5635f(Node, FileVersion, default(TMd.__n61fe8b8c67aa6043a72eb7fa));
            }

            /// <summary>The form's fixed id, the name of its model.</summary>
            public virtual string HardCodedFormId()
            {
                return "";
            }

            /// <summary>The group the form's model lies in under the year ("/company-description"); empty: directly under the year.</summary>
            public virtual string GroupString()
            {
                return "";
            }

            /// <summary>A new form model of this class for the navigation tree item.</summary>
            public virtual object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TAuditFormMd(ItemMd);
            }

            /// <summary>A form model of this class read from the file.</summary>
            public virtual object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TAuditFormMd(ModelElement, FileVersion, Options);
            }
        }
    }
}
