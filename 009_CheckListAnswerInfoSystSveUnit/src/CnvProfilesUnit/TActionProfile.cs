/*
 * Holds one action profile as five strings (post id, GUID, header, text and assertions), all set
 * together by the constructor and kept in public fields that callers may read or overwrite
 * directly. The remaining members add no logic of their own; each passes its call straight to
 * TObjectHelper.
 */
namespace CnvProfilesUnit;

using System;
using System.Reflection;
using Borland.Delphi;

	public class TActionProfile {
	public string FPostId;
	public string FGuid;
	public string FHeader;
	public string FText;
	public string FAssertions;

		/// <summary>
		/// The arguments are stored as given, with no checks, so null or empty strings end up in
		/// the fields unchanged.
		/// </summary>
		public TActionProfile(string PostId, string Guid, string Header, string Text, string Assertions) {
			FPostId = PostId;
			FGuid = Guid;
			FHeader = Header;
			FText = Text;
			FAssertions = Assertions;
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		public TClass ClassType() {
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// These class-level helpers are static and take the class reference as an explicit Self
		/// argument instead of reading this instance.
		/// </summary>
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
