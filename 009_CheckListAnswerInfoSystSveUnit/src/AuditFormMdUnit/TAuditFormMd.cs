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
            /// The class reference of the form class named ClassName (TMd.ClassName), once that class is loaded; nil otherwise.
            /// </summary>
            public static MetaClass FindFormClass(string ClassName)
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
                    MetaClass Result;
                    return FFormClasses.TryGetValue(ClassName ?? "", out Result) ? Result : null;
                }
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
