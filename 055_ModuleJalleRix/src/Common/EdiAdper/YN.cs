/*
 * Converts between a water-conservancy bill-of-quantities XML exchange file and the project model,
 * in both directions. Import lets the user pick a file, loads it into a DataSet and into the
 * shared adapter's XmlDocument, then rebuilds the project's basic info, root item, groups and bill
 * items from it. Output checks that the project was created from such a file and builds a new bid
 * document in the doc field from the stored tender XML. After the user edits the header values and
 * picks a save path, it writes each table from the project's cost data. CreateResource and
 * CreateFees must run before the bill items are written, because norm rows look up resource and
 * fee-file IDs in the lists they fill.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZALRIZA.AppBase.Model.WandH;
using RcjAmount = ZALRIZA.AppBase.Model.Report.RcjAmount;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame.Common;
using System.Xml;
using ZALRIZA.EBidding;
using ZALRIZA.AppBase.DataView;
using AlriVik.Frame.Controls;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Component.EdiAdper;
using ZALRIZA.AppBase.Component.EdiAdper.DataExpand;
using ZALRIZA.AppBase.Common;
using DevExpress.Spreadsheet;
using System.Windows;
using Module.JalleRix.Common.EdiAdper.Pages;

namespace Module.JalleRix.Common.EdiAdper
{
    /// <summary>
    /// Adapter for the YSSZ exchange format; both Import and Output replace ThirdItemBase.Adper
    /// with a new YSSZ adapter before using its document and mapping config.
    /// </summary>
    public class YN : ThirdItemAdper
    {
        InvDetailExpandFactor ProjectInvTreeFactor;

        /// <summary>
        /// Resource rows for the bid file, filled by CreateResource; the norm-usage rows and the
        /// Resource table both read it.
        /// </summary>
        List<AdperExpandItemBase<RcjAmount>> _dataResource;
        /// <summary>
        /// Fee rows filled by CreateFees; _Qdxm_清单 finds a norm's fee-file ID here by DIC_Code.
        /// </summary>
        List<FeeExpand> _dataFees;

        /// <summary>
        /// Builds one resource row per used labour/material/machine amount, numbered from 1 in
        /// source order, so the third row gets ResourceID 3.
        /// </summary>
        void CreateResource()
        {
            _dataResource = new List<AdperExpandItemBase<RcjAmount>>();
            List<AdperExpandItemBase<RcjAmount>> devices = new List<AdperExpandItemBase<RcjAmount>>();
            var itemf = new RcjAmountDataAllUsed().Source.Select(m => new AdperExpandItemBase<RcjAmount>(m));
            int i = 0;
            foreach (var item in itemf)
            {
                // Device amounts are moved into another category from their base price's GljType
                // before classification, so the switch below never sees Device.
                if (item.Value.MMMSA == MMMSA.Device)
                {
                    switch (dbCache.Item<RcjBasePrice>(item.Value.Code).GljType)
                    {
                        case GljType.人工机械: item.Value.MMMSA = MMMSA.Manual; break;
                        case GljType.设备: item.Value.MMMSA = MMMSA.Material; break;
                        case GljType.施工机械: item.Value.MMMSA = MMMSA.Machine; break;
                        default: item.Value.MMMSA = MMMSA.Material; break;
                    }
                    devices.Add(item);
                }
                item["ResourceID"] = ++i;
                // Price 12.5 and Amount 4 give Total 50.
                item["Total"] = item.Value.Price * item.Value.Amount;
                // Default provider; material and machine rows overwrite it from MasterGive below.
                item["Provider"] = "0=乙供";

                switch (item.Value.MMMSA)
                {
                    case MMMSA.Manual:
                        item["CostKind"] = "1=人工";
                        break;
                    case MMMSA.Material:
                        // Main materials get cost kind "5=主材" and others "2=材料"; both take the
                        // provider from the same MasterGive flag.
                        if (dbCache.Item<RcjMaterial>(item.Value.Code)?.IsMainMaterial == true)
                        {
                            item["CostKind"] = "5=主材";
                            item["Provider"] = dbCache.Item<RcjMaterial>(item.Value.Code)?.MasterGive == true ? "1=甲供" : "0=乙供";
                        }
                        else
                        {
                            item["CostKind"] = "2=材料";
                            item["Provider"] = dbCache.Item<RcjMaterial>(item.Value.Code)?.MasterGive == true ? "1=甲供" : "0=乙供";
                        }

                        break;
                    case MMMSA.Machine:
                        item["CostKind"] = "3=机械";
                        item["Provider"] = dbCache.Item<RcjMachine>(item.Value.Code)?.MasterGive == true ? "1=甲供" : "0=乙供";
                        break;
                    // Any category other than Manual, Material or Machine, such as Assort, aborts
                    // the export with the category name as the message.
                    default: throw new Exception(item.Value.MMMSA.ToString());
                }
                item["StandardCode"] = "";
                item["NormLibrary"] = "";

                _dataResource.Add(item);
            }

        }
        /// <summary>
        /// Numbers the project fees from 1 as ItemID and sets DomainType; getFeeid later returns
        /// this ItemID as a norm's FeeFileID.
        /// </summary>
        void CreateFees()
        {

            _dataFees = new List<FeeExpand>();
            var fees = ProjectExpandDatas.Fees.ToList();
            // "建筑工程" maps to "1", "安装工程" to "2", and any other type falls back to "1".
            Func<FeeExpand, string> _convFee_Type_LB = item =>
            {
                switch (item.Value.Type)
                {
                    case "建筑工程": return "1";
                    case "安装工程": return "2";
                    default: return "1";
                }
            };
            int i = 0;
            fees.ForEach(item =>
            {
                item["ItemID"] = ++i;
                item["DomainType"] = _convFee_Type_LB.Invoke(item);
                _dataFees.Add(item);
            });
        }




        /// <summary>
        /// Reads a tender file into the project: the order matters because groups must exist in
        /// DicGroup before the bill rows of each table are attached to them.
        /// </summary>
        public override void Import()
        {
            ThirdItemBase.Adper = new ThirdDataAdper(ThirdItem.YSSZ);
            string xmlpath = null;
            FileDialog.OpenFileDialog("云南清单", "YSLZ", path => xmlpath = path);
            // A cancelled dialog leaves xmlpath null, so nothing is cleared or loaded.
            if (string.IsNullOrEmpty(xmlpath))
                return;

            // The same file feeds both the DataSet (for row mapping) and the XmlDocument (for
            // element counts here and lookups during export).
            ds.ReadXml(xmlpath);
            ThirdItemBase.Adper.doc.Load(xmlpath);


            ClearInvs();
            SyncPinfo();
            CreateTree("SingleProject", ds);
            SyncMaster("UnitProject");
            SyncInvGroup();
            // Each imported row keeps its exchange-file ID in EID; _OtherTable later uses it to
            // find the matching tender element.
            SnycInv("BQTable", top => _FindGroupRow(top, "Name"), row => row.InvItem.EID = getEdi(row));
            if (ThirdItemBase.Adper.doc.GetElementsByTagName("MeasureItem").Count > 0)
                SnycInv("MeasureTable", DicGroup["措施工程"], row => row.InvItem.EID = getEdi(row));

            // The other-works group is created only when OtherItem_Tenderee elements exist, and
            // this guard uses the same test so the DicGroup lookup finds it.
            if (ThirdItemBase.Adper.doc.GetElementsByTagName("OtherItem_Tenderee").Count > 0)
                SnycInv("OtherTable", DicGroup["其它工程"], row => row.InvItem.EID = getEdi(row));

            // Keeps the source XML with the project; Output refuses to run when no XML is stored
            // or its ThirdItem is not YSSZ.
            SaveProjectXml(xmlpath, PInfo.Value);

            Messagebox.MessageShow("导入成功");
        }

        /// <summary>
        /// Returns the ID column that matches the row's source table, for example BQItemID for a
        /// BQItem row; rows from any other table get null.
        /// </summary>
        string getEdi(DataRowNode row)
        {
            if (row.TableName == "BQTitle")
                return row.Row.Field<string>("BQTitleID");
            else if (row.TableName == "BQItem")
                return row.Row.Field<string>("BQItemID");
            else if (row.TableName == "MeasureTitle")
                return row.Row.Field<string>("MeasureTitleID");
            else if (row.TableName == "MeasureItem")
                return row.Row.Field<string>("MeasureItemID");
            else if (row.TableName == "OtherItem_Tenderee")
                return row.Row.Field<string>("OtherItemID");
            return null;
        }

        /// <summary>
        /// Copies eight named values from ProjectAddInfoItem into the project info. Every one of
        /// those names must exist or the indexer throws KeyNotFoundException, and a repeated name
        /// makes ToDictionary throw.
        /// </summary>
        void SyncPinfo()
        {
            var t = ds.Tables["ProjectAddInfoItem"].AsEnumerable().ToDictionary(
                 m => m.Field<object>("Name").ToString(),
                 v => v.Field<string>("Value"));
            PInfo.Value.ContractNo = t["合同编号"];
            PInfo.Value.ProjectName = t["项目名称"];
            PInfo.Value.EngineeringName = t["工程名称"];
            PInfo.Value.ConstructionCompany = t["招标人(建设单位)"];
            PInfo.Value.ConstructionCompanyResponsible = t["招标单位法定代表人(或其委托代理人)"];
            PInfo.Value.PreparationOfCompany = t["编制单位"];
            PInfo.Value.Bidders = t["投标人(施工企业)"];
            PInfo.Value.TheLegalRepresentative = t["投标单位法定代表人(或其委托代理人)"];
        }

        /// <summary>
        /// Takes the first mapped row of the given table (First throws if there is none) and copies
        /// only its Name and ItemNumber onto the root project item.
        /// </summary>
        void SyncMaster(string key)
        {
            var a = ds.MapTable<InvDetail>(key, ThirdItemBase.Adper.Config).First();
            var b = _frameDataView.RootProject.ItemValue<InvDetail>();
            b.Name = a.Name;
            b.ItemNumber = a.ItemNumber;
        }

        /// <summary>
        /// Creates one group per distinct converted type among the BQTable children, named after
        /// the first child of that type, plus the measure and other-works groups when the file has
        /// those items.
        /// </summary>
        void SyncInvGroup()
        {
            var groups = XmlDataTree.FlattenNode().First(m => m.Value.TableName == "BQTable").Children
                .GroupBy(m => _GroupTypeConvert(m.Value.Row, "Name"))
                .Select(m => new { k = m.Key, v = m.First() });
            foreach (var group in groups)
            {
                // A key already present aborts the import, so DicGroup must not hold groups from
                // earlier runs.
                if (DicGroup.ContainsKey(group.k))
                    throw new Exception("清单组重复");
                DicGroup[group.k] = CreateGroup(group.k, group.v.Value.InvItem.Name);
            }
            //措施工程项目
            if (ThirdItemBase.Adper.doc.GetElementsByTagName("MeasureItem").Count > 0)
                DicGroup["措施工程"] = CreateGroup("措施工程", "措施工程");
            //其他工程项目
            var xmlOtherItem = ThirdItemBase.Adper.doc.GetElementsByTagName("OtherItem_Tenderee");
            // The indexer assignment here replaces, rather than rejects, an "其它工程" entry already
            // made from a BQ child whose name was not in the conversion list.
            if (xmlOtherItem.Count > 0)
                DicGroup["其它工程"] = CreateGroup("其它工程", "其它工程");
        }

        /// <summary>
        /// 工程量清单分组
        /// </summary>
        /// <param name="row"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        protected override string _GroupTypeConvert(DataRow row, string field)
        {
            // Maps a row's text in the given field to a group key, for example "金属结构及安装工程" to
            // "安装工程_金属结构"; any unlisted text becomes "其它工程".
            switch (row.Field<string>(field))
            {
                case "建筑工程": return "建筑工程";
                case "金属结构及安装工程": return "安装工程_金属结构";
                case "机电设备及安装工程": return "安装工程_机电设备";
                case "临时工程": return "临时工程";
                default: return "其它工程";
            }
        }

        /// <summary>
        /// Mapping config for the ConstructProject element, read from the current shared adapter.
        /// </summary>
        public ZALRIZA.EBidding.MapTable cfg_ConstructProject
        {
            get { return ThirdItemBase.Adper.Config["ConstructProject"]; }
        }

        public ZALRIZA.EBidding.MapTable cfg_TenderInfo
        {
            get { return ThirdItemBase.Adper.Config["TenderInfo"]; }
        }


        /// <summary>
        /// Bid document built by Output; it starts empty, so the declaration inserted below ends up
        /// first.
        /// </summary>
        XmlDocument doc = new XmlDocument();
        ExpandItemManage ProjectExpandDatas = new ExpandItemManage();
        /// <summary>
        /// Holds the tables read by Import; SyncPinfo, SyncMaster and CreateTree all read from it.
        /// </summary>
        AdperDataSet ds = new AdperDataSet();

        /// <summary>
        /// Builds the bid XML skeleton from the stored tender XML, shows the header values for
        /// editing, and on confirmation fills and saves every table.
        /// </summary>
        public override void Output()
        {
            ThirdItemBase.Adper = new ThirdDataAdper(ThirdItem.YSSZ);

            ProjectInvTreeFactor = new InvDetailExpandFactor();
            if (!ProjectXml.HasXml)
            {
                Messagebox.MessageShow("当前项目没有导入招标文件，无法生成对应的投标文件！", System.Windows.MessageBoxImage.Hand);
                return;
            }
            if (ProjectXml.ThirdItem != ThirdItem.YSSZ)
            {
                Messagebox.MessageShow("当前项目不是从云南省水利水电工程计价及商务标招投标数据交换规范创建的，无法导出对应的电子投标文件！", System.Windows.MessageBoxImage.Hand);
                return;
            }
            ThirdItemBase.Adper.doc.LoadXml(ProjectXml.Xml);
            doc.InsertBefore(doc.CreateXmlDeclaration("1.0", "utf-8", "yes"), doc.DocumentElement);
            // A shallow import copies the root element with its attributes but no children; the
            // children are rebuilt one by one below.
            var ConstructProject = doc.AppendChild(doc.ImportNode(ThirdItemBase.Adper.doc.SelectSingleNode("/ConstructProject"), false));
            ConstructProject.Attributes.RemoveNamedItem("IsFullCost");
            var TenderInfo = EXNodeFactor.GetOrCpoyCreate(ConstructProject, ThirdItemBase.Adper.doc, "TenderInfo");
            EXNodeFactor.GetOrCpoyCreate(ConstructProject, ThirdItemBase.Adper.doc, "ProjectAddInfo", true);
            EXNodeFactor.GetOrCpoyCreate(ConstructProject, ThirdItemBase.Adper.doc, "ProjectOtherRateItems", true);
            EXNodeFactor.GetOrCpoyCreate(ConstructProject, ThirdItemBase.Adper.doc, "EquipmentRateItems", true);
            var SingleProject = EXNodeFactor.GetOrCpoyCreate(ConstructProject, ThirdItemBase.Adper.doc, "SingleProject");
            var UnitProject = EXNodeFactor.GetOrCpoyCreate(SingleProject, ThirdItemBase.Adper.doc, "UnitProject");
            // These attributes of the copied UnitProject are dropped before export, as IsFullCost
            // is on the root.
            UnitProject.Attributes.RemoveNamedItem("MarketPriceStandard");
            UnitProject.Attributes.RemoveNamedItem("FeeFileStandard");
            // Fee-file rows are written now, before the dialog, with FeeFileIDs counted from 1.
            _FeeFileItem(UnitProject);
            EXNodeFactor.GetOrCpoyCreate(UnitProject, ThirdItemBase.Adper.doc, "Summary", true);
            var BQTable = EXNodeFactor.GetOrCpoyCreate(UnitProject, ThirdItemBase.Adper.doc, "BQTable");
            var MeasureTable = EXNodeFactor.GetOrCpoyCreate(UnitProject, ThirdItemBase.Adper.doc, "MeasureTable");
            var OtherTable = EXNodeFactor.GetOrCpoyCreate(UnitProject, ThirdItemBase.Adper.doc, "OtherTable");
            var OtherTable_Tenderee = EXNodeFactor.GetOrCpoyCreate(OtherTable, ThirdItemBase.Adper.doc, "OtherTable_Tenderee");
            EXNodeFactor.GetOrCpoyCreate(OtherTable, ThirdItemBase.Adper.doc, "OtherTable_Tender");

            var DayWorkTable = EXNodeFactor.GetOrCpoyCreate(UnitProject, ThirdItemBase.Adper.doc, "DayWorkTable");
            var MaterialTable_Tenderee = EXNodeFactor.GetOrCpoyCreate(UnitProject, ThirdItemBase.Adper.doc, "MaterialTable_Tenderee");
            EXNodeFactor.GetOrCpoyCreate(MaterialTable_Tenderee, ThirdItemBase.Adper.doc, "ZBRTGCLJGTable");
            EXNodeFactor.GetOrCpoyCreate(MaterialTable_Tenderee, ThirdItemBase.Adper.doc, "ZBRTGSGSBTable");
            EXNodeFactor.GetOrCpoyCreate(MaterialTable_Tenderee, ThirdItemBase.Adper.doc, "ZBRTGSGSSTable");

            var MaterialTable_Tender = EXNodeFactor.GetOrCpoyCreate(UnitProject, ThirdItemBase.Adper.doc, "MaterialTable_Tender");
            var TBRSCDFSSTable = EXNodeFactor.GetOrCpoyCreate(MaterialTable_Tender, ThirdItemBase.Adper.doc, "TBRSCDFSSTable");
            var TBRSCHNTTable = EXNodeFactor.GetOrCpoyCreate(MaterialTable_Tender, ThirdItemBase.Adper.doc, "TBRSCHNTTable");
            var TBRCGZYCLTable = EXNodeFactor.GetOrCpoyCreate(MaterialTable_Tender, ThirdItemBase.Adper.doc, "TBRCGZYCLTable");
            var TBRZBSGJXTable = EXNodeFactor.GetOrCpoyCreate(MaterialTable_Tender, ThirdItemBase.Adper.doc, "TBRZBSGJXTable");

            var ProjectRateTable = EXNodeFactor.GetOrCpoyCreate(UnitProject, ThirdItemBase.Adper.doc, "ProjectRateTable");
            var MainMaterialTable = EXNodeFactor.GetOrCpoyCreate(UnitProject, ThirdItemBase.Adper.doc, "MainMaterialTable");

            var Resource = EXNodeFactor.GetOrCpoyCreate(UnitProject, ThirdItemBase.Adper.doc, "Resource");

            AdperDataView dataView = new AdperDataView(ThirdItemBase.Adper);
            // The TenderInfo row is filled from the project info and gets fixed starting values
            // for duration, costs, deposit, surety kind and quality promise before the user edits
            // them.
            dataView.AppendTableItem(EXNodeFactor.ToENode(TenderInfo).SupplementValue(PInfo)
                .SetProperyValue("Duration", 0)
                .SetProperyValue("NoncompetitiveCost", 0)
                .SetProperyValue("Deposit", 0)
                .SetProperyValue("SuretyKind", "1=支票")
                .SetProperyValue("QualityPromise", "优秀=优秀"));
            dataView.AppendTableItem(EXNodeFactor.ToENode(SingleProject).SupplementValue(PInfo));
            // The first node of the inventory tree supplies the UnitProject values.
            var projectInvNode = ProjectInvTreeFactor.Source.First();
            dataView.AppendTableItem(EXNodeFactor.ToENode(UnitProject).SupplementValue(projectInvNode)
                .SetProperyValue("BuildingArea", 0)
                .SetProperyValue("NoncompetitiveCost", 0)
                .SetProperyValue("NoncompetitiveCost", 0));

            // Everything in this callback runs only after the dialog is confirmed; the node
            // variables above stay valid because they belong to doc.
            dataView.ShowDialog(() =>
            {
                #region 保存

                string xmlpath = null;
                FileDialog.SaveFileDialog("云南省水利水电工程投标文件", "YSLT", path => xmlpath = path, ProjectXml.Name);
                if (string.IsNullOrEmpty(xmlpath))
                    return;
                #endregion
                #region 移除节点
                // Each table is emptied first, so after this block it holds only the rows
                // generated below.
                EXNodeFactor.RemoveChilds(BQTable);
                EXNodeFactor.RemoveChilds(MeasureTable);
                EXNodeFactor.RemoveChilds(OtherTable_Tenderee);
                EXNodeFactor.RemoveChilds(DayWorkTable);
                EXNodeFactor.RemoveChilds(TBRSCDFSSTable);
                EXNodeFactor.RemoveChilds(TBRSCHNTTable);
                EXNodeFactor.RemoveChilds(TBRCGZYCLTable);
                EXNodeFactor.RemoveChilds(TBRZBSGJXTable);
                EXNodeFactor.RemoveChilds(ProjectRateTable);
                EXNodeFactor.RemoveChilds(MainMaterialTable);
                EXNodeFactor.RemoveChilds(Resource);
                #endregion
                // Must come before _Qdxm_清单, which builds its lookups from _dataResource and
                // _dataFees; _Resource also writes from _dataResource.
                CreateResource();
                CreateFees();
                _Qdxm_清单(BQTable);
                _MeasureTable(MeasureTable);
                _OtherTable(OtherTable_Tenderee);
                _DayWorkTable(DayWorkTable);
                _TBRSCDFSSTable(TBRSCDFSSTable);
                _TBRSCHNTItem(TBRSCHNTTable);
                _TBRCGZYCLItem(TBRCGZYCLTable);
                _TBRZBSGJXItem(TBRZBSGJXTable);
                _ProjectRateTable(ProjectRateTable);
                _MainMaterialTable(MainMaterialTable);
                _Resource(Resource);
                // The file is saved before validation because Validation checks the file at this
                // path.
                doc.Save(xmlpath);

                // The validation text is stored as a node in the document, saved again and shown
                // to the user.
                string error = ThirdItemBase.Adper.Validation(xmlpath);//校验数据
                EXNodeFactor.AddErrorNode(ConstructProject, error);
                doc.Save(xmlpath);
                Messagebox.MessageShow(string.Format("导出成功{0}", error), System.Windows.MessageBoxImage.Asterisk);

            });

        }

        /// <summary>
        /// Writes one FeeFileItem per project fee with a fixed NormLibrary value.
        /// </summary>
        void _FeeFileItem(XmlNode UnitProject)
        {
            XmlNode FeeFileTable = EXNodeFactor.GetOrCreate(UnitProject, "FeeFileTable", null);
            var fees = ProjectExpandDatas.Fees.ToList();
            for (int i = 0; i < fees.Count; i++)
            {
                var item = fees[i];
                // FeeFileID counts from 1, as the ItemID that CreateFees gives the same fee and
                // that each norm's FeeFileID takes.
                item["FeeFileID"] = i + 1;
                item["NormLibrary"] = "02020101";
                EXNodeFactor.MapNode(FeeFileTable, "FeeFileItem", ThirdItemBase.Adper.Config["FeeFileItem"], item);
            }
        }

        /// <summary>
        /// Writes the building, installation and temporary-works groups into BQTable. A node with
        /// children becomes a BQTitle, and a leaf becomes a BQItem with its norms, resource usages
        /// and price-analysis rows.
        /// </summary>
        void _Qdxm_清单(XmlNode parent)
        {
            var childs = ProjectInvTreeFactor.Source.ToList();
            var grNodes = ProjectInvTreeFactor.RootNode.Children.Where(m => m.Value.Value.GroupType != null && (m.Value.Value.GroupType == "建筑工程" || m.Value.Value.GroupType.Contains("安装") || m.Value.Value.GroupType.Contains("临时工程"))).ToList();
            // ToDictionary throws if two resources share a Code or two fees share a DIC_Code.
            var resource_dic = _dataResource.ToDictionary(m => m.Value.Code);//查询材料机械清单
            var fee_dic = _dataFees.ToDictionary(m => m.Value.DIC_Code);//查询费用清单


            // A leaf is placed under the XmlNode stored in its parent's Tag, so this relies on a
            // parent being visited before its children; titles whose parent has no Tag go directly
            // under BQTable.
            grNodes.ForEach(gm => gm.TraverseForChild(node =>
            {
                if (node.HasChildren)
                {
                    var setpl_parent = node.Parent.Tag == null ? parent : node.Parent.Tag as XmlNode;
                    node.Tag = EXNodeFactor.MapNode(setpl_parent, "BQTitle", ThirdItemBase.Adper.Config["BQTitle"], node.Value);
                }
                else
                {

                    var xml_item = EXNodeFactor.MapNode(node.Parent.Tag as XmlNode, "BQItem", ThirdItemBase.Adper.Config["BQItem"], node.Value);
                    if (node.Value.Value.HasFounds)
                    {
                        var norms = EXNodeFactor.Create(xml_item, "Norms");
                        for (int i = 0; i < node.Value.Value.InvFounds.Count(); i++)
                        {
                            //查询定额
                            var exN_InvFound = ProjectExpandDatas.InvFounds.First(m => m.Value.ID == node.Value.Value.InvFounds[i].ID);
                            // The FeeFileID is the ItemID that CreateFees gave the fee whose
                            // DIC_Code equals the item's FetchFeeID.
                            exN_InvFound["FeeFileID"] = getFeeid(fee_dic, node.Value.Value.FetchFeeID);
                            var xml_invFound = EXNodeFactor.MapNode(norms, "NormItem", ThirdItemBase.Adper.Config["NormItem"], exN_InvFound);
                            foreach (var item in exN_InvFound.Value.Childs)
                            {
                                var exN_InvFoundItem = ProjectExpandDatas.InvFoundItems.First(m => m.Value.ID == item.ID);
                                // ResourceID links the usage row to the ResourceItem whose Code
                                // equals the usage's DetailCode; a missing code throws
                                // KeyNotFoundException in getRid.
                                exN_InvFoundItem["ResourceID"] = getRid(resource_dic, exN_InvFoundItem.Value.DetailCode);
                                exN_InvFoundItem["IsMainMat"] = "false";
                                exN_InvFoundItem["IsCalcMat"] = "false";
                                EXNodeFactor.MapNode(xml_invFound, "NormResUsageItem", ThirdItemBase.Adper.Config["NormResUsageItem"], exN_InvFoundItem);
                            }
                        }

                        // Price-analysis rows come from the item's CalculateView list; each row is
                        // passed with the whole list to GenNewFormula before it is mapped.
                        var formulars = (List<CalculateViewExpand>)node.Value["CalculateView"];
                        foreach (var formulars_item in formulars)
                        {
                            CalculateViewExpand.GenNewFormula(formulars, formulars_item, CalculateViewExpand.NewFormulaField.费用文件标识);
                            EXNodeFactor.MapNode(xml_item, "BQPriceAnalysisItem", ThirdItemBase.Adper.Config["BQPriceAnalysisItem"], formulars_item);
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Writes the 措施工程 group into MeasureTable the same way: nodes with children become
        /// MeasureTitle elements and leaves become MeasureItem elements under their parent's Tag.
        /// </summary>
        void _MeasureTable(XmlNode parent)
        {
            var childs = ProjectInvTreeFactor.Source.ToList();

            var grNodes = ProjectInvTreeFactor.RootNode.Children.Where(m => m.Value.Value.GroupType != null && m.Value.Value.GroupType == "措施工程").ToList();
            grNodes.ForEach(m => m.TraverseForChild(node =>
            {
                if (node.HasChildren)
                {
                    var xml_parent = node.Parent.Tag == null ? parent : node.Parent.Tag as XmlNode;
                    node.Tag = EXNodeFactor.MapNode(xml_parent, "MeasureTitle", ThirdItemBase.Adper.Config["MeasureTitle"], node.Value);
                }
                else
                {
                    EXNodeFactor.MapNode(node.Parent.Tag as XmlNode, "MeasureItem", ThirdItemBase.Adper.Config["MeasureItem"], node.Value);
                }
            }));
        }


        /// <summary>
        /// Writes the 其它工程 group into OtherTable_Tenderee and copies each node's CostKind and
        /// Sequence from the tender element with the same OtherItemID.
        /// </summary>
        void _OtherTable(XmlNode parent)
        {

            var childs = ProjectInvTreeFactor.Source.ToList();
            // Keyed by OtherItemID, which Import stored as EID. A node whose EID has no element
            // here throws KeyNotFoundException, and a repeated ID makes ToDictionary throw.
            var or_node = ThirdItemBase.Adper.doc.GetElementsByTagName("OtherItem_Tenderee").Cast<XmlNode>().ToDictionary(m => m.Attributes["OtherItemID"].Value);
            var grNodes = ProjectInvTreeFactor.RootNode.Children.Where(m => m.Value.Value.GroupType != null && m.Value.Value.GroupType == "其它工程").ToList();
            grNodes.ForEach(m => m.TraverseForChild(node =>
            {
                node.Value["CostKind"] = or_node[node.Value.Value.EID].Attributes["CostKind"].Value;
                node.Value["Sequence"] = or_node[node.Value.Value.EID].Attributes["Sequence"].Value;
                var xml_parent = node.Parent.Tag == null ? parent : node.Parent.Tag as XmlNode;
                // Both branches map the same element; every node's Tag is set so children nest
                // under their parent element.
                if (node.HasChildren)
                    node.Tag = EXNodeFactor.MapNode(xml_parent, "OtherItem_Tenderee", ThirdItemBase.Adper.Config["OtherItem_Tenderee"], node.Value);
                else
                    node.Tag = EXNodeFactor.MapNode(xml_parent, "OtherItem_Tenderee", ThirdItemBase.Adper.Config["OtherItem_Tenderee"], node.Value);
            }));
        }

        /// <summary>
        /// Writes day-work rows numbered by list position, so the third row gets DayWorkItemID and
        /// Sequence 3.
        /// </summary>
        void _DayWorkTable(XmlNode parent)
        {
            var childs = ProjectExpandDatas.RcjDayWorks.ToList();
            // GljType 人工机械 maps to "1", 设备 to "2" and 施工机械 to "3"; any other type leaves CostKind
            // null.
            Func<RcjDayWorkExpand, string> _convLB = item => item.Value.GljType == GljType.人工机械 ? "1" : item.Value.GljType == GljType.设备 ? "2" : item.Value.GljType == GljType.施工机械 ? "3" : null;

            childs.ForEach(citem =>
            {
                citem["DayWorkItemID"] = childs.IndexOf(citem) + 1;
                citem["Sequence"] = childs.IndexOf(citem) + 1;
                citem["CostKind"] = _convLB(citem);
                var item = EXNodeFactor.MapNode(parent, "DayWorkItem", ThirdItemBase.Adper.Config["DayWorkItem"], citem);
            });
        }

        /// <summary>
        /// Selects used materials named exactly "电", "风" or "水" and writes the project material
        /// rows whose ID equals one of their codes, numbered from 1.
        /// </summary>
        void _TBRSCDFSSTable(XmlNode parent)//投标人-电、风、水
        {
            var dfsCodes = new RcjAmountDataAllUsed().Source.Where(m => m.MMMSA == MMMSA.Material && (m.Name == "电" || m.Name == "风" || m.Name == "水")).Select(m => m.Code).ToArray();
            var childs = ProjectExpandDatas.RcjMaterials.Where(m => dfsCodes.Contains(m.Value.ID)).ToList();
            int i = 0;
            foreach (var item in childs)
            {
                item["ItemID"] = ++i;
                EXNodeFactor.MapNode(parent, "TBRSCDFSSItem", ThirdItemBase.Adper.Config["TBRSCDFSSItem"], item);
            }
        }

        /// <summary>
        /// Writes project material rows whose ID matches a used amount in the Assort category,
        /// numbered from 1.
        /// </summary>
        void _TBRSCHNTItem(XmlNode parent)//投标人-混凝土
        {
            var assortCodes = new RcjAmountDataAllUsed().Source.Where(m => m.MMMSA == MMMSA.Assort).Select(m => m.Code).ToArray();

            var childs = ProjectExpandDatas.RcjMaterials.Where(m => assortCodes.Contains(m.Value.ID)).ToList();
            int i = 0;
            foreach (var item in childs)
            {

                item["ItemID"] = ++i;
                EXNodeFactor.MapNode(parent, "TBRSCHNTItem", ThirdItemBase.Adper.Config["TBRSCHNTItem"], item);
            }
        }

        /// <summary>
        /// Writes every project material row whose ID matches a used Material amount, numbered from
        /// 1.
        /// </summary>
        void _TBRCGZYCLItem(XmlNode parent)//投标人-材料
        {
            var materialCodes = new RcjAmountDataAllUsed().Source.Where(m => m.MMMSA == MMMSA.Material).Select(m => m.Code).ToArray();
            var childs = ProjectExpandDatas.RcjMaterials.Where(m => materialCodes.Contains(m.Value.ID)).ToList();
            int i = 0;
            foreach (var item in childs)
            {
                item["ItemID"] = ++i;
                EXNodeFactor.MapNode(parent, "TBRCGZYCLItem", ThirdItemBase.Adper.Config["TBRCGZYCLItem"], item);
            }
        }

        /// <summary>
        /// Writes one row per project machine, splitting its detail prices into rate columns by
        /// name or category.
        /// </summary>
        void _TBRZBSGJXItem(XmlNode parent)//投标人-施工机械
        {
            var childs = this.ProjectExpandDatas.RcjMachines.ToList();
            int i = 0;
            foreach (var item in childs)
            {
                item["ItemID"] = ++i;
                item["Sequence"] = i;
                // Rates are sums of detail Price by name fragment, so a row named with both "修"
                // and "安" counts in both; details 折旧费 12, 修理及替换设备费 8 and 安装拆卸费 3 give 12, 8 and 3,
                // and no match gives 0.
                item["Depreciation"] = item.Value.ProjMachineDetail.Where(m => m.Name.Contains("折旧")).Sum(m => m.Price);
                item["ServiceRate"] = item.Value.ProjMachineDetail.Where(m => m.Name.Contains("修")).Sum(m => m.Price);
                item["AssemblyRate"] = item.Value.ProjMachineDetail.Where(m => m.Name.Contains("安")).Sum(m => m.Price);
                item["LaborRate"] = item.Value.ProjMachineDetail.Where(m => m.DataType == MMMSA.Manual).Sum(m => m.Price);
                // Diesel and electricity match the material name exactly, not as a fragment.
                item["DieselRate"] = item.Value.ProjMachineDetail.Where(m => m.DataType == MMMSA.Material && m.Name == "柴油").Sum(m => m.Price);
                item["ElectricRate"] = item.Value.ProjMachineDetail.Where(m => m.DataType == MMMSA.Material && m.Name == "电").Sum(m => m.Price);

                EXNodeFactor.MapNode(parent, "TBRZBSGJXItem", ThirdItemBase.Adper.Config["TBRZBSGJXItem"], item);
            }
        }

        /// <summary>
        /// Writes the project fees with the same ItemID numbering and DomainType rule as
        /// CreateFees.
        /// </summary>
        void _ProjectRateTable(XmlNode parent)
        {
            var childs = ProjectExpandDatas.Fees.ToList();
            Func<FeeExpand, string> _convFee_Type_LB = item =>
            {
                switch (item.Value.Type)
                {
                    case "建筑工程": return "1";
                    case "安装工程": return "2";
                    default: return "1";
                }
            };
            int i = 0;
            childs.ForEach(item =>
            {
                item["ItemID"] = ++i;
                item["DomainType"] = _convFee_Type_LB.Invoke(item);
                EXNodeFactor.MapNode(parent, "ProjectRateItem", ThirdItemBase.Adper.Config["ProjectRateItem"], item);
            });
        }

        void _MainMaterialTable(XmlNode parent)
        {
            var materialCodes = new RcjAmountDataAllUsed().Source.Where(m => m.MMMSA == MMMSA.Material).Select(m => m.Code).ToArray();
            // Only used materials flagged as main materials; the cost kind written here is always
            // "2=材料".
            var childs = ProjectExpandDatas.RcjMaterials.Where(m => materialCodes.Contains(m.Value.ID) && m.Value.IsMainMaterial).ToList();
            int i = 0;
            foreach (var item in childs)
            {
                item["ItemID"] = ++i;
                item["CostKind"] = "2=材料";
                // Total is Price times Amount, for example 3 × 20 = 60.
                item["Total"] = item.Value.Price * item.Value.Amount;
                EXNodeFactor.MapNode(parent, "MainMaterialItem", ThirdItemBase.Adper.Config["MainMaterialItem"], item);
            }
        }


        /// <summary>
        /// Returns the ResourceID assigned in CreateResource for a code; an unknown code throws
        /// KeyNotFoundException.
        /// </summary>
        Func<Dictionary<string, AdperExpandItemBase<RcjAmount>>, string, object> getRid = (dic, code) => dic[code]["ResourceID"];

        /// <summary>
        /// Writes the rows in the order CreateResource built them, which is ascending ResourceID.
        /// </summary>
        void _Resource(XmlNode parent)
        {
            foreach (var item in _dataResource)
            {
                EXNodeFactor.MapNode(parent, "ResourceItem", ThirdItemBase.Adper.Config["ResourceItem"], item);

            }
        }

        /// <summary>
        /// Returns the ItemID assigned in CreateFees for a fee code; an unknown code throws
        /// KeyNotFoundException.
        /// </summary>
        Func<Dictionary<string, FeeExpand>, string, object> getFeeid = (dic, code) => dic[code]["ItemID"];
    }
}
