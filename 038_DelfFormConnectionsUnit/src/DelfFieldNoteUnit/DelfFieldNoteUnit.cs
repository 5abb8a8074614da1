/*
 * Loads the field notes stored in one encoded attribute of a form page, turns each tuple into a
 * note object, and writes them back as a bracketed list on save. Each list registers itself in a
 * shared static registry in its constructor and leaves it in Destroy. After a save, other
 * registered lists with an equal address are refilled, and the static OnUpdateField handler is
 * called for every current and removed field number. FillList has to set FAddress before Update,
 * Save or RedrawFields are used.
 */
namespace DelfFieldNoteUnit
{
	using System;
	using System.ComponentModel;
	using Borland.Vcl;
	using DelfAddressUnit;
	
	[Borland.Delphi.TUnitNameAttribute("DelfFieldNoteUnit")]
	public class TDelfFieldNoteList : FieldNoteListUnit.TFieldNoteList
	{
		/// <summary>
		/// Registry of live lists, shared by all instances. It is created with false so it does not
		/// own the lists, and it is freed when the last list is destroyed.
		/// </summary>
		internal static TObjectList FExistingFieldNoteLists;
		internal string FFormId;
		internal int FPageIndex;
		internal IDelfAddress FAddress;
		/// <summary>
		/// Field numbers, held as integer objects, of notes removed since the last redraw.
		/// RedrawFields uses them to refresh fields whose note is gone, then empties the list.
		/// </summary>
		internal TObjectList FRemovedFieldNotes;
		internal static FieldNotesTypes.TFieldNoteUpdateFieldEvent FOnUpdateField;
		/// <summary>
		/// Casts the base list entry's instance to TDelfFieldNote, so any other IFieldNote
		/// implementation in the list throws InvalidCastException here.
		/// </summary>
		internal TDelfFieldNote GetFieldNoteObj([System.Runtime.InteropServices.In] int Index)
		{
			TDelfFieldNote Result = (TDelfFieldNote)this.get_FieldNotes(Index).GetInstance();
			return Result;
		}
		/// <summary>
		/// Refills every other registered list whose address Equal this one, so views of the same
		/// page see a save. Lists where either address is null are skipped.
		/// </summary>
		internal void NotifyChanged()
		{
			int i = 0;
			TDelfFieldNoteList DelfFieldNoteList;
			int stop = ((Borland.Vcl.TList)FExistingFieldNoteLists).Count - 1;
			int step = i;
			if (stop >= step)
			{
				// Loop pattern used throughout: stop is raised by one so the do-while exits after
				// index Count-1. For example, Count 3 gives stop 3 and visits 0, 1, 2; Count 0
				// skips the loop.
				stop++;
				do 
				{
					DelfFieldNoteList = (TDelfFieldNoteList)((Borland.Vcl.TList)FExistingFieldNoteLists).get_Items(step);
					if (!(object.Equals(DelfFieldNoteList, this)) && !(FAddress == null) && !(DelfFieldNoteList.FAddress == null) && DelfFieldNoteList.FAddress.Equal(FAddress))
					{
						DelfFieldNoteList.Update();
					}
					step++;
				}
				while (step != stop);
			}
		}
		/// <summary>
		/// The handler is called for the current notes first and then for the removed ones. The
		/// removed list is cleared even when no handler is set.
		/// </summary>
		internal void RedrawFields()
		{
			if (get_OnUpdateField() != null)
			{
				int i = 0;
				int i1;
				int stop = this.Count - 1;
				i1 = i;
				if (stop >= i1)
				{
					stop++;
					do 
					{
						get_OnUpdateField().Invoke(this, FAddress.Root, FFormId, FAddress.Instance, FPageIndex, this[i1].FieldNo);
						i1++;
					}
					while (i1 != stop);
				}
				int i2 = 0;
				stop = ((Borland.Vcl.TList)FRemovedFieldNotes).Count - 1;
				i1 = i2;
				if (stop >= i1)
				{
					stop++;
					do 
					{
						// Removed numbers were stored as int and are cast back to the uint field
						// number here.
						get_OnUpdateField().Invoke(this, FAddress.Root, FFormId, FAddress.Instance, FPageIndex, (uint)((SimpleObjects.TIntegerObject)((Borland.Vcl.TList)FRemovedFieldNotes).get_Items(i1)).Value);
						i1++;
					}
					while (i1 != stop);
				}
			}
			((Borland.Vcl.TList)FRemovedFieldNotes).Clear();
		}
		/// <summary>
		/// Reloads from the stored attribute at the current address, then redraws. It depends on an
		/// earlier successful FillList having set FAddress.
		/// </summary>
		protected internal void Update()
		{
			this.FillList(FAddress.Package, FAddress.Root, FFormId, FAddress.Instance, FPageIndex);
			RedrawFields();
		}
		public TDelfFieldNoteList() : base()
		{
			if (FExistingFieldNoteLists == null)
			{
				FExistingFieldNoteLists = new TObjectList(false);
			}
			((Borland.Vcl.TList)FExistingFieldNoteLists).Add(this);
			FRemovedFieldNotes = new TObjectList();
		}
		/// <summary>
		/// The Disposed_ guard makes repeated calls do nothing. Freeing the empty registry lets the
		/// next constructor create a fresh one.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				((Borland.Vcl.TList)FExistingFieldNoteLists).Remove(this);
				object Temp_0;
				if (((Borland.Vcl.TList)FExistingFieldNoteLists).Count == 0)
				{
					Temp_0 = FExistingFieldNoteLists;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp_0);
					FExistingFieldNoteLists = Temp_0 as TObjectList;
				}
				object Temp_1 = FRemovedFieldNotes;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp_1);
				FRemovedFieldNotes = Temp_1 as TObjectList;
				base.Destroy();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Records the field number before the base removal, so the next RedrawFields also
		/// refreshes the field that lost its note.
		/// </summary>
		public override void Remove(FieldNoteUnit.IFieldNote FieldNote)
		{
			((Borland.Vcl.TList)FRemovedFieldNotes).Add(new SimpleObjects.TIntegerObject((int)(((TDelfFieldNote)FieldNote.GetInstance()).FieldNo)));
			base.Remove(FieldNote);
		}
		/// <summary>
		/// If no note exists and an address is given, a new note is added and Show is told it was
		/// Added. With neither a note nor an address, nothing is shown. The options are freed even
		/// if Show throws.
		/// </summary>
		public void ShowNote(ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, uint FieldNo, IDelfAddress FieldAddress, [System.Runtime.InteropServices.DefaultParameterValue(FieldNotesTypes.TTransferType.ttDefined)] FieldNotesTypes.TTransferType aTransferType, [System.Runtime.InteropServices.DefaultParameterValue(null)] FieldNoteUnit.TPrintFieldNote PrintFieldNote, [System.Runtime.InteropServices.DefaultParameterValue(null)] FieldNotesTypes.TPrintFieldNoteHeader OnPrintFieldNoteHeader)
		{
			FieldNoteShowOptionsUnit.TFieldNoteShowOptions FieldNoteShowOptions;
			bool Added;
			FieldNoteUnit.IFieldNote FieldNote = FindFieldNote(FieldNo);
			if ((object)FieldNote == null && !((object)FieldAddress == null))
			{
				this.Add(new TDelfFieldNote(FieldNo, FieldAddress));
				FieldNote = this.FindFieldNote(FieldNo);
				Added = true;
			}
			else
			{
				Added = false;
			}
			if ((object)FieldNote != null)
			{
				FieldNoteShowOptions = this.CreateShowOptions(FieldNote, PrintFieldNote, OnPrintFieldNoteHeader);
				// Replaces the ttDefined that CreateShowOptions always sets with the caller's
				// transfer type.
				FieldNoteShowOptions.TransferType = aTransferType;
				try
				{
					this.Show(ReportGeneratorManager, FieldNote, FieldNoteShowOptions, Added);
				}
				finally
				{
					FieldNoteShowOptions.Free();
				}
			}
		}
		/// <summary>
		/// Integer and float attributes give a numeric option carrying the field's current value
		/// converted to Currency. Every other kind gives a text option with value 0.
		/// </summary>
		public override FieldNoteShowOptionsUnit.TFieldNoteShowOptions CreateShowOptions(FieldNoteUnit.IFieldNote FieldNote, FieldNoteUnit.TPrintFieldNote PrintFieldNote, FieldNotesTypes.TPrintFieldNoteHeader OnPrintFieldNoteHeader)
		{
			DelfAttributesUnit.TDelfAttributeKind DelfAttributeKind;
			TDelfFieldNote DelfFieldNote = (TDelfFieldNote)FieldNote.GetInstance();
			DelfAttributeKind = DelfAttributesUnit.TDelfAttributes.GetKind(DelfFieldNote.Address);
			Borland.Delphi.Currency DelfFieldValue;
			FieldNoteShowOptionsUnit.TFieldNoteShowOptions Result;
			switch (DelfAttributeKind)
			{
				case DelfAttributesUnit.TDelfAttributeKind.akInteger: 
					DelfFieldValue = (Borland.Delphi.Currency)DelfAttributesUnit.TDelfAttributes.GetIntAttribute(DelfFieldNote.Address);
					break;
				case DelfAttributesUnit.TDelfAttributeKind.akFloat: 
					DelfFieldValue = (Borland.Delphi.Currency)DelfAttributesUnit.TDelfAttributes.GetFloatAttribute(DelfFieldNote.Address);
					break;
				default: 
					DelfFieldValue = (Borland.Delphi.Currency)0;
					break;
			}
			if (DelfAttributeKind == DelfAttributesUnit.TDelfAttributeKind.akInteger || DelfAttributeKind == DelfAttributesUnit.TDelfAttributeKind.akFloat)
			{
				Result = new FieldNoteShowOptionsUnit.TFieldNoteShowOptions(FieldNoteShowOptionsUnit.TFieldNoteKind.fnkNumeric, PrintFieldNote, OnPrintFieldNoteHeader, DelfFieldValue, FieldNotesTypes.TTransferType.ttDefined);
			}
			else
			{
				Result = new FieldNoteShowOptionsUnit.TFieldNoteShowOptions(FieldNoteShowOptionsUnit.TFieldNoteKind.fnkText, PrintFieldNote, OnPrintFieldNoteHeader, (Borland.Delphi.Currency)0, FieldNotesTypes.TTransferType.ttDefined);
			}
			return Result;
		}
		/// <summary>
		/// Linear search that returns the first note with a matching number. It returns null when
		/// none matches or the list is empty.
		/// </summary>
		public TDelfFieldNote FindFieldNote(uint FieldNo)
		{
			int i, stop;
			TDelfFieldNote Result = null;
			int step = 0;
			stop = this.Count - 1;
			i = step;
			if (stop >= i)
			{
				stop++;
				do 
				{
					if (this[i].FieldNo == FieldNo)
					{
						Result = this[i];
						break;
					}
					i++;
				}
				while (i != stop);
			}
			return Result;
		}
		/// <summary>
		/// The page address uses section "sid" plus the page index (page 2 gives "sid2") and
		/// attribute "FieldNotes". If the factory returns null, it returns false and leaves the
		/// list and form fields unchanged.
		/// </summary>
		public bool FillList(string Package, int RootId, string FormId, int Instance, int PageIndex)
		{
			FAddress = TDelfAddressFactory.New(Package, RootId, FormId, Instance, "sid" + Borland.Vcl.Units.SysUtils.IntToStr(PageIndex), "", "", -1, "", "FieldNotes", false);
			if (FAddress == null)
			{
				return false;
			}
			FFormId = FormId;
			FPageIndex = PageIndex;
			this.Clear();
			this.AnythingChanged = false;
			FieldNoteUnit.IFieldNote FieldNote;
			string EncodedStr = DelfAttributesUnit.TDelfAttributes.GetEncodedAttribute(FAddress);
			// An empty attribute leaves an empty list and still returns true.
			if (!Borland.Delphi.Units.System.__op_Equality(EncodedStr, ""))
			{
				TStringList StrList = DelfEncodedUnit.TEncodedParser.ParseAsStringList(EncodedStr, false, false);
				try
				{
					int i, stop;
					TDelfFieldNote TempFieldNote;
					int step = 0;
					stop = ((Borland.Vcl.TStrings)StrList).Count - 1;
					i = step;
					if (stop >= i)
					{
						stop++;
						do 
						{
							try
							{
								FieldNote = (FieldNoteUnit.IFieldNote)new TDelfFieldNote(((Borland.Vcl.TStrings)StrList).get_Strings(i));
								TempFieldNote = (TDelfFieldNote)FieldNote.GetInstance();
								// Each note gets its own value address named "F" plus its field
								// number, so field 7 reads "F7" on the same page.
								TempFieldNote.Address = TDelfAddressFactory.New(Package, RootId, FormId, Instance, "sid" + Borland.Vcl.Units.SysUtils.IntToStr(PageIndex), "", "", -1, "F" + Borland.Vcl.Units.SysUtils.IntToStr(TempFieldNote.FieldNo), "value", true);
								this.Add(FieldNote);
							}
							catch (System.Exception E)
							{
								System.Object TempObject;
								TempObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
								Borland.Delphi.Units.System.ExceptObject = TempObject;
								Borland.Delphi.Units.System.ExceptObject = null;
							}
							i++;
						}
						while (i != stop);
					}
				}
				finally
				{
					((Borland.Vcl.TStrings)StrList).Free();
				}
			}
			return true;
		}
		/// <summary>
		/// Fills from a given string without touching FAddress. The notes get no address, and a bad
		/// tuple's exception is not caught.
		/// </summary>
		public void FillCnvList(string EncodedStr)
		{
			this.Clear();
			TStringList StrList = DelfEncodedUnit.TEncodedParser.ParseAsStringList(EncodedStr, false, false);
			try
			{
				int i, stop;
				int step = 0;
				stop = ((Borland.Vcl.TStrings)StrList).Count - 1;
				i = step;
				if (stop >= i)
				{
					stop++;
					do 
					{
						this.Add((FieldNoteUnit.IFieldNote)new TDelfFieldNote(((Borland.Vcl.TStrings)StrList).get_Strings(i)));
						i++;
					}
					while (i != stop);
				}
			}
			finally
			{
				((Borland.Vcl.TStrings)StrList).Free();
			}
		}
		/// <summary>
		/// Joins the tuples of non-empty notes inside brackets: two notes give "[(1,...),(2,...)]"
		/// and none gives "[]". It writes the result, then refreshes other lists and redraws.
		/// </summary>
		public override void Save()
		{
			int i, stop;
			string TupleText = "[";
			int step = 0;
			stop = this.Count - 1;
			i = step;
			if (stop >= i)
			{
				stop++;
				do 
				{
					if (!(this[i].IsEmpty()))
					{
						// A comma is added only once the text holds more than the opening bracket,
						// so no comma comes before the first tuple.
						if (!Borland.Delphi.Units.System.__op_Equality(TupleText, "["))
						{
							TupleText = TupleText + ",";
						}
						TupleText = TupleText + this[i].ToString();
					}
					i++;
				}
				while (i != stop);
			}
			TupleText = TupleText + "]";
			DelfAttributesUnit.TDelfAttributes.SetEncodedAttribute(FAddress, TupleText);
			NotifyChanged();
			RedrawFields();
		}
		/// <summary>
		/// The event has a single slot: adding a handler replaces any earlier one instead of
		/// combining them.
		/// </summary>
		public static void set_OnUpdateField([System.Runtime.InteropServices.In] FieldNotesTypes.TFieldNoteUpdateFieldEvent Value)
		{
			FOnUpdateField = Value;
		}
		[System.Runtime.CompilerServices.IndexerName("FieldNoteObj")]
		[Browsable(false)]
		public TDelfFieldNote this[[System.Runtime.InteropServices.In] int Index]
		{
			get
			{
				TDelfFieldNote Result = this.GetFieldNoteObj(Index);
				return Result;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static FieldNotesTypes.TFieldNoteUpdateFieldEvent get_OnUpdateField()
		{
			FieldNotesTypes.TFieldNoteUpdateFieldEvent Result = FOnUpdateField;
			return Result;
		}
		[Browsable(false)]
		public static event FieldNotesTypes.TFieldNoteUpdateFieldEvent OnUpdateField
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnUpdateField(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				// A handler is removed only when it is the one currently stored. Otherwise the
				// stored handler stays.
				if (FOnUpdateField == value)
				{
					set_OnUpdateField(null);
				}
			}
		}
		/// <summary>
		/// Forces the unit class's static initialization to run before this type is used.
		/// </summary>
		static TDelfFieldNoteList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfFieldNoteUnit.Units.DelfFieldNoteUnit).TypeHandle);
		}
	}
	
	[Borland.Delphi.TUnitNameAttribute("DelfFieldNoteUnit")]
	public class TDelfFieldNote : FieldNoteUnit.TFieldNote
	{
		
		/// <summary>
		/// Address of this field's value attribute, read and written by GetFieldValue,
		/// SetFieldValue and ClearField.
		/// </summary>
		internal IDelfAddress FAddress;
		internal uint FFieldNo;
		/// <summary>
		/// Expects five parts: number, then quoted title, numeric expression, comment and flag.
		/// Copy(s, 2, len-2) drops the first and last character, so "abc" in quotes becomes abc. A
		/// non-numeric number becomes 0 through StrToIntDef.
		/// </summary>
		internal void ParseTuple(string EncodedStr)
		{
			TStringList StrList = new TStringList();
			try
			{
				SplitTuple(ref StrList, EncodedStr);
				FFieldNo = (uint)Borland.Vcl.Units.SysUtils.StrToIntDef(Borland.Vcl.Units.SysUtils.Trim(((Borland.Vcl.TStrings)StrList).get_Strings(0)), 0);
				this.Title = Borland.Vcl.Units.SysUtils.Trim(((Borland.Vcl.TStrings)StrList).get_Strings(1));
				this.Title = Borland.Delphi.Units.System.Copy(this.Title, 2, (this.Title != null ? this.Title.Length : 0) - 2);
				Borland.Delphi.AnsiString NumExpr;
				string TempStr = Borland.Vcl.Units.SysUtils.Trim(((Borland.Vcl.TStrings)StrList).get_Strings(2));
				TempStr = Borland.Delphi.Units.System.Copy(TempStr, 2, (TempStr != null ? TempStr.Length : 0) - 2);
				NumExpr.Data = Borland.Delphi.Units.System.StringToByteArray(TempStr);
				ParseNumExpr(NumExpr);
				this.Comment = Borland.Vcl.Units.SysUtils.Trim(((Borland.Vcl.TStrings)StrList).get_Strings(3));
				this.Comment = Borland.Delphi.Units.System.Copy(this.Comment, 2, (this.Comment != null ? this.Comment.Length : 0) - 2);
				string SpesStr = Borland.Vcl.Units.SysUtils.Trim(((Borland.Vcl.TStrings)StrList).get_Strings(4));
				SpesStr = Borland.Delphi.Units.System.Copy(SpesStr, 2, (SpesStr != null ? SpesStr.Length : 0) - 2);
				// Only "-1" or "True" gives true, which matches the "-1" and "0" text that
				// ToString writes.
				this.Spes = (!Borland.Delphi.Units.System.__op_Equality(SpesStr, "-1") && !Borland.Delphi.Units.System.__op_Equality(SpesStr, "True") ? false : true);
			}
			finally
			{
				((Borland.Vcl.TStrings)StrList).Free();
			}
		}
		/// <summary>
		/// Reads alternating text and value separated by commas, with '#' escaping the next
		/// character. For example, a,1,b#,c,2 gives items ("a",1) and ("b,c",2). A trailing text
		/// with no value after it is dropped.
		/// </summary>
		internal void ParseNumExpr(Borland.Delphi.AnsiString NumExpr)
		{
			int i;
			bool LeftItem;
			FieldNoteUnit.TFieldNoteItem Item;
			string Temp = "";
			i = 1;
			LeftItem = true;
			Item = null;
			while (i <= (NumExpr.Data != null ? NumExpr.Data.Length : 0))
			{
				if (NumExpr.Data[i - 1] == 35)
				{
					Borland.Delphi.AnsiChar Ch;
					Ch = (Borland.Delphi.AnsiChar)NumExpr.Data[i + 1 - 1];
					if (Ch == (Borland.Delphi.AnsiChar)35 || Ch == (Borland.Delphi.AnsiChar)44)
					{
						// Only an escaped '#' or ',' is kept. The extra i++ below consumes the
						// escaped character in every case.
						Temp += Borland.Delphi.Units.System.__op_Implicit((Borland.Delphi.AnsiChar)NumExpr.Data[i + 1 - 1]);
					}
					i++;
				}
				else if (NumExpr.Data[i - 1] == 44)
				{
					if (LeftItem)
					{
						Item = new FieldNoteUnit.TFieldNoteItem(Temp, (double)0);
					}
					else
					{
						Borland.Delphi.AnsiString ValueStr = new Borland.Delphi.AnsiString();
						ValueStr.Data = Borland.Delphi.Units.System.StringToByteArray(Temp);
						// Item was created at the preceding text position, because LeftItem starts
						// true.
						AddNumItem(this, Item, ValueStr);
					}
					Temp = "";
					LeftItem = !(LeftItem);
				}
				else
				{
					Temp += Borland.Delphi.Units.System.__op_Implicit((Borland.Delphi.AnsiChar)NumExpr.Data[i - 1]);
				}
				i++;
			}
			if (!(LeftItem))
			{
				Borland.Delphi.AnsiString ValueStr = new Borland.Delphi.AnsiString();
				ValueStr.Data = Borland.Delphi.Units.System.StringToByteArray(Temp);
				AddNumItem(this, Item, ValueStr);
			}
		}
		/// <summary>
		/// Writes the reverse of ParseNumExpr and skips items with empty text and zero value.
		/// Values use the invariant culture, so ("a,b",1.5) becomes a#,b,1.5.
		/// </summary>
		internal string CreateNumExpr()
		{
			int i, stop;
			string Result = "";
			int step = 0;
			stop = this.ItemsCount - 1;
			i = step;
			if (stop >= i)
			{
				stop++;
				do 
				{
					if (!Borland.Delphi.Units.System.__op_Equality(this.get_Items(i).Text, "") || (double)this.get_Items(i).Value != (double)0.0)
					{
						if (!Borland.Delphi.Units.System.__op_Equality(Result, ""))
						{
							Result = Result + ",";
						}
						string ValueStr = ((double)this.get_Items(i).Value).ToString(System.Globalization.CultureInfo.InvariantCulture);
						Result = Result + EscapeNumExprText(this.get_Items(i).Text) + "," + ValueStr;
					}
					i++;
				}
				while (i != stop);
			}
			return Result;
		}
		public TDelfFieldNote(uint aFieldNo, IDelfAddress aAddress) : base()
		{
			FFieldNo = aFieldNo;
			FAddress = aAddress;
		}
		public TDelfFieldNote(string EncodedStr) : base()
		{
			ParseTuple(EncodedStr);
		}
		public TDelfFieldNote() : base()
		{
		}
		/// <summary>
		/// The new address is built from the source's BinPath rather than shared with it. The
		/// source must be a TDelfFieldNote with a non-null address.
		/// </summary>
		public override void Assign(FieldNoteUnit.IFieldNote Source)
		{
			base.Assign(Source);
			TDelfFieldNote DelfFieldNote = (TDelfFieldNote)Source.GetInstance();
			FAddress = TDelfAddressFactory.New(DelfFieldNote.FAddress.BinPath, true);
			FFieldNo = DelfFieldNote.FFieldNo;
		}
		public override FieldNoteUnit.IFieldNote Clone()
		{
			FieldNoteUnit.IFieldNote Result = new TDelfFieldNote(FFieldNo, TDelfAddressFactory.New(FAddress));
			Result.Assign(this);
			return Result;
		}
		/// <summary>
		/// An empty note gives an empty string, which Save leaves out. The expression is escaped
		/// twice: first for its own commas, then for the tuple quotes. BoolToStr with false writes
		/// "-1" or "0".
		/// </summary>
		public override string ToString()
		{
			string Result = "";
			if (!(this.IsEmpty()))
			{
				Result = "(" + Borland.Vcl.Units.SysUtils.IntToStr(FieldNo) + ",\"" + EscapeTupleText(this.Title) + "\",\"" + EscapeTupleText(CreateNumExpr()) + "\",\"" + EscapeTupleText(this.Comment) + "\",\"" + Borland.Vcl.Units.SysUtils.BoolToStr(this.Spes, false) + "\")";
			}
			return Result;
		}
		/// <summary>
		/// Non-numeric attribute kinds read as 0.
		/// </summary>
		public override double GetFieldValue()
		{
			double Result;
			DelfAttributesUnit.TDelfAttributeKind DelfAttributeKind;
			DelfAttributeKind = DelfAttributesUnit.TDelfAttributes.GetKind(FAddress);
			switch (DelfAttributeKind)
			{
				case DelfAttributesUnit.TDelfAttributeKind.akInteger: 
					Result = (double)DelfAttributesUnit.TDelfAttributes.GetIntAttribute(FAddress);
					break;
				case DelfAttributesUnit.TDelfAttributeKind.akFloat: 
					Result = DelfAttributesUnit.TDelfAttributes.GetFloatAttribute(FAddress);
					break;
				default: 
					Result = (double)0.0;
					break;
			}
			return Result;
		}
		/// <summary>
		/// Integer fields receive Math.Round of the value, which rounds halves to even: 2.5 is
		/// stored as 2. Other attribute kinds are ignored.
		/// </summary>
		public override void SetFieldValue(double Value)
		{
			int SaveRow;
			DelfAttributesUnit.TDelfAttributeKind DelfAttributeKind;
			try
			{
				DelfAttributeKind = DelfAttributesUnit.TDelfAttributes.GetKind(FAddress);
				switch (DelfAttributeKind)
				{
					case DelfAttributesUnit.TDelfAttributeKind.akInteger: 
						DelfAttributesUnit.TDelfAttributes.SetIntAttribute(Address, (int)checked((long)System.Math.Round(Value)));
						break;
					case DelfAttributesUnit.TDelfAttributeKind.akFloat: 
						DelfAttributesUnit.TDelfAttributes.SetFloatAttribute(Address, Value);
						break;
				}
			}
			catch (System.Exception E)
			{
				// If the write fails, it is retried once with the address row set to 0, and the
				// row is then restored.
				System.Object TempObject;
				TempObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
				Borland.Delphi.Units.System.ExceptObject = TempObject;
				SaveRow = Address.BinPath.Row;
				Address.BinPath.Row = 0;
				DelfAttributeKind = DelfAttributesUnit.TDelfAttributes.GetKind(FAddress);
				switch (DelfAttributeKind)
				{
					case DelfAttributesUnit.TDelfAttributeKind.akInteger: 
						DelfAttributesUnit.TDelfAttributes.SetIntAttribute(Address, (int)checked((long)System.Math.Round(Value)));
						break;
					case DelfAttributesUnit.TDelfAttributeKind.akFloat: 
						DelfAttributesUnit.TDelfAttributes.SetFloatAttribute(Address, Value);
						break;
				}
				Address.BinPath.Row = SaveRow;
				Borland.Delphi.Units.System.ExceptObject = null;
			}
		}
		public override void ClearField()
		{
			DelfAttributesUnit.TDelfAttributes.SetNothing(FAddress);
		}
		[Browsable(false)]
		public uint FieldNo
		{
			get
			{
				uint Result = FFieldNo;
				return Result;
			}
			set
			{
				FFieldNo = value;
			}
		}
		[Browsable(false)]
		public IDelfAddress Address
		{
			get
			{
				IDelfAddress Result = FAddress;
				return Result;
			}
			set
			{
				FAddress = value;
			}
		}
		static TDelfFieldNote()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfFieldNoteUnit.Units.DelfFieldNoteUnit).TypeHandle);
		}
		/// <summary>
		/// Puts '#' before each ',' or '#'. The double i++ steps past both the inserted '#' and the
		/// original character, so a,b becomes a#,b.
		/// </summary>
		private static string EscapeNumExprText([System.Runtime.InteropServices.In] string S)
		{
			int i;
			string Result = S;
			if (Borland.Delphi.Units.System.Pos(",", S) > 0 || Borland.Delphi.Units.System.Pos("#", S) > 0)
			{
				i = 1;
				while (i <= (Result != null ? Result.Length : 0))
				{
					if (Result[i - 1] == ',' || Result[i - 1] == '#')
					{
						Borland.Delphi.Units.System.Insert("#", ref Result, i);
						i++;
					}
					i++;
				}
			}
			return Result;
		}
		private static void AddNumItem([System.Runtime.InteropServices.In] TDelfFieldNote Self, FieldNoteUnit.TFieldNoteItem Item, Borland.Delphi.AnsiString ValueStr)
		{
			double Value;
			int Code = 0;
			// Code, which reports a parse error position, is not checked.
			Value = Borland.Delphi.Units.System._ValExt(Borland.Delphi.Units.System.ByteArrayToString(ValueStr.Data), ref Code);
			Item.Value = Value;
			Self.AddItem(Item);
		}
		private static void SplitTuple(ref TStringList StrList, [System.Runtime.InteropServices.In] string FieldNotesTuple)
		{
			int i = 1;
			bool InQuotes = false;
			// Drops the outer parentheses. A tuple that contains none of the four flag literals
			// gets "True" appended, so four-part tuples parse as flagged.
			string Tuple = Borland.Vcl.Units.SysUtils.Trim(Borland.Delphi.Units.System.Copy(FieldNotesTuple, 2, (FieldNotesTuple != null ? FieldNotesTuple.Length : 0) - 2));
			if (Borland.Delphi.Units.System.Pos("\"True\"", Tuple) == 0 && Borland.Delphi.Units.System.Pos("\"False\"", Tuple) == 0 && Borland.Delphi.Units.System.Pos("\"0\"", Tuple) == 0 && Borland.Delphi.Units.System.Pos("\"-1\"", Tuple) == 0)
			{
				Tuple += ",\"True\"";
			}
			while (i <= (Tuple != null ? Tuple.Length : 0))
			{
				if (Tuple[i - 1] == '#')
				{
					// Removes the '#' and turns an escaped ' back into a double quote. The i++
					// below then skips that character, so it cannot toggle InQuotes or split the
					// tuple.
					Borland.Delphi.Units.System.Delete(ref Tuple, i, 1);
					if (Tuple[i - 1] == '\'')
					{
						Tuple = Tuple.Substring(0, i - 1) + "\"" + Tuple.Substring(i);
					}
				}
				else if (InQuotes)
				{
					if (Tuple[i - 1] == '"')
					{
						InQuotes = false;
					}
				}
				else if (Tuple[i - 1] == '"')
				{
					InQuotes = true;
				}
				else if (Tuple[i - 1] == ',')
				{
					// Takes the text before a comma outside quotes, deletes through that comma,
					// and restarts the scan at position 1.
					StrList.Add(Borland.Delphi.Units.System.Copy(Tuple, 1, i - 1));
					Borland.Delphi.Units.System.Delete(ref Tuple, 1, i);
					i = 0;
				}
				i++;
			}
			if ((Tuple != null ? Tuple.Length : 0) > 0)
			{
				StrList.Add(Tuple);
			}
		}
		/// <summary>
		/// Turns each double quote into ' and puts '#' before it and before each '#'. For example,
		/// a"b becomes a#'b, which SplitTuple turns back.
		/// </summary>
		private static string EscapeTupleText([System.Runtime.InteropServices.In] string S)
		{
			int i;
			string Result = S;
			if (Borland.Delphi.Units.System.Pos("\"", S) > 0 || Borland.Delphi.Units.System.Pos("#", S) > 0)
			{
				i = 1;
				while (i <= (Result != null ? Result.Length : 0))
				{
					if (Result[i - 1] == '"' || Result[i - 1] == '#')
					{
						if (Result[i - 1] == '"')
						{
							Result = Result.Substring(0, i - 1) + "'" + Result.Substring(i);
						}
						Borland.Delphi.Units.System.Insert("#", ref Result, i);
						i++;
					}
					i++;
				}
			}
			return Result;
		}
	}
}
