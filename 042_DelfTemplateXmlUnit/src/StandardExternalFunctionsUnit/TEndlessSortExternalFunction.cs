/*
 * Implements the EndlessSort external function, which reorders the rows of a form grid in place by
 * one or more columns. DispatchFunction checks the three arguments and parses the encoded sort
 * list into the static SortCriteriaArr. It then reads every row's field values and extra
 * attributes into TLocalRows and TLocalField objects, sorts those rows with the unit's SortFunc,
 * and writes each moved row back to its new row index through SetBinData. doSortFunc compares two
 * rows using the criteria left in SortCriteriaArr, so those criteria must be filled before sorting
 * runs. Because the array is static, each call replaces them.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using DelfInterfaceUnit;
using ScreenCursorStackUnit;
using DelfAddressUnit;
using DelfFormsUnit;
using DelfAttributesUnit;
using DelfEncodedUnit;
using DelfTypesUnit;

namespace StandardExternalFunctionsUnit
{
	using DelfExternalFunctionUnit;

	internal class TEndlessSortExternalFunction : TDelfExternalFunction
	{
		/// <summary>
		/// One sort key: a 1-based column index into a row's field list, and whether that key sorts
		/// ascending.
		/// </summary>
		internal struct TSortCriteria
		{
			public int column;
			public bool ascending;
		} /* TSortCriteria */


		internal const string txtEndlessSort = "EndlessSort";
		/// <summary>
		/// Shared between DispatchFunction, which refills it on each call, and doSortFunc, which
		/// reads it; holds one entry per parsed criterion in priority order.
		/// </summary>
		internal static TSortCriteria[] SortCriteriaArr;
		/// <summary>
		/// Holds one grid row's TLocalField objects in attribute order, plus RowNo, the row index
		/// the data was read from, which is used after sorting to tell which rows moved.
		/// </summary>
		internal class TLocalRows : TObjectList
		{
			public int RowNo;

			public TLocalRows() : base()
			{
			}

			public TLocalRows(bool AOwnsObjects) : base(AOwnsObjects)
			{
			}
		} /* TLocalRows */


		/// <summary>
		/// Snapshot of one field in a row: Tag is the field's meta type tag, BinMsgArgObj holds the
		/// data of its value attribute, and NonValueAttributes, created only when needed, holds the
		/// data of its other attributes.
		/// </summary>
		internal class TLocalField : System.IDisposable
		{
			public TBinTypeTag Tag;
			public TBinMsgArgObj BinMsgArgObj;
			public TObjectList NonValueAttributes;
			protected internal bool Disposed_;

			/// <summary>
			/// Frees the held data only once; the Disposed_ flag makes later calls do nothing.
			/// </summary>
			public virtual void Dispose()
			{
				if (!Disposed_)
				{
					BinMsgArgObj.Free();
					object tempVar = NonValueAttributes;
					SysUtils.FreeAndNil(ref tempVar);
					NonValueAttributes = tempVar as TObjectList;
					Disposed_ = true;
				}
			}
			public void Free() {Borland.Delphi.TObjectHelper.Free(this);}
			public TClass ClassType() {return Borland.Delphi.TObjectHelper.ClassType(this);}
			public static string ClassName(TClass Self)
			{
				return Borland.Delphi.TObjectHelper.ClassName(Self);
			}

			public static bool ClassNameIs(TClass Self, string Name)
			{
				return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
			}

			public static TClass ClassParent(TClass Self)
			{
				return Borland.Delphi.TObjectHelper.ClassParent(Self);
			}

			public static System.Type ClassInfo(TClass Self)
			{
				return Borland.Delphi.TObjectHelper.ClassInfo(Self);
			}

			public static bool InheritsFrom(TClass Self, TClass AClass)
			{
				return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
			}

			public static System.Reflection.MemberInfo MethodAddress(TClass Self, string AName)
			{
				return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
			}

			public static string MethodName(TClass Self, System.Reflection.MemberInfo ACode)
			{
				return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
			}

			public object FieldAddress(string AName)
			{
				return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
			}

			public void Dispatch(ref object Message)
			{
				Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
			}
		} /* TLocalField */

		public TEndlessSortExternalFunction() : base("EndlessSort")
		{
		}

		public override void DispatchFunction(TDelfExternalParamAndResult ParamAndResult)
		{
			// Requires exactly three arguments: an integer, a string and an encoded sort list. Any
			// other shape makes the result false without touching the grid.
			if ((ParamAndResult.ParameterCount == 3) && (ParamAndResult[0].ValueType == (ushort)TBinTypeTag.TypetagInteger) && (ParamAndResult[1].ValueType == (ushort)TBinTypeTag.TypetagString) && (ParamAndResult[2].ValueType == (ushort)TBinTypeTag.TypetagEncoded))
			{
				try
				{
					// The cursor is popped in the outer finally, so the hourglass is removed on
					// every exit, including early returns and exceptions.
					TScreenCursorStack.PushScreenCursor(Controls.crHourGlass);
					string BinFrmId = TDelfForms.GetFormIdFromPath(ParamAndResult.BinPathObj.ToStringPath());
					TStringList ColSortList = TEncodedParser.ParseAsStringList(ParamAndResult[2].AsEncoded, true, false);
					int sortCol;
					TStringList criteria;
					int iRow;
					int iCol;
					try
					{
						// Sizes the shared criteria array to the number of entries in the list;
						// for a two-entry list, indices 0 and 1 are filled in priority order.
						Array.Resize(ref SortCriteriaArr, ColSortList.Count);
						iRow = 0;
						iCol = ColSortList.Count - 1 + 1;
						for (sortCol = iRow; sortCol <= iCol-1; sortCol++)
						{
							// Each entry is parsed as a tuple whose first item is the column
							// number and whose second is compared case-insensitively with "true"
							// for ascending; for example, column 2 with "true" sorts ascending on
							// the second field of each row.
							criteria = TEncodedParser.ParseTupleAsStringList(ColSortList.get_Strings(sortCol), true, true);
							SortCriteriaArr[sortCol].column = SysUtils.StrToInt(criteria.get_Strings(0));
							SortCriteriaArr[sortCol].ascending = SysUtils.AnsiSameText(criteria.get_Strings(1), "true");
							criteria.Free();
							// Columns are 1-based, so zero or a negative number aborts with a
							// false result; the finally still frees ColSortList.
							if (SortCriteriaArr[sortCol].column <= 0)
							{
								ParamAndResult.ResultAsBoolean = false;
								return ;
							}
						}
					}
					finally
					{
						ColSortList.Free();
					}
					// Builds the grid's address from the package, root and instance of the
					// caller's path, the form id found from that path, "sid" plus the integer
					// argument, and the string argument.
					IDelfAddress iRowAddress = TDelfAddressFactory.New(ParamAndResult.BinPathObj.Package, ParamAndResult.BinPathObj.Root, BinFrmId, ParamAndResult.BinPathObj.Instance, "sid" + SysUtils.IntToStr(ParamAndResult[0].AsInteger), "", ParamAndResult[1].AsString, 0, "", "", false);
					IDelfAddress rowCount = iRowAddress.NewExtendWithAttribute("RowCount", false);
					// Without a RowCount attribute the grid cannot be walked, so the function
					// reports false.
					if (rowCount == null)
					{
						ParamAndResult.ResultAsBoolean = false;
						return ;
					}
					int iRowCount = TDelfAttributes.GetIntAttribute(rowCount);
					TBinMsgArgObj binMsg = new TBinMsgArgObj();
					binMsg.BinPath = iRowAddress.BinPath;
					TObjectList sortRows = new TObjectList();
					int iRadRow;
					int jj;
					int iRowIx;
					try
					{
						iRowIx = 0;
						jj = iRowCount - 1 + 1;
						// Reads every row from 0 to RowCount-1 by reusing binMsg with only its Row
						// changed; a row is kept for sorting only when its metadata can be
						// fetched.
						for (iRadRow = iRowIx; iRadRow <= jj-1; iRadRow++)
						{
							IDelfAddress iSubRowAddress = null;
							binMsg.BinPath.Row = iRadRow;
							TLocalRows row = new TLocalRows();
							row.RowNo = iRadRow;
							if (TDelfInterface.GetInstance().GetMetaData(binMsg))
							{
								int iAttrIx;
								int iii;
								int iSubAttrIx;
								int ii;
								iAttrIx = 0;
								iii = binMsg.BinDataList.Count - 1 + 1;
								for (sortCol = iAttrIx; sortCol <= iii-1; sortCol++)
								{
									TMetaTag attrTag = binMsg.BinDataList[sortCol].Meta.MetaTag;
									// Only entries tagged MetaField become fields, so a row's item
									// indices count fields alone, and those are the indices the
									// 1-based sort columns refer to.
									if (attrTag == TMetaTag.MetaField)
									{
										// Extends the field's path with its value attribute; if
										// that extension yields no address, the field is left out
										// of the row.
										iSubRowAddress = TDelfAddressFactory.New(binMsg.BinDataList[sortCol].Meta.BinPath, true).NewExtendWithAttribute("value", true);
										if (iSubRowAddress != null)
										{
											TLocalField field = new TLocalField();
											field.Tag = TDelfInterface.GetInstance().GetMetaBinTypeTag(iSubRowAddress);
											field.BinMsgArgObj = TDelfAttributes.GetData(iSubRowAddress);
											row.Add(field);
											TBinMsgArgObj subBinMsg = new TBinMsgArgObj();
											try
											{
												subBinMsg.BinPath = binMsg.BinDataList[sortCol].Meta.BinPath;
												subBinMsg.BinPath.Row = iRadRow;
												if (TDelfInterface.GetInstance().GetMetaData(subBinMsg))
												{
													IDelfAddress tempAddress = TDelfAddressFactory.New(binMsg.BinDataList[sortCol].Meta.BinPath, true);
													tempAddress.BinPath.Row = iRadRow;
													iSubAttrIx = 0;
													ii = subBinMsg.BinDataList.Count - 1 + 1;
													// Walks the field's attributes by stepping
													// tempAddress's attribute index up by one per
													// metadata entry before reading. The index equal to
													// the value attribute is skipped, since its data is
													// already in BinMsgArgObj.
													for (iAttrIx = iSubAttrIx; iAttrIx <= ii-1; iAttrIx++)
													{
														tempAddress.BinPath.Attribute = tempAddress.BinPath.Attribute + 1;
														if (tempAddress.BinPath.Attribute != iSubRowAddress.BinPath.Attribute)
														{
															if (field.NonValueAttributes == null)
																field.NonValueAttributes = new TObjectList();
															field.NonValueAttributes.Add(TDelfAttributes.GetData(tempAddress));
														}
													}
												}
											}
											finally
											{
												subBinMsg.Free();
											}
										}
									}
								}
								sortRows.Add(row);
							}
						}
						// After sorting, position i in sortRows is the row index that the row's
						// data must be written to.
						sortRows.Sort(new TListSortCompare(Units.StandardExternalFunctionsUnit.SortFunc));
						iRowIx = 0;
						jj = sortRows.Count - 1 + 1;
						for (iRadRow = iRowIx; iRadRow <= jj-1; iRadRow++)
						{
							TLocalRows row = sortRows.get_Items(iRadRow) as TLocalRows;
							// Rows whose position did not change keep their data and are not
							// rewritten.
							if (row.RowNo != iRadRow)
							{
								int iSubRowIx;
								int jjj;
								iCol = 0;
								jjj = row.Count - 1 + 1;
								for (iSubRowIx = iCol; iSubRowIx <= jjj-1; iSubRowIx++)
								{
									TLocalField field = row.get_Items(iSubRowIx) as TLocalField;
									// Writes the field's value, then each stored extra attribute,
									// to the same path with the row replaced by the new position.
									IDelfAddress iSubRowAddress = TDelfAddressFactory.New(field.BinMsgArgObj.BinPath, true);
									iSubRowAddress.BinPath.Row = iRadRow;
									SetBinData(iSubRowAddress, field.BinMsgArgObj.BinDataList[0]);
									if (field.NonValueAttributes != null)
									{
										int iAttrIx;
										int iSubAttrIx;
										int ii;
										iAttrIx = 0;
										ii = field.NonValueAttributes.Count - 1 + 1;
										for (iSubAttrIx = iAttrIx; iSubAttrIx <= ii-1; iSubAttrIx++)
										{
											TBinMsgArgObj subBinMsg = field.NonValueAttributes.get_Items(iSubAttrIx) as TBinMsgArgObj;
											IDelfAddress tempAddress = TDelfAddressFactory.New(subBinMsg.BinPath, true);
											tempAddress.BinPath.Row = iRadRow;
											SetBinData(tempAddress, subBinMsg.BinDataList[0]);
										}
									}
								}
							}
						}
					}
					finally
					{
						// Frees binMsg and sortRows even if reading or writing throws.
						binMsg.Free();
						sortRows.Free();
					}
					// True is reported only after every moved row has been written back.
					ParamAndResult.ResultAsBoolean = true;
				}
				finally
				{
					TScreenCursorStack.PopScreenCursor();
				}
			}
			else
				ParamAndResult.ResultAsBoolean = false;
		}

		/// <summary>
		/// Compares two TLocalRows by each criterion in SortCriteriaArr in turn and returns the
		/// first nonzero result, or 0 when all criteria tie. Positive means Row1 sorts after Row2
		/// for an ascending key; mult flips the sign for a descending key.
		/// </summary>
		public static int doSortFunc(TClass Self, object Item1, object Item2)
		{
			TLocalRows Row1 = Item1 as TLocalRows;
			TLocalRows Row2 = Item2 as TLocalRows;
			int result = 0;
			int i;
			int I;
			int ii;
			I = 0;
			ii = (SortCriteriaArr != null ? SortCriteriaArr.Length : 0) - 1 + 1;
			for (i = I; i <= ii-1; i++)
			{
				int mult;
				TLocalField field1, field2;
				if (SortCriteriaArr[i].ascending)
					mult = 1;
				else
					mult = -1;
				// Sort columns are 1-based while row items are 0-based, so column 1 reads item 0.
				field1 = Row1.get_Items(SortCriteriaArr[i].column - 1) as TLocalField;
				field2 = Row2.get_Items(SortCriteriaArr[i].column - 1) as TLocalField;
				// When the two values have different types, no further criteria are checked. In
				// ascending order, a type IsNumericValueType accepts sorts before one it rejects;
				// if both or neither are accepted, the result stays 0.
				if (field1.BinMsgArgObj.BinDataList[0].ValueType != field2.BinMsgArgObj.BinDataList[0].ValueType)
				{
					if ((IsNumericValueType(field1.BinMsgArgObj.BinDataList[0].ValueType)) && (!IsNumericValueType(field2.BinMsgArgObj.BinDataList[0].ValueType)))
						result = -1 * mult;
					else if ((IsNumericValueType(field2.BinMsgArgObj.BinDataList[0].ValueType)) && (!IsNumericValueType(field1.BinMsgArgObj.BinDataList[0].ValueType)))
						result = 1 * mult;
					break;
				}
				switch (field1.BinMsgArgObj.BinDataList[0].ValueType)
				{
					case (ushort)TBinTypeTag.TypetagFloat :
					case (ushort)TBinTypeTag.TypetagDecimal :
					{
						if (field1.BinMsgArgObj.BinDataList[0].AsDouble != field2.BinMsgArgObj.BinDataList[0].AsDouble)
						{
							if (field1.BinMsgArgObj.BinDataList[0].AsDouble > field2.BinMsgArgObj.BinDataList[0].AsDouble)
								result = 1 * mult;
							else
								result = -1 * mult;
							return result;
						}
						break;
					}
					case (ushort)TBinTypeTag.TypetagInteger :
					case (ushort)TBinTypeTag.TypetagBorlandfixedpoint4 :
					case (ushort)TBinTypeTag.TypetagCurrency :
					case (ushort)TBinTypeTag.TypetagSmallint :
					{
						if (field1.BinMsgArgObj.BinDataList[0].AsInteger != field2.BinMsgArgObj.BinDataList[0].AsInteger)
						{
							// Returns the difference itself rather than -1 or 1; for example, 7
							// and 3 give 4 ascending and -4 descending, and only the sign matters
							// to the sort.
							result = (field1.BinMsgArgObj.BinDataList[0].AsInteger - field2.BinMsgArgObj.BinDataList[0].AsInteger) * mult;
							return result;
						}
						break;
					}
					case (ushort)TBinTypeTag.TypetagDate :
					{
						if (field1.BinMsgArgObj.BinDataList[0].AsDate != field2.BinMsgArgObj.BinDataList[0].AsDate)
						{
							if (field1.BinMsgArgObj.BinDataList[0].AsDate > field2.BinMsgArgObj.BinDataList[0].AsDate)
								result = 1 * mult;
							else
								result = -1 * mult;
							return result;
						}
						break;
					}
					case (ushort)TBinTypeTag.TypetagBoolean :
					{
						if (field1.BinMsgArgObj.BinDataList[0].AsBoolean != field2.BinMsgArgObj.BinDataList[0].AsBoolean)
						{
							if (field1.BinMsgArgObj.BinDataList[0].AsBoolean)
								result = 1 * mult;
							else
								result = -1 * mult;
							return result;
						}
						break;
					}
					case (ushort)TBinTypeTag.TypetagString :
					{
						if (String.CompareOrdinal(field1.BinMsgArgObj.BinDataList[0].AsString, field2.BinMsgArgObj.BinDataList[0].AsString) != 0)
						{
							if (String.CompareOrdinal(field1.BinMsgArgObj.BinDataList[0].AsString, field2.BinMsgArgObj.BinDataList[0].AsString) > 0)
								result = 1 * mult;
							else
								result = -1 * mult;
							return result;
						}
						break;
					}
					case (ushort)TBinTypeTag.TypetagEncoded :
					{
						// Encoded values are compared by the first field's meta tag: SSN values as
						// ordinal strings, dates by value. Other encoded tags count as equal and
						// move on to the next criterion.
						if (field1.Tag == TBinTypeTag.TypetagSsn)
						{
							if (String.CompareOrdinal(field1.BinMsgArgObj.BinDataList[0].AsString, field2.BinMsgArgObj.BinDataList[0].AsString) != 0)
							{
								if (String.CompareOrdinal(field1.BinMsgArgObj.BinDataList[0].AsString, field2.BinMsgArgObj.BinDataList[0].AsString) > 0)
									result = 1 * mult;
								else
									result = -1 * mult;
								return result;
							}
						}
						else if (field1.Tag == TBinTypeTag.TypetagDate)
						{
							if (field1.BinMsgArgObj.BinDataList[0].AsDate != field2.BinMsgArgObj.BinDataList[0].AsDate)
							{
								if (field1.BinMsgArgObj.BinDataList[0].AsDate > field2.BinMsgArgObj.BinDataList[0].AsDate)
									result = 1 * mult;
								else
									result = -1 * mult;
								return result;
							}
						}
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Writes one stored value to Address with the setter matching its value type. When the
		/// stored value is not locked, it only clears the lock on the destination instead of
		/// writing.
		/// </summary>
		private static void SetBinData(IDelfAddress Address, TBinParamObj aBinParamObj)
		{
			if (aBinParamObj.ValueLocked)
			{
				switch (aBinParamObj.ValueType)
				{
					case (ushort)TBinTypeTag.TypetagString :
					{
						TDelfAttributes.SetStringAttribute(Address, aBinParamObj.AsString);
						break;
					}
					case (ushort)TBinTypeTag.TypetagFloat :
					{
						TDelfAttributes.SetFloatAttribute(Address, aBinParamObj.AsDouble);
						break;
					}
					case (ushort)TBinTypeTag.TypetagCurrency :
					case (ushort)TBinTypeTag.TypetagDecimal :
					{
						TDelfAttributes.SetFloatAttribute(Address, aBinParamObj.AsCurrency);
						break;
					}
					case (ushort)TBinTypeTag.TypetagInteger :
					case (ushort)TBinTypeTag.TypetagBorlandfixedpoint4 :
					case (ushort)TBinTypeTag.TypetagSmallint :
					{
						TDelfAttributes.SetIntAttribute(Address, aBinParamObj.AsInteger);
						break;
					}
					case (ushort)TBinTypeTag.TypetagDate :
					{
						TDelfAttributes.SetDateAttribute(Address, aBinParamObj.AsDate);
						break;
					}
					case (ushort)TBinTypeTag.TypetagBoolean :
					{
						TDelfAttributes.SetBoolAttribute(Address, aBinParamObj.AsBoolean);
						break;
					}
					case (ushort)TBinTypeTag.TypetagEncoded :
					{
						// For encoded data the destination's meta tag chooses the setter, date or
						// SSN; any other encoded tag writes nothing.
						if (TDelfInterface.GetInstance().GetMetaBinTypeTag(Address) == TBinTypeTag.TypetagDate)
							TDelfAttributes.SetDateAttribute(Address, aBinParamObj.AsDate);
						else if (TDelfInterface.GetInstance().GetMetaBinTypeTag(Address) == TBinTypeTag.TypetagSsn)
							TDelfAttributes.SetSSNAttribute(Address, aBinParamObj.AsString);
						break;
					}
				}
			}
			else
				TDelfAttributes.SetLock(Address, false);
		}

		/// <summary>
		/// Returns true only for Int64, Extended, Byte and Shortint; Integer, Float, Currency and
		/// the other tags handled in the comparisons are not counted.
		/// </summary>
		private static bool IsNumericValueType(ushort aValueType)
		{
			bool result;
			switch (aValueType)
			{
				case (ushort)TBinTypeTag.TypetagInt64 :
				case (ushort)TBinTypeTag.TypetagExtended :
				case (ushort)TBinTypeTag.TypetagByte :
				case (ushort)TBinTypeTag.TypetagShortint :
				{
					result = true;
					break;
				}
				default :
				{
					result = false;
					break;
				}
			} /* switch */
			return result;
		}
	} /* TEndlessSortExternalFunction */
}
