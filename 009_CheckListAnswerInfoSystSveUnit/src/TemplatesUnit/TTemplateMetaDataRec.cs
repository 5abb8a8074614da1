/*
 * Describes a template file. A metadata record holds app version, name, creation date, governing
 * law, template type and description, and TTemplateFile pairs that record with a file name. The
 * constructor takes both values once, and the class exposes them only through getters, so the
 * stored values cannot be replaced through its properties after creation. The other members
 * forward to TObjectHelper.
 */
namespace TemplatesUnit;

using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using BaseAppStorageUnit;

	/// <summary>
	/// Auto layout lets the runtime choose the field order in memory, so no fixed layout of this
	/// record can be relied on.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
public struct TTemplateMetaDataRec {
	public string AppVersion;
	public string Name;
	public Borland.Delphi.TDateTime CreationDate;
	public string LawOfTemplate;
	public TTemplate TemplateType;
	public string Description;
}

	public class TTemplateFile {
	internal string FFileName;  // Internal storage for property
	internal TTemplateMetaDataRec FTemplateMetaDataRec;  // Internal storage for property

		public TTemplateFile(string FileName, TTemplateMetaDataRec TemplateMetaDataRec) {
			FFileName = FileName;
			FTemplateMetaDataRec = TemplateMetaDataRec;
		}

		[Browsable(false)]
		public string FileName {
			get { return FFileName; }
		}

		[Browsable(false)]
		public TTemplateMetaDataRec TemplateMetaDataRec {
			get { return FTemplateMetaDataRec; }
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		public TClass ClassType() {
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static string ClassName(TClass Self) {
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(TClass Self, string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		public static TClass ClassParent(TClass Self) {
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(TClass Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(TClass Self, TClass AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(TClass Self, string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(TClass Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
