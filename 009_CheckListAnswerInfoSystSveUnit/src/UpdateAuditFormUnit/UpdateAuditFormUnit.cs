/*
 * Defines three small holder classes for the update-audit form. TRow pairs a header, color and
 * post with a step model. TRowCommon holds the same kind of row without a color. TTemplate records
 * a template name, a file and an own-template flag. Rows start with Height 0, and afterwards only
 * Height and Post can be changed through their properties. Each class also carries the same set of
 * forwarding members that pass object and class queries to TObjectHelper.
 */
namespace UpdateAuditFormUnit;

using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

using BaseAppStorageUnit;
using MvAuditStepModelsUnit;

	/// <summary>TRow type.</summary>
	internal class TRow {
	/// <summary>
	/// Set to zero by the constructor, so a row has no height until a caller assigns Height.
	/// </summary>
	internal int FHeight;  // Internal storage for property
	internal string FHeader;  // Internal storage for property
	internal TColor FColor;  // Internal storage for property
	internal string FPost;  // Internal storage for property
	internal TStepMd FStepModel;  // Internal storage for property

		/// <summary>
		/// Header, color, post and step model are stored as passed, and Height is reset to 0
		/// whatever the content is.
		/// </summary>
		public TRow(string Header, TStepMd StepModel, TColor Color, string Post, TBaseAppStorageUnit AppStorageUnit) {
			FHeight = 0;
			FHeader = Header;
			FColor = Color;
			FPost = Post;
			FStepModel = StepModel;
		}

		[Browsable(false)]
		public string Post {
			get { return FPost; }
			set { FPost =  value;}
		}

		[Browsable(false)]
		public int Height {
			get { return FHeight; }
			set { FHeight =  value;}
		}

		[Browsable(false)]
		public string Header {
			get { return FHeader; }
		}

		/// <summary>
		/// TestColor returns the color passed to the constructor, and because it has no setter the
		/// row keeps that color for its whole lifetime.
		/// </summary>
		[Browsable(false)]
		public TColor TestColor {
			get { return FColor; }
		}

		[Browsable(false)]
		public TStepMd StepModel {
			get { return FStepModel; }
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

	/// <summary>TTemplate type.</summary>
	internal class TTemplate {
	internal string FTemplateName;  // Internal storage for property
	internal string FTemplateFile;  // Internal storage for property
	internal bool FOwnTemplate;  // Internal storage for property

		/// <summary>
		/// All three values can be set again after construction, unlike TRow's header and color, so
		/// a template entry can be renamed or pointed at another file in place.
		/// </summary>
		public TTemplate(string TemplateName, string TemplateFile, bool OwnTemplate) {
			FTemplateName = TemplateName;
			FTemplateFile = TemplateFile;
			FOwnTemplate = OwnTemplate;
		}

		[Browsable(false)]
		public string TemplateName {
			get { return FTemplateName; }
			set { FTemplateName =  value;}
		}

		[Browsable(false)]
		public string TemplateFile {
			get { return FTemplateFile; }
			set { FTemplateFile =  value;}
		}

		[Browsable(false)]
		public bool OwnTemplate {
			get { return FOwnTemplate; }
			set { FOwnTemplate =  value;}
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

	/// <summary>TRowCommon type.</summary>
	internal class TRowCommon {
	internal int FHeight;  // Internal storage for property
	internal string FHeaderCommon;  // Internal storage for property
	internal string FPostCommon;  // Internal storage for property
	internal TStepMd FStepModelCommon;  // Internal storage for property

		/// <summary>
		/// The TIdentifier attribute links this constructor to the name CreateCommon. The tag
		/// parameter defaults to its only value, so callers may pass just the first four arguments,
		/// and the body never reads it.
		/// </summary>
		[TIdentifier("CreateCommon")]
		public TRowCommon(string Header, TStepMd StepModel, string Post, TBaseAppStorageUnit AppStorageUnit, [In] CreateCommonTag tag = CreateCommonTag.Default) {
			FHeight = 0;
			FHeaderCommon = Header;
			FPostCommon = Post;
			FStepModelCommon = StepModel;
		}

		/// <summary>
		/// Leaves every field at its default, with Height 0 and the strings null. HeaderCommon and
		/// StepModelCommon have no setters, so an instance built this way cannot receive those
		/// values through its properties.
		/// </summary>
		public TRowCommon() {
		}

		[Browsable(false)]
		public string Post {
			get { return FPostCommon; }
			set { FPostCommon =  value;}
		}

		[Browsable(false)]
		public int Height {
			get { return FHeight; }
			set { FHeight =  value;}
		}

		[Browsable(false)]
		public string HeaderCommon {
			get { return FHeaderCommon; }
		}

		[Browsable(false)]
		public TStepMd StepModelCommon {
			get { return FStepModelCommon; }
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

		/// <summary>
		/// Within this code this single-member enum is used only as the type of the constructor's
		/// tag parameter, and its one value Default is also that parameter's default.
		/// </summary>
		internal enum CreateCommonTag : byte {
			Default
		}
	}
