/*
 * Holds one attachment record (a caption, a file path, a URL and an attachment type), fixed at
 * construction and read back through get-style accessors and a Url property. The remaining
 * instance and static members pass straight through to TObjectHelper. The static constructor makes
 * sure the AuditPrint unit's class constructor has run before any TAttachment member is used.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using ReportTypesUnit;
using ClassReference = Borland.Delphi.__na21253d601aa31a4612b438b;

namespace AuditPrint
{
    [TUnitNameAttribute("AuditPrint")]
    //===========================================================================
    //TAttachment  
    public partial class TAttachment : IAttachment
    {
        /// <summary>
        /// These four fields are assigned only in the constructor and have no setters here, so each
        /// instance keeps the values it was created with.
        /// </summary>
        internal string FCaption;
        internal string FFilePath;
        internal string FUrl;
        internal TAttachmentType FAttachmentType;

        /// <summary>
        /// Plain field reads with no null or empty checks, so a null passed to the constructor
        /// comes back as null.
        /// </summary>
        public string get_Caption() => FCaption;
        public string get_FilePath() => FFilePath;
        public TAttachmentType get_AttachmentType() => FAttachmentType;
        public string get_UrlPath() => FUrl;

        /// <summary>
        /// Stores each argument exactly as given and does no validation.
        /// </summary>
        public TAttachment(string Caption, string FilePath, string Url, TAttachmentType AttachmentType)
        {
            FCaption = Caption;
            FFilePath = FilePath;
            FUrl = Url;
            FAttachmentType = AttachmentType;
        }
        /// <summary>
        /// Reads the same FUrl value as get_UrlPath, under a second name; Browsable(false) hides it
        /// from designer property lists.
        /// </summary>
        [Browsable(false)]
        public string Url
        {
            get
            {
                return get_UrlPath();
            }
        }
        public void Free() => TObjectHelper.Free(this);

        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);

        [TMethodAttribute(4)]
        public static string ClassName(TMetaClass Self) => TObjectHelper.ClassName(Self);

        [TMethodAttribute(4)]
        public static bool ClassNameIs(TMetaClass Self, [System.Runtime.InteropServices.In] string Name) => TObjectHelper.ClassNameIs(Self, Name);

        [TMethodAttribute(4)]
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static ClassReference ClassParent(TMetaClass Self) => TObjectHelper.ClassParent(Self);

        [TMethodAttribute(4)]
        public static Type ClassInfo(TMetaClass Self) => TObjectHelper.ClassInfo(Self);

        [TMethodAttribute(4)]
        public static bool InheritsFrom(TMetaClass Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);

        [TMethodAttribute(4)]
        public static MemberInfo MethodAddress(TMetaClass Self, [System.Runtime.InteropServices.In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        [TMethodAttribute(4)]
        public static string MethodName(TMetaClass Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([System.Runtime.InteropServices.In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// RuntimeHelpers.RunClassConstructor runs the unit class's static constructor at most
        /// once. Running it here means unit-level initialisation has happened before the first use
        /// of TAttachment.
        /// </summary>
        static TAttachment()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.AuditPrint).TypeHandle);
        }
    }
}
