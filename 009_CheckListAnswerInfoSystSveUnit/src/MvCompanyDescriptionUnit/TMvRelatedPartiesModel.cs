/*
 * Defines the related-parties page model of the company description: PageFactory builds its
 * fields, and both report methods read them back by the same names. Each report method creates a
 * temporary related-parties frame only to read its conclusion label caption. That caption heads
 * the "descriptiontext-memo" text, and the frame is freed in a finally block. Risk data is then
 * appended through the risk frame helpers.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;

namespace MvCompanyDescriptionUnit
{
	[Borland.Delphi.TUnitName("MvCompanyDescriptionUnit")]
	public partial class TMvRelatedPartiesModel : TMvCompanyDescriptionModel
	{
		/// <summary>
		/// Adds to the base fields a "related-parties-gr" grid with six string columns and one
		/// starting row, the conclusion memo, and three boolean flags defaulting to false that
		/// choose which reports get the memo. The view and both report methods look these models up
		/// by these exact names, so renaming one here breaks them.
		/// </summary>
		public override void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			MvModelUnit.TGridMd GridTable = default;
			base.PageFactory(ItemMd, FormCaption);
			GridTable = new MvModelUnit.TGridMd("related-parties-gr", "");
			GridTable.AddModel(new MvModelUnit.TColMd("name", (MvModelUnit.TFldMd) new MvModelUnit.TStrMd("name", "")), true);
			GridTable.AddModel(new MvModelUnit.TColMd("relation", (MvModelUnit.TFldMd) new MvModelUnit.TStrMd("relation", "")), true);
			GridTable.AddModel(new MvModelUnit.TColMd("typeoftransact", (MvModelUnit.TFldMd) new MvModelUnit.TStrMd("typeoftransact", "")), true);
			GridTable.AddModel(new MvModelUnit.TColMd("amount", (MvModelUnit.TFldMd) new MvModelUnit.TStrMd("amount", "")), true);
			GridTable.AddModel(new MvModelUnit.TColMd("marketterms", (MvModelUnit.TFldMd) new MvModelUnit.TStrMd("marketterms", "")), true);
			GridTable.AddModel(new MvModelUnit.TColMd("note", (MvModelUnit.TFldMd) new MvModelUnit.TStrMd("note", "")), true);
			GridTable.AddRow();

			AddModel(GridTable, true);
			AddModel(new MvModelUnit.TStrMd("descriptiontext-memo", ""), true);
			AddModel(new MvModelUnit.TBoolMd("add-to-pm-description", false, true), true);
			AddModel(new MvModelUnit.TBoolMd("add-to-letter-description", false, true), true);
			AddModel(new MvModelUnit.TBoolMd("add-to-modified-description", false, true), true);
		}
		public override void AddOwnReportData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TItemMd TreeMd, ReTypes.TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage ReportPage)
		{
			{
				Component TheCalledClassName = new MvRelatedPartiesViewUnit.TMvRelatedPartiesFrame(null);
				try
				{
					if (TheCalledClassName != null)
					{
						string ManLabel = (TheCalledClassName as MvRelatedPartiesViewUnit.TMvRelatedPartiesFrame).ConclusionLabel.Caption;
						// The three flag names are passed together, so the note's inclusion
						// follows these flags combined with the report's own options.
						ReportPage.AddNoteCb3(ManLabel, this, "descriptiontext-memo", new string[] { "add-to-pm-description", "add-to-letter-description", "add-to-modified-description" }, ReTypes.TReportIncludeNCOption.ncNotes, ReportOptions.Options);
					}
				}
				finally
				{
					TObjectHelper.Free(TheCalledClassName);
				}
			}
			RiskFrameUnit.TRisk_Frame.AddOwnReportData(this, ReportOptions, ReportPage);
		}
		public override AuditReportGeneratorUnit.TReportGeneratorData GenerateReport(AuditReportGeneratorUnit.TReportGeneratorSettings Settings)
		{
			AuditReportGeneratorUnit.TReportGeneratorData Result = new AuditReportGeneratorUnit.TReportGeneratorData();
			{
				Component TheCalledClassName = new MvRelatedPartiesViewUnit.TMvRelatedPartiesFrame(null);
				try
				{
					string ManLabel = (TheCalledClassName as MvRelatedPartiesViewUnit.TMvRelatedPartiesFrame).ConclusionLabel.Caption;
					// The PM target is tried first. The letter and modified targets are tried only
					// while the previous AddComment call returned false, so the chain stops at the
					// first call that returns true.
					if (!Result.AddComment(ManLabel, this, "descriptiontext-memo", "add-to-pm-description", ((Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0)))
						if (!Result.AddComment(ManLabel, this, "descriptiontext-memo", "add-to-letter-description", ((Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0)))
							Result.AddComment(ManLabel, this, "descriptiontext-memo", "add-to-modified-description", ((Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0));
				}
				finally
				{
					TObjectHelper.Free(TheCalledClassName);
				}

			}
			// Risks are collected only when the settings ask for a sum-of-risks report.
			if (Settings.SumOfRisksReport) RiskFrameUnit.TRisk_Frame.GetAllRisksToReport(this, Result);

			
			return Result;
		}
		/// <summary>
		/// Used when the page is created from a navigation tree item; the XML constructor below is
		/// used when the page is read back with its file version.
		/// </summary>
		public TMvRelatedPartiesModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd) { }
		[TIdentifier("CreateXml")] public TMvRelatedPartiesModel(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [In] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa Options = default) : base(ModelElement, FileVersion, Options) { }
	}
}
