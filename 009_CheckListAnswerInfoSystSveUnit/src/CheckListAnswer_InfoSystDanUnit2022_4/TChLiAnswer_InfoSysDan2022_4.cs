/*
 * Decides, for one row of a Danish information-system checklist, whether the row is disabled, and
 * which guidance text and update index go with it. It reads the earlier answers as "yes"/"no"
 * strings from the "answer" column of the company description's "checklist" grid and checks them
 * in order. The first unanswered or deciding statement fixes how many later rows stay locked. Rows
 * flagged in the grid's "menu" column are always reported as disabled, and so is every row when
 * the company description model can't be found.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Vcl.Units;
using Borland.Vcl;
using System.Resources;
using System.Windows.Forms;

namespace CheckListAnswer_InfoSystDanUnit2022_4
{
	[Borland.Delphi.TUnitName("CheckListAnswer_InfoSystDanUnit2022_4")]
	public class TChLiAnswer_InfoSysDan2022_4 : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
	{
		/// <summary>
		/// Returns the language code that the LocalLanguage property exposes for this Danish
		/// variant.
		/// </summary>
		protected internal override string GetLocalLanguage()
		{
			return "dan";
		}
		/// <summary>
		/// AnswerStr and UpdateIndex are outputs. They start as "Provide answer" and -1, and only
		/// the branch that decides the answer overwrites them. Answer index i holds statement i+1,
		/// so get_Value(0) is statement 1. A result of true means row ARow is disabled.
		/// </summary>
		public override bool IsDisabledRow(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex)
		{
			bool result = default;
			MvModelUnit.TMd CompanyDescriptionModel = default;
			MvModelUnit.TGridMd TheGrid = default;
			MvModelUnit.TColMd AnswerColMd = default;
			bool TestNotOk = default;
			// Starting at true means a missing company description model leaves every row
			// disabled, because only the model branch can clear this flag.
			TestNotOk = true;
			UpdateIndex = -1;
			AnswerStr = "Provide answer";
			// The model is looked up with the year string from MakeYearsStr(1) and the fixed form
			// id of the information-system company description form.
			CompanyDescriptionModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit, CompDataUnit.TCompData.MakeYearsStr(1), MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel.MetaTInformationSystemCompanyDescriptionModel.Instance.HardCodedFormId());
			if (CompanyDescriptionModel != null)
			{
				{
					TheGrid = (MvModelUnit.TGridMd) CompanyDescriptionModel.GetModelWithAddress("checklist");
					AnswerColMd = (MvModelUnit.TColMd) ((MvModelUnit.TMd) TheGrid).FindModel("answer", false);
					// A "no" to statement 1 ends the checklist: every row after row 1 is disabled
					// and the documentation text is shown instead.
					if (((AnswerColMd.get_Value(0) as MvModelUnit.TStrMd).Value) == "no")
					{
						UpdateIndex = 1;
						result = (ARow > 1);
						AnswerStr = "<b>Dokumentation:</b> Ingen\r\nDokumentation udover en kort sammenfatning baseret på denne tjekliste. Baserer sig på manuelle regnskabssystemer og tilhørende prosesser. Dette dokumenteres separat";
					}
					else if (((AnswerColMd.get_Value(0) as MvModelUnit.TStrMd).Value) != "yes")
					{
						// Reached when statement 1 is neither "yes" nor "no"; any other value
						// counts as unanswered, and rows after 1 stay locked until it is answered.
						UpdateIndex = 2;
						result = (ARow > 1);
						AnswerStr = "<i>Påstand</i> 1 skal besvares før 2";
					}
					else if ((((AnswerColMd.get_Value(1) as MvModelUnit.TStrMd).Value) != "yes") && (((AnswerColMd.get_Value(1) as MvModelUnit.TStrMd).Value) != "no"))
					{
						// Statement 2 only has to be answered, because "yes" and "no" both lead on
						// to statement 3.
						UpdateIndex = 4;
						result = (ARow > 2);
						AnswerStr = "<i>Påstand</i> 2 skal besvares før 3";
					}
					else if (((AnswerColMd.get_Value(2) as MvModelUnit.TStrMd).Value) == "no")
					{
						UpdateIndex = 5;
						result = (ARow > 3);
						AnswerStr = "<b>Dokumentation:</b> Liste over de systemer som anvendes. Sammenfatning baseret på denne tjekliste. Dokumentation og test generelle IT kontroller efter behov.";
					}
					else if (((AnswerColMd.get_Value(2) as MvModelUnit.TStrMd).Value) != "yes")
					{
						UpdateIndex = 6;
						result = (ARow > 3);
						AnswerStr = "<i>Påstand</i> 3 skal besvares før 4";
					}
					else if (((AnswerColMd.get_Value(3) as MvModelUnit.TStrMd).Value) == "no")
					{
						// For ARow 3 or 7 this gives false, and for 5, 6 or 8 it gives true, so
						// rows 5, 6 and any row above 7 are disabled while statement 7 is open.
						result = !(((ARow < 5) || (ARow >= 7)) && (ARow <= 7));
						if (((((AnswerColMd.get_Value(6) as MvModelUnit.TStrMd).Value) != "yes") && (((AnswerColMd.get_Value(6) as MvModelUnit.TStrMd).Value) != "no")))
						{
							UpdateIndex = 7;
							AnswerStr = "<i>Påstand</i> 7 skal besvares";
						}
						else
						{
							UpdateIndex = 10;
							AnswerStr = "<i>Påstand</i> 8 skal besvares";
							// Once statement 7 is answered, only rows 5 and 6 are disabled, the
							// reverse of the result set above. If statement 8 is neither "yes" nor
							// "no", UpdateIndex stays at 10.
							result = (ARow >= 5) && (ARow < 7);
							// Statement 8's answer chooses between the full documentation text and
							// the reduced one, and UpdateIndex 8 or 9 replaces the 10 set above.
							if (((AnswerColMd.get_Value(7) as MvModelUnit.TStrMd).Value) == "no")
							{
								UpdateIndex = 8;
								AnswerStr = @"<b>Dokumentation:</b> Fuld dokumentation af IT-systemer.<br><b>Revisionshandlinger:</b> IT-kontroller dokumenteres og testes fuldt ud.";
							}
							else if (((AnswerColMd.get_Value(7) as MvModelUnit.TStrMd).Value) == "yes")
							{
								UpdateIndex = 9;
								AnswerStr = "<b>Dokumentation:</b> Sammenfatning baseret på denne tjekliste. Skema for IT-systemer udfyldes ved første gangs brug af systemet eller videreføres hvis det allerede er beskrevet. Dokumentation på ændringer videreføres fra den revision vi basere udførelse på.<br><b>Revisionshandlinger:</b> Verificer at der ikke har været ændringer i systemerne gennem benchmarking, versionskontrol e.l. Ændringshåndteringen testes ikke på ny. Dokumentation og test af generelle IT kontroller efter behov.";
							}
						}
					}
					else if (((AnswerColMd.get_Value(3) as MvModelUnit.TStrMd).Value) != "yes")
					{
						UpdateIndex = 11;
						AnswerStr = "<i>Påstand</i> 4 skal besvares";
						result = ARow > 4;
					}
					else if (((AnswerColMd.get_Value(4) as MvModelUnit.TStrMd).Value) == "no")
					{
						AnswerStr = "";
						// With statement 5 answered "no", statement 6 decides the text, and rows
						// after 6 stay disabled in all three outcomes.
						if (((AnswerColMd.get_Value(5) as MvModelUnit.TStrMd).Value) == "no")
						{
							UpdateIndex = 12;
							result = ARow > 6;
							AnswerStr = @"<b>Dokumentation:</b> Fuld dokumentation af IT-systemer.<br><b>Revisionshandlinger:</b> IT-kontroller dokumenteres og testes fuldt ud";
						}
						else if (((AnswerColMd.get_Value(5) as MvModelUnit.TStrMd).Value) != "yes")
						{
							UpdateIndex = 13;
							result = ARow > 6;
							AnswerStr = "<i>Påstand</i> 6 skal besvares";
						}
						else
						{
							UpdateIndex = 14;
							result = ARow > 6;
							AnswerStr = "<b>Dokumentation:</b> Liste over de systemer som anvendes. Sammenfatning baseret på denne tjekliste.<br><b>Revisionshandlinger:</b> Dokumenter og test af generelle IT kontroller efter behov. Substanstest af programmerede kontroller efter behov i arbejdspapirer på relevante steder.";
						}
					}
					else if (((AnswerColMd.get_Value(4) as MvModelUnit.TStrMd).Value) != "yes")
					{
						UpdateIndex = 15;
						result = ARow > 5;
						AnswerStr = "<i>Påstand</i> 5 skal besvares";
					}
					else
					{
						UpdateIndex = 16;
						result = ARow > 5;
						AnswerStr = "<b>Dokumentation:</b> Liste over de systemer som anvendes. Sammenfatning baseret på denne tjekliste.<br><b>Revisionshandlinger:</b> Dokumenter og test generelle IT kontroller efter behov.";
					}
				}
				// A row is forced disabled only when it is above 0 and its "menu" cell is true.
				// Otherwise TestNotOk becomes false and the result from the answer cascade stands.
				TestNotOk &= ((ARow > 0)) && (MvUtilsUnit.TMvUtil.GetGridCellBoolValue(TheGrid, "menu", ARow));
			}
			// OR-ing keeps a row disabled if either the answer cascade or the menu/missing-model
			// check disabled it.
			result |= TestNotOk;
			return result;
		}
		/// <summary>
		/// Hidden from design-time property browsers; it only forwards GetLocalLanguage.
		/// </summary>
		[Browsable(false)]
		public string LocalLanguage => GetLocalLanguage();
	}
}
