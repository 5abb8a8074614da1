/*
 * Upgrades the audit data held in the application's storage unit to newer layouts, in three
 * conversion steps. Each step looks up a node by address under "/root/years[1]/" and adds child
 * models to it. If that node is not found, the step changes nothing there. Models are located by
 * address strings, and new values are attached with AddModel or InsertModel.
 */
namespace AuditConversionDanUnit {
  using Borland.Delphi;
  using Borland.Vcl;
  using Borland.Delphi.Units;
  using AuditConversionUnit;
  using AccountsManagerUnit;
  using MvFundamentalDataUnit;
  using MvModelUnit;
  using MvCompanyDescriptionUnit;
  using MvNavigationTreeUnit;
  using AuditStorageUnit;
  using StructuredInfoUnit;


  public partial class TAuditConversionDan : AuditConversionUnit.TAuditConversion {

    /// <summary>
    /// Adds five text columns and one boolean "pep" column to the "realowners" grid. It then pads
    /// each new column with as many cells as the "name" column holds, so that all columns have the
    /// same number of rows.
    /// </summary>
    internal void Cnv2021_1_TO_2021_5() {
      TGridMd vGmd;
      TMvFundamentalDataModel vFundMod;
      TAuditStorageUnit AStore = (TAuditStorageUnit)this.AppStorageUnit;
      vFundMod = TMvFundamentalDataModel.GetFundamentalModel(TMvFundamentalDataModel.Meta.Instance, AStore, "/root/years[1]/");
      if (vFundMod != null) {
        vGmd = (TGridMd)vFundMod.GetModelWithAddress("realowners");
        if (vGmd != null) {
          // Inserting at positions 2 through 6 in turn places the five columns one after another,
          // directly following the first two existing columns.
          vGmd.InsertModel(2, new TColMd("ssn", new TStrMd("", "")), true);
          vGmd.InsertModel(3, new TColMd("adr", new TStrMd("", "")), true);
          vGmd.InsertModel(4, new TColMd("pnr", new TStrMd("", "")), true);
          vGmd.InsertModel(5, new TColMd("city", new TStrMd("", "")), true);
          vGmd.InsertModel(6, new TColMd("country", new TStrMd("", "")), true);
          // "pep" is appended at the end of the grid instead of at a fixed position.
          vGmd.AddModel(new TColMd("pep", new TBoolMd("", false, true)));

          TColMd vcmd = (TColMd)vGmd.GetModelWithAddress("name");
          if (vcmd != null) {
            TColMd vssnmd, vadrmd, vpnrmd, vcitymd, vcountrymd, vpepmd;
            // The row count comes from "name". For example, a count of 3 makes the loop below run
            // for indices 0 to 2, adding three cells to each new column.
            int vCnt = vcmd.ModelCount();
            vssnmd = (TColMd)vGmd.GetModelWithAddress("ssn");
            vadrmd = (TColMd)vGmd.GetModelWithAddress("adr");
            vpnrmd = (TColMd)vGmd.GetModelWithAddress("pnr");
            vcitymd = (TColMd)vGmd.GetModelWithAddress("city");
            vcountrymd = (TColMd)vGmd.GetModelWithAddress("country");
            vpepmd = (TColMd)vGmd.GetModelWithAddress("pep");
            if (vcmd != null) {
              // With an inclusive bound of vCnt - 1, a count of zero means the loop body never
              // runs.
              for (int iterator = 0, loopBound = vCnt - 1; iterator <= loopBound; iterator++) {
                vssnmd.AddModel(new TStrMd("", ""));
                vadrmd.AddModel(new TStrMd("", ""));
                vpnrmd.AddModel(new TStrMd("", ""));
                vcitymd.AddModel(new TStrMd("", ""));
                vcountrymd.AddModel(new TStrMd("", ""));
                vpepmd.AddModel(new TBoolMd("pep", false, true));
              };
            }
          }
        }
      }
    }


    /// <summary>
    /// Adds multiple-checklist settings to the "covid19revcost" node when that node exists. The
    /// flag and the filename are added only if they are absent, and an empty filename is set to
    /// "covid19revcost".
    /// </summary>
    internal void Cnv2020_7_TO_2021_1() {
      TMd mmd, vcmmd, vcmmd1;
      TAuditStorageUnit AStore = (TAuditStorageUnit)this.AppStorageUnit;
      mmd = AStore.ModelManager.GetModelWithAddress("/root/years[1]/covid19revcost");
      if (mmd != null) {
        if (mmd.FindModel("use-multiple-checklist", false) == null)
          mmd.AddModel(new TBoolMd("use-multiple-checklist", true, true));
        if (mmd.FindModel("multiplechecklistfilename", false) == null)
          mmd.AddModel(new TStrMd("multiplechecklistfilename", ""));
        if (string.IsNullOrEmpty(((TStrMd)mmd.FindModel("multiplechecklistfilename", false)).Value))
          ((TStrMd)mmd.FindModel("multiplechecklistfilename", false)).Value = "covid19revcost";

        mmd.AddModel(new TMd("multichecklist-list"));
        // The list node is fetched again by address so that the two items can be filled in by
        // index. Both items must be added before GetModel(0) and GetModel(1) are called.
        TMd vxmmd = AStore.ModelManager.GetModelWithAddress("/root/years[1]/covid19revcost/multichecklist-list");
        vxmmd.AddModel(new TMd("checklist-item"));
        vxmmd.AddModel(new TMd("checklist-item"));

        // The first item is preselected and names the "covid19revcost" checklist. The second item
        // names "covid19revcost-addstate" and is not selected.
        vcmmd = vxmmd.GetModel(0);
        vcmmd.AddModel(new TStrMd("item-caption", "Andre Erklæringer med sikkerhed"));
        vcmmd.AddModel(new TStrMd("xcl-name", "covid19revcost"));
        vcmmd.AddModel(new TBoolMd("item-selected", true, true));
        vcmmd1 = vxmmd.GetModel(1);
        vcmmd1.AddModel(new TStrMd("item-caption", "Andre Erklæringer uden sikkerhed"));
        vcmmd1.AddModel(new TStrMd("xcl-name", "covid19revcost-addstate"));
        vcmmd1.AddModel(new TBoolMd("item-selected", false, true));
      }

      // This call runs whether or not "covid19revcost" was found. It passes the form id together
      // with the union of every listed documentation level.
      EditAmountOfDocumentation(AStore, "{BDBCCD50-7954-4878-A88F-69C27EDBAD40}",
                                TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull |
                                TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full |
                                TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc | TAmountOfDocumentationSet.amTaxcre);
    }


    /// <summary>
    /// Adds an empty "usedxclid" string to the company description model that matches the
    /// hard-coded form id, if that model is found.
    /// </summary>
    internal void Cnv2020_3_TO_2020_7() {
      TMvCompanyDescriptionModel vmod;
      TAuditStorageUnit AStore = (TAuditStorageUnit)this.AppStorageUnit;
      vmod = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AStore, "/root/years[1]/", TCustomerKnowledgeDescriptionModel.je.bso.HardCodedFormId()) as TMvCompanyDescriptionModel;
      if (vmod != null)
        vmod.AddModel(new TStrMd("usedxclid", ""));
    }
  }
}
