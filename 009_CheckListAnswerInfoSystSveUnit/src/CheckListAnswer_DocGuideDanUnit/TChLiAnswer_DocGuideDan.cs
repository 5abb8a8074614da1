/*
 * A Danish checklist answer class decides whether each row of the "checklist" grid is disabled and
 * what HTML guidance text to show. IsDisabledRow reads the "answer" column in row order, stops at
 * the first decisive or unanswered answer, and disables the rows after it. It also returns that
 * guidance in AnswerStr and a step number in UpdateIndex. Rows flagged in the grid's "menu" column
 * are always reported disabled. A helper scans the answers for any "no" to choose between two
 * texts for the final steps.
 */
using Borland.Delphi;
using BaseAppStorageUnit;
using CheckListAnswer_DocGuideBaseUnit;
using MvModelUnit;
using MvUtilsUnit;

namespace CheckListAnswer_DocGuideDanUnit {
	[TUnitName("CheckListAnswer_DocGuideDanUnit")]
	public class TChLiAnswer_DocGuideDan : TChLiAnswer_DocGuideBase {
		/// <summary>
		/// Supplies the fixed code "dan" through the base class override; the LocalLanguage
		/// property below exposes the same value.
		/// </summary>
		protected internal override System.String GetLocalLanguage() {
			return System.String.Empty + "dan";
		}
		
		/// <summary>
		/// Returns true when grid row ARow should be disabled. AnswerStr and UpdateIndex are
		/// overwritten on every call, so their incoming values are ignored.
		/// </summary>
		public override System.Boolean IsDisabledRow(TBaseAppStorageUnit AppStorageUnit, System.Int32 ARow, ref System.String AnswerStr, ref System.Int32 UpdateIndex) {
			System.Boolean Result = default(System.Boolean);
			TGridMd GridMd;
			TColMd AnswerColMd;
			System.Boolean IsMenuRow;
			// These defaults survive when no branch matches, for example when answers 0 to 11 are
			// settled but answer 12 is neither "yes" nor "no": Result stays false and UpdateIndex
			// stays -1.
			Result = false;
			// IsMenuRow starts true, so a missing guide model leaves every row disabled through
			// the final OR.
			IsMenuRow = true;
			UpdateIndex = -1;
			AnswerStr = System.String.Empty + "<i>P\u00E5stand</i> 13 skal besvares";
			TMd GuideModel = this.DocumentationGuideModel;
			if (GuideModel != null) {
				// Both casts assume the guide model contains a grid at "checklist" with an
				// "answer" column.
				GridMd = (TGridMd)GuideModel.GetModelWithAddress("checklist");
				AnswerColMd = (TColMd)GridMd.FindModel("answer", false);
				// A "no" to the first answer ends the checklist: only rows up to 1 stay enabled,
				// and every later answer is ignored.
				if ((AnswerColMd.get_Value(0) as TStrMd).Value == "no") {
					UpdateIndex = 1;
					Result = ARow > 1;
					AnswerStr = System.String.Empty + "<b>Dokumentation:</b><br>" + "ISA for LCE eller erkl\u00E6ringtyper med lavere grad af sikkerhed kan ikke anvendes til denne erkl\u00E6ringsopgave.<br>" + "Disse typer anses for at have offentlig interesse-karakteristika, hvilket medf\u00F8rer et h\u00F8jere kompleksitetsniveau og krav til revisionsstandarder.";
				}
				else {
					// Any first answer other than "yes" or "no" counts as unanswered, so rows
					// after 1 stay locked until it is given.
					if ((AnswerColMd.get_Value(0) as TStrMd).Value != "yes") {
						UpdateIndex = 2;
						Result = ARow > 1;
						AnswerStr = System.String.Empty + "<i>P\u00E5stand</i> 1 skal besvares f\u00F8r 2";
					}
					else {
						// Each following level applies the same test to answer k (1 to 11),
						// accepting only "yes" or "no". The first unanswered k sets UpdateIndex to
						// k+2 and disables rows above k+1. For example, answers "yes","yes",""
						// give UpdateIndex 4, so ARow 5 is disabled and ARow 3 is not.
						if ((AnswerColMd.get_Value(1) as TStrMd).Value != "yes" && (AnswerColMd.get_Value(1) as TStrMd).Value != "no") {
							UpdateIndex = 3;
							Result = ARow > 2;
							AnswerStr = System.String.Empty + "<i>P\u00E5stand</i> 2 skal besvares f\u00F8r 3";
						}
						else {
							if ((AnswerColMd.get_Value(2) as TStrMd).Value != "yes" && (AnswerColMd.get_Value(2) as TStrMd).Value != "no") {
								UpdateIndex = 4;
								Result = ARow > 3;
								AnswerStr = System.String.Empty + "<i>P\u00E5stand</i> 3 skal besvares f\u00F8r 4";
							}
							else {
								if ((AnswerColMd.get_Value(3) as TStrMd).Value != "yes" && (AnswerColMd.get_Value(3) as TStrMd).Value != "no") {
									UpdateIndex = 5;
									Result = ARow > 4;
									AnswerStr = System.String.Empty + "<i>P\u00E5stand</i> 4 skal besvares f\u00F8r 5";
								}
								else {
									if ((AnswerColMd.get_Value(4) as TStrMd).Value != "yes" && (AnswerColMd.get_Value(4) as TStrMd).Value != "no") {
										UpdateIndex = 6;
										Result = ARow > 5;
										AnswerStr = System.String.Empty + "<i>P\u00E5stand</i> 5 skal besvares f\u00F8r 6";
									}
									else {
										if ((AnswerColMd.get_Value(5) as TStrMd).Value != "yes" && (AnswerColMd.get_Value(5) as TStrMd).Value != "no") {
											UpdateIndex = 7;
											Result = ARow > 6;
											AnswerStr = System.String.Empty + "<i>P\u00E5stand</i> 6 skal besvares f\u00F8r 7";
										}
										else {
											if ((AnswerColMd.get_Value(6) as TStrMd).Value != "yes" && (AnswerColMd.get_Value(6) as TStrMd).Value != "no") {
												UpdateIndex = 8;
												Result = ARow > 7;
												AnswerStr = System.String.Empty + "<i>P\u00E5stand</i> 7 skal besvares f\u00F8r 8";
											}
											else {
												if ((AnswerColMd.get_Value(7) as TStrMd).Value != "yes" && (AnswerColMd.get_Value(7) as TStrMd).Value != "no") {
													UpdateIndex = 9;
													Result = ARow > 8;
													AnswerStr = System.String.Empty + "<i>P\u00E5stand</i> 8 skal besvares f\u00F8r 9";
												}
												else {
													if ((AnswerColMd.get_Value(8) as TStrMd).Value != "yes" && (AnswerColMd.get_Value(8) as TStrMd).Value != "no") {
														UpdateIndex = 10;
														Result = ARow > 9;
														AnswerStr = System.String.Empty + "<i>P\u00E5stand</i> 9 skal besvares f\u00F8r 10";
													}
													else {
														if ((AnswerColMd.get_Value(9) as TStrMd).Value != "yes" && (AnswerColMd.get_Value(9) as TStrMd).Value != "no") {
															UpdateIndex = 11;
															Result = ARow > 10;
															AnswerStr = System.String.Empty + "<i>P\u00E5stand</i> 10 skal besvares f\u00F8r 11";
														}
														else {
															if ((AnswerColMd.get_Value(10) as TStrMd).Value != "yes" && (AnswerColMd.get_Value(10) as TStrMd).Value != "no") {
																UpdateIndex = 12;
																Result = ARow > 11;
																AnswerStr = System.String.Empty + "<i>P\u00E5stand</i> 11 skal besvares f\u00F8r 12";
															}
															else {
																if ((AnswerColMd.get_Value(11) as TStrMd).Value != "yes" && (AnswerColMd.get_Value(11) as TStrMd).Value != "no") {
																	UpdateIndex = 13;
																	Result = ARow > 12;
																	AnswerStr = System.String.Empty + "<i>P\u00E5stand</i> 12 skal besvares f\u00F8r 13";
																}
																else {
																	// Reached only when answers 0 to 11 are all "yes" or
																	// "no". Answer 12 then selects UpdateIndex 15 or 16,
																	// and both disable rows above 13.
																	if ((AnswerColMd.get_Value(12) as TStrMd).Value == "no") {
																		UpdateIndex = 15;
																		Result = ARow > 13;
																		// The text chosen here depends on whether any
																		// earlier answer in the helper's scan range is "no".
																		if (CheckUnvidedDateOfAnswer(ref AnswerColMd))
																			AnswerStr = System.String.Empty + "<b>Dokumentation:</b><br>" + "Gr\u00E6nsev\u00E6rdierne for fravalg af Revision er overskredet, udvidet gennemgang, Revision efter ISA eller Revision efter ISA for LCE kan v\u00E6lges for denne erkl\u00E6ringsopgave";
																		else
																			AnswerStr = System.String.Empty + "<b>Dokumentation:</b><br>" + "Gr\u00E6nsev\u00E6rdierne for fravalg af Revision er overskredet. " + "Udvidet gennemgang, Revision efter ISA eller Revision efter ISA for LCE kan v\u00E6lges for denne erkl\u00E6ringsopgave.";
																	}
																	else {
																		if ((AnswerColMd.get_Value(12) as TStrMd).Value == "yes") {
																			UpdateIndex = 16;
																			Result = ARow > 13;
																			if (CheckUnvidedDateOfAnswer(ref AnswerColMd))
																				AnswerStr = System.String.Empty + "<b>Dokumentation:</b><br>" + "Hvis de kvalitative definitioner af en mindre kompleks enhed (LCE) ikke er opfyldt (<b>Uenig</b> i spg 2 -12), vil det normalt udelukke anvendelsen af ISA for LCE ved revision af dette \u00E5rsregnskab.";
																			else
																				AnswerStr = System.String.Empty + "<b>Dokumentation:</b><br>ISA for LCE, Udvidet gennemgang eller erkl\u00E6ringtyper med lavere grad af sikkerhed kan anvendes til denne erkl\u00E6ringsopgave.";
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// The menu check runs after the answer logic and is ORed into the result, so a
				// menu row is disabled whatever the answers are. Row 0 is never treated as a menu
				// row.
				if (ARow > 0 && TMvUtil.GetGridCellBoolValue(GridMd, "menu", ARow)) {
					IsMenuRow = true;
				}
				else {
					IsMenuRow = false;
				}
			}
			Result = Result || IsMenuRow;
			return Result;
		}
		
		/// <summary>
		/// Hidden from designer property grids because it is derived, read-only data.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.String LocalLanguage {
			get {
				return GetLocalLanguage();
			}
		}
		
		public TChLiAnswer_DocGuideDan() {
		}
		
		/// <summary>
		/// Forces the unit's class constructor to run first, so unit-level initialization happens
		/// before this type is used.
		/// </summary>
		static TChLiAnswer_DocGuideDan() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckListAnswer_DocGuideDanUnit.Units.CheckListAnswer_DocGuideDanUnit).TypeHandle);
		}
		
		/// <summary>
		/// Returns true as soon as any answer from index 1 through ModelCount()-2 equals "no". It
		/// returns false when there is no such answer or the range is empty, for example when
		/// ModelCount() is below 3.
		/// </summary>
		private static System.Boolean CheckUnvidedDateOfAnswer(ref TColMd AnswerColMd) {
			System.Boolean Result = false;
			System.Int32 ModelInd;
			// Index 0 is skipped, and the upper bound excludes the column's last value.
			for (ModelInd = 1; ModelInd <= AnswerColMd.ModelCount() - 2; ModelInd++) {
				if ((AnswerColMd.get_Value(ModelInd) as TStrMd).Value == "no") {
					Result = true;
					break;
				}
				else {
					Result = false;
				}
			}
			return Result;
		}
	}
}
