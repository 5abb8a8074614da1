/*
 * Exports the current project as a tender XML file in the 黑龙江水利工程 format, built on the tender XML
 * that was imported into the project. Output installs a ThirdDataAdper for that format and runs
 * checkbefo, which loads the tender XML and rejects bill items whose codes differ from the
 * tender's QdBt/Qdmx codes. It then copies the root and header nodes into a new XmlDocument and
 * shows them in an AdperDataView dialog. The dialog callback asks for a save path, runs
 * CreateResource, and has each private writer clear and refill one section under the Dwgcxx node.
 * The file is saved, passed to the adapter's Validation, and saved again with the result attached.
 * The writers share doc, the ProjectInvTreeFactor tree created in Output, and the cached
 * dic_qdbtxm code map.
 */
using DevExpress.Utils;
using DevExpress.Xpf.Grid;
using DynamicExpresso;
using MahApps.Metro.IconPacks;
using Module.JalleRix.Common.EdiAdper.Pages;
using Prism.Ioc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reactive.Subjects;
using System.Windows;
using System.Xml;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.Component.EdiAdper;
using ZALRIZA.AppBase.Component.EdiAdper.DataExpand;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using RcjAmount = ZALRIZA.AppBase.Model.Report.RcjAmount;
using ZALRIZA.EBidding;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Infrastucture.Common;

namespace Module.JalleRix.Common.EdiAdper
{
    public class ThirdItemAdperHLJ_Out : ThirdItemAdperHLJ
    {
        #region 导出

        /// <summary>
        /// Supplies the fee, day-work, machine, material and mix-proportion lists that the section
        /// writers read.
        /// </summary>
        private ExpandItemManage ProjectExpandDatas = new ExpandItemManage();
        /// <summary>
        /// Output document. Output adds the XML declaration and the root element to it, and every
        /// writer appends under that root.
        /// </summary>
        private XmlDocument doc = new XmlDocument();
        public ThirdItemAdperHLJ_Out()
        {

        }        
        private Dictionary<string, XmlNode> _dic_qdbtxm;
        /// <summary>
        /// Created in Output before checkbefo runs; checkbefo and every bill writer read its Tree
        /// and Source.
        /// </summary>
        private InvDetailExpandFactor ProjectInvTreeFactor;

        /// <summary>
        /// Built on first access from the adapter's tender document: every QdBt and Qdmx element,
        /// keyed by its Xmbm attribute. It is cached, so the first access must come after checkbefo
        /// has loaded the tender XML. ToDictionary throws if two elements share an Xmbm value.
        /// </summary>
        private Dictionary<string, XmlNode> dic_qdbtxm
        {
            get
            {
                return _dic_qdbtxm ?? (_dic_qdbtxm = ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.doc.GetElementsByTagName("QdBt").Cast<XmlNode>()
                    .Concat(ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.doc.GetElementsByTagName("Qdmx").Cast<XmlNode>())
                    .ToDictionary(m => m.Attributes["Xmbm"].Value.ToString()));
            }
        }
        /// <summary>
        /// Filled by CreateResource and read by _Rcjhz, so CreateResource must run before _Rcjhz.
        /// </summary>
        List<AdperExpandItemBase<RcjAmount>> _dataResource;
        /// <summary>
        /// Takes every used resource except those of type 公共机路库 and wraps each item so export
        /// fields can be attached. It then sets the row number, total and category fields, and adds
        /// the item to _dataResource. Example: a kept item with Price 2.5 and Amount 40 gets Hj
        /// 100, and the third kept item gets 序号 3.
        /// </summary>
        void CreateResource()
        {
            //资源价格汇总对应的 资源清单清单
            _dataResource = new List<AdperExpandItemBase<RcjAmount>>();
            var _data = new RcjAmountDataAllUsed().SourceAll.Where(m => m.MMMSA != MMMSA.公共机路库).Select(m => new AdperExpandItemBase<RcjAmount>(m));

            var ind = 0;
            foreach (var pitem in _data)
            {
                //修正机械设备资源类型
                if (pitem.Value.MMMSA == MMMSA.公共数据库或临时)
                {
                    // Resources of type 公共数据库或临时 are given a concrete type from the GljType of
                    // their cached base price. This lets the category switch below handle them.
                    switch (base.dbCache.Item<RcjBasePrice>(pitem.Value.Code).GljType)
                    {
                        case GljType.人工:
                            pitem.Value.MMMSA = MMMSA.Manual;
                            break;
                        case GljType.材料:
                            pitem.Value.MMMSA = MMMSA.Material;
                            break;
                        case GljType.机械:
                            pitem.Value.MMMSA = MMMSA.Machine;
                            break;
                        // Any GljType other than 人工, 材料 or 机械 is exported as material.
                        default:
                            //默认为材料
                            pitem.Value.MMMSA = MMMSA.Material;
                            break;
                    }
                }
                // 工料机
                pitem["序号"] = ++ind;
                pitem["Ysj"] = 0;
                pitem["Hj"] = pitem.Value.Price * pitem.Value.Amount;
                switch (pitem.Value.MMMSA)
                {
                    case MMMSA.Manual:
                        pitem["Rcjlb"] = "1=人工";
                        break;
                    case MMMSA.Material:
                        pitem["Rcjlb"] = "2=材料";
                        // The flag comes from the cached material's MasterGive and falls back to
                        // false when the code is not in the cache.
                        pitem["Jgbz"] = base.dbCache.Item<RcjMaterial>(pitem.Value.Code)?.MasterGive ?? false;
                        break;
                    case MMMSA.未计材料:
                        pitem["Rcjlb"] = "2=材料";
                        // Unpriced materials are exported with the flag false, without a cache
                        // lookup.
                        pitem["Jgbz"] = false;
                        break;
                    case MMMSA.Machine:
                        pitem["Rcjlb"] = "3=机械";
                        // Machines take the flag from the cached machine's MasterGive, or false
                        // when the code is not in the cache.
                        pitem["Zbjxbz"] = base.dbCache.Item<RcjMachine>(pitem.Value.Code)?.MasterGive ?? false;
                        break;
                    default:
                        // Any other type aborts the whole export with an exception whose message
                        // is the type name. 公共数据库或临时 cannot reach here because it was remapped
                        // above.
                        throw new Exception(pitem.Value.MMMSA.ToString());
                }
                pitem["Pblb"] = "0=其他";
                pitem["Cllx"] = "0=其它";
                _dataResource.Add(pitem);
            }



        }

        /// <summary>
        /// Builds the XML export. Any message from checkbefo stops the export before anything is
        /// written.
        /// </summary>
        public override void Output()
        {
            // 三方数据库适配器
            ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper = new ThirdDataAdper(ThirdItem.黑龙江水利工程工程量清单招标评标软件);
            // 导出前做数据准备工作
            ProjectInvTreeFactor = new InvDetailExpandFactor();
            // checkbefo loads the tender XML into the adapter's doc. It must run before the root
            // and header nodes below are copied from that document.
            var msg = checkbefo();
            if (msg != null)
            {
                Messagebox.MessageShow(msg, System.Windows.MessageBoxImage.Hand);
                return;
            }

            //创建根节点
            doc.InsertBefore(doc.CreateXmlDeclaration("1.0", "utf-8", "yes"), doc.DocumentElement);
            // ImportNode with deep set to false copies only the JingJiBiao element and its
            // attributes. The children are rebuilt section by section.
            XmlNode rootNode = doc.AppendChild(doc.ImportNode(ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.doc.SelectSingleNode("/JingJiBiao"), false));//创建一个根节点（一级）
            var ZhaoBiaoXx = EXNodeFactor.GetOrCpoyCreate(rootNode, ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.doc, "ZhaoBiaoXx");
            var BiaoDiXx = EXNodeFactor.GetOrCreate(rootNode, "BiaoDiXx");
            var TouBiaoXx = EXNodeFactor.GetOrCreate(rootNode, "TouBiaoXx");
            var Dxgcxx = EXNodeFactor.GetOrCpoyCreate(rootNode, ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.doc, "Dxgcxx");
            var Dwgcxx = EXNodeFactor.GetOrCpoyCreate(Dxgcxx, ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.doc, "Dwgcxx");
            var Jyxx = EXNodeFactor.GetOrCpoyCreate(rootNode, ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.doc, "Jyxx");
            //弹出步骤识图
            var adperData = new AdperDataView(ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper);
            // The root entry takes the project info values and has Czzt forced to "2=投标".
            adperData.AppendTableItem(rootNode.ToENode().SupplementValue(PInfo).SetProperyValue("Czzt", "2=投标"));
            adperData.AppendTableItem(ZhaoBiaoXx.ToENode());
            //招标信息会覆盖到标段投标信息，防止出问题在这里重新检查数据字段信息并覆盖
            adperData.AppendTableItem(BiaoDiXx.ToENode().SupplementValue(PInfo));
            // Dblx is set to the last enumerated option that the adapter config lists for
            // TouBiaoXx.Dblx.
            adperData.AppendTableItem(TouBiaoXx.ToENode().SetProperyValue("Dblx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["TouBiaoXx"].MapFields["Dblx"].EnusItems.Last()).SupplementValue(PInfo));
            // Both the project node and the unit-project node take the same amount, the project
            // total XiangMuZhongJia.
            adperData.AppendTableItem(Dxgcxx.ToENode().SetProperyValue("Je", PInfo.Value.XiangMuZhongJia));
            adperData.AppendTableItem(Dwgcxx.ToENode().SetProperyValue("Je", PInfo.Value.XiangMuZhongJia));
            adperData.AppendTableItem(Jyxx.ToENode().SetProperyValue("SoftName", "执远超算"));
            // Everything below runs inside the dialog callback. If the user picks no save path,
            // nothing is generated or written.
            adperData.ShowDialog(() =>
            {
                string xmlpath = null;
                FileDialog.SaveFileDialog("黑龙江投标文件", "hsltb", path => xmlpath = path, ProjectXml.Name);

                if (string.IsNullOrEmpty(xmlpath))
                {
                    return;
                }

                // Must come before _Rcjhz, which reads _dataResource.
                CreateResource();
                _Gcxmzjb_工程项目总价(Dwgcxx); //单位工程-工程项目总价表
                _GcflbMx_工程费率表(Dwgcxx); //单位工程-工程费率表

                _Qdxm_清单(Dwgcxx); //单位工程-清单项目
                _Csxm措施项目(Dwgcxx);
                _Qtxm(Dwgcxx);
                _Lxgz(Dwgcxx);

                //单位工程-中标供应商
                var Zbgyss = EXNodeFactor.GetOrCreate(Dwgcxx, "Zbgyss");
                _ZTbgyjx(Dwgcxx);
                _ZbgyclMx(Dwgcxx);

                //单位工程-混凝土材料配合比表
                _Tbhntcl(Dwgcxx);
                // _TbjcdjMx then finds and reuses this same Tbjcdj node through GetOrCreate.
                var Tbjcdj = EXNodeFactor.GetOrCreate(Dwgcxx, "Tbjcdj");
                _TbjcdjMx(Dwgcxx);

                var Xpsdcl = EXNodeFactor.GetOrCreate(Dwgcxx, "Xpsdcl"); 

                //单位工程-人材机汇总表
                _Rcjhz(Dwgcxx);

                // Saved first so that Validation can read the finished file from xmlpath.
                doc.Save(xmlpath);

                var result = ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Validation(xmlpath, null);
                // The validation result is attached under the root. The second save writes it into
                // the same file, and the message box shows it.
                EXNodeFactor.AddErrorNode(rootNode, result);

                doc.Save(xmlpath);
                Messagebox.MessageShow($"导出成功{result}", System.Windows.MessageBoxImage.Asterisk);
            });
        }
        /// <summary>
        /// Returns null when the export may proceed; otherwise it returns the message to show. The
        /// checks run in order: tender XML present, created from the same ThirdItem format, then
        /// bill codes unchanged.
        /// </summary>
        private string checkbefo()
        {
            //校验工程量清单
            if (!ProjectXml.HasXml)
            {
                return "当前项目没有导入招标文件，无法生成对应的投标文件！";
            }
            if (ProjectXml.ThirdItem != ThirdItem.黑龙江水利工程工程量清单招标评标软件)
            {
                return "当前项目不是从黑龙江水利工程类招投标清单文件创建的，无法导出对应的电子投标文件！";
            }
            // Loads the tender XML here. The first use of dic_qdbtxm below therefore builds the
            // map from this document.
            ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.doc.LoadXml(ProjectXml.Xml);
            var listsource = ProjectInvTreeFactor.Source.ToList();
            // Collects tender bill codes that no project item matches. Items with an empty
            // ItemCode never match. Items under the 建筑工程 group whose codes are not in the
            // tender file are collected as well.
            var noDuplicates = dic_qdbtxm.ToList().Where(m => listsource.FirstOrDefault(mm => (!string.IsNullOrEmpty(mm.Value.ItemCode))&& mm.Value.ItemCode == m.Key) == null).Select(m => m.Key);
            // Null when the project has no 建筑工程 group, in which case no extra codes are collected.
            var qdgroup = ProjectInvTreeFactor.Tree.FlattenNode().FirstOrDefault(m => m.Value.Value.GroupType == "建筑工程");
            var extraCodes = new List<string>();
            qdgroup?.TraverseForChild(node =>
            {
                // Nodes with a null ItemCode are collected as well.
                if (node.Value.Value.ItemCode == null || !dic_qdbtxm.ContainsKey(node.Value.Value.ItemCode))
                {
                    extraCodes.Add(node.Value.Value.ItemCode);
                }
            });
            // string.Join writes a null entry as an empty string. For example, a single extra null
            // code gives an empty s. That is why the condition also checks extraCodes.Count.
            var s = string.Join(",", noDuplicates.Concat(extraCodes).ToArray());
            if (!string.IsNullOrEmpty(s) || extraCodes.Count > 0)
            {
                return s + "清单与导入的电子招标清单不一至,请不要对导入的清单进行增删改操作！";
            }
            return null;
        }
        /// 单位工程 - 工程项目总价
        private void _Gcxmzjb_工程项目总价(System.Xml.XmlNode parent)
        {
            // GetOrCreate followed by RemoveChilds means a node copied from the tender is emptied
            // before the project's rows are written.
            parent = EXNodeFactor.GetOrCreate(parent, "Gcxmzjb");
            EXNodeFactor.RemoveChilds(parent);//首先清空
            // For each cost group, its direct children become GcxmzjMx rows numbered Xh from 1
            // within that group. They all carry the group's Fyxlb code. Example: the second child
            // of a 建筑工程 group gets Xh 2 and Fyxlb "1.1=建筑工程".
            foreach (var group in ProjectInvTreeFactor.Tree.FlattenNode().Where(m => m.Value.Value.InvType == InvDetail.INVType.cost).ToList())
            {
                var gtype = GroupTypeToGcxmzjMxFyxlb(group.Value.Value.GroupType, group);
                var ind = 0;
                foreach (var pitem in group.Children)
                {
                    pitem.Value["Xh"] = ++ind;
                    pitem.Value["Fyxlb"] = gtype;
                    EXNodeFactor.MapNode(parent, "GcxmzjMx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["GcxmzjMx"], pitem.Value);
                }
            }
        }
        /// <summary>
        /// 单位工程 - 工程项目总价 - 费用项结构
        /// </summary>
        /// <returns></returns>
        private TreeNode<InvDetailExpand> 工程项目总价()
        {
            // Builds the fixed tree of Fyxlb categories with zero amounts. Its code strings are
            // the same ones that GroupTypeToGcxmzjMxFyxlb returns.
            var root = new TreeNode<InvDetailExpand>();
            var fbfx = root.AddChild(_Create("1", "分类分项工程", 0.0m, "1=分类分项工程"), null);
            fbfx.AddChild(_Create("1.1", "建筑工程", 0.0m, "1.1=建筑工程"), null);
            fbfx.AddChild(_Create("1.2", "安装工程工程", 0.0m, "1.2=安装工程工程"), null);
            fbfx.AddChild(_Create("1.3", "金属结构及安装工程", 0.0m, "1.21=金属结构及安装工程"), null);
            fbfx.AddChild(_Create("1.4", "设备及安装工程", 0.0m, "1.22=设备及安装工程"), null);
            var csxm = root.AddChild(_Create("2", "措施项目", 0.0m, "2=措施项目"), null);
            csxm.AddChild(_Create("2.1", "基数*费率", 0.0m, "2.1=基数*费率"), null);
            csxm.AddChild(_Create("2.2", "套定额", 0.0m, "2.2=套定额"), null);
            var qtxm = root.AddChild(_Create("3", "其他项目费", 0.0m, "3=其他项目费"), null);
            qtxm.AddChild(_Create("3.1", "其他", 0.0m, "3.1=其他"), null);
            qtxm.AddChild(_Create("3.2", "预留金", 0.0m, "3.2=预留金"), null);
            root.AddChild(_Create("4", "零星工作项目", 0.0m, "4=零星工作项目"), null);
            root.AddChild(_Create("5", "税金", 0.0m, "5=税金"), null);
            root.AddChild(_Create("6", "工程造价", 0.0m, "6=工程造价"), null);
            root.AddChild(_Create("7", "其他费用（在工程造价内）", 0.0m, "7=其他费用（在工程造价内）"), null);
            root.AddChild(_Create("8", "其他费用（不在工程造价内）", 0.0m, "8=其他费用（不在工程造价内）"), null);
            return root;
        }
        private InvDetailExpand _Create(string Xh, string Mc, decimal Je, string Fyxlb)
        {
            // Wraps a new, empty InvDetail so the category row can carry the Fyxlb export field.
            var item = new InvDetailExpand(new InvDetail());
            item.Value.ItemNumber = Xh;
            item.Value.Name = Mc;
            item.Value.Price = Je;
            item["Fyxlb"] = Fyxlb;
            return item;
        }
        /// <summary>
        /// 单位工程 - 工程项目总价 - 费用类别转换
        /// </summary>
        /// <param name="gtype"></param>
        /// <returns></returns>
        protected string GroupTypeToGcxmzjMxFyxlb(string gtype, TreeNode<InvDetailExpand> node)
        {
            // Maps a bill group type to its Fyxlb category string. 措施工程 is split on whether the
            // passed group node has foundations: with them it is "2.2=套定额", otherwise "2.1=基数*费率".
            // 独立费用 and any unknown type fall to "7=其他费用（在工程造价内）".
            switch (gtype)
            {
                case "建筑工程":
                    return "1.1=建筑工程";
                case "安装工程":
                    return "1.2=安装工程工程";
                case "安装工程_金属结构":
                    return "1.21=金属结构及安装工程";
                case "安装工程_机电设备":
                    return "1.22=设备及安装工程";
                case "措施工程":
                    if (node.Value.Value.HasFounds)
                    {
                        return "2.2=套定额";
                    }
                    return "2.1=基数*费率";
                case "其它工程":
                case "普通工程":
                    return "3.1=其他";
                case "临时工程":
                    return "4=零星工作项目";
                case "独立费用":
                default:
                    return "7=其他费用（在工程造价内）";
            }
        }
        /// <summary>
        /// 生成工程量清单
        /// </summary>
        /// <param name="parent"></param>
        private void _Qdxm_清单(System.Xml.XmlNode parent)
        {
            parent = EXNodeFactor.GetOrCreate(parent, "Qdxm");
            EXNodeFactor.RemoveChilds(parent);//首先清空
            // First throws if there is no 建筑工程 group. Each code under it is used as a dictionary
            // key below, so a code missing from the tender file throws KeyNotFoundException.
            // checkbefo reports such codes before export reaches this point.
            var pgroup = ProjectInvTreeFactor.Tree.FlattenNode().First(m => m.Value.Value.GroupType == "建筑工程");
            pgroup.Children.ForEach(top =>
            {
                string zycode = dic_qdbtxm[top.Value.Value.ItemCode].Attributes["Zylb"].Value;
                top.Value["Zylb"] = dic_qdbtxm[top.Value.Value.ItemCode].Attributes["Zylb"].Value;
                top.Value["Fbcch"] = dic_qdbtxm[top.Value.Value.ItemCode].Attributes["Fbcch"].Value;
                // Each element is stored in the tree node's Tag so that children can map under
                // node.Parent.Tag. Parents must therefore be visited before their children.
                top.Tag = EXNodeFactor.MapNode(parent, "QdBt", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["QdBt"], top.Value);
                top.TraverseForChild(node =>
                {
                    node.Value["Zylb"] = dic_qdbtxm[node.Value.Value.ItemCode].Attributes["Zylb"].Value;
                    // Branch nodes become nested QdBt titles. Leaf nodes become Qdmx items, which
                    // get a unit-price breakdown from CaView.
                    if (node.HasChildren)
                    {
                        node.Tag = EXNodeFactor.MapNode(node.Parent.Tag as System.Xml.XmlNode, "QdBt", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["QdBt"], node.Value);
                    }
                    else
                    {
                        XmlNode p_qdxm = EXNodeFactor.MapNode(node.Parent.Tag as System.Xml.XmlNode, "Qdmx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["Qdmx"], node.Value);
                        CaView(node, p_qdxm);
                    }
                });
            });
        }
        /// <summary>
        /// 生成单价组成
        /// </summary>
        /// <param name="node"></param>
        /// <param name="p_qdxm"></param>
        private void CaView(TreeNode<InvDetailExpand> node, XmlNode p_qdxm)
        {
            // Writes the quota breakdown of a bill item under its XML node. Items without
            // foundations get nothing.
            if (!node.Value.Value.HasFounds)
            {
                return;
            }
            var detail = node.Value.Value;
            // One QdxdezjMx row is written per item. Debm joins all foundation codes with commas,
            // for example "A1,A2", and the other attributes come from the item itself.
            var qdxdezj = EXNodeFactor.GetOrCreate(EXNodeFactor.GetOrCreate(p_qdxm, "Qdxdezj"), "QdxdezjMx")
                .AttributeValue("Debm", string.Join(",", node.Value.Value.InvFounds.Select(m => m.FoundationCode).ToArray()))
                .AttributeValue("Mc", detail.Name)
                .AttributeValue("Dw", node.Value.Funit)
                .AttributeValue("Sl", detail.Amount)
                .AttributeValue("Dj", detail.Price)
                .AttributeValue("Hj", detail.Total);

            // The CalculateView rows are split in two. Non-fee rows go to Qdxdercjhl as resource
            // content. Fee-formula rows go to ZhdjZc, each with a category code.
            var listcalfrm = (List<CalculateViewExpand>)node.Value["CalculateView"];
            var qdxdercjhl = EXNodeFactor.GetOrCreate(qdxdezj, "Qdxdercjhl");
            var zhdjZc = EXNodeFactor.GetOrCreate(qdxdezj, "ZhdjZc");
            foreach (var j in listcalfrm.Where(m => !m.Value.IsFeeFormula))
            {
                EXNodeFactor.MapNode(qdxdercjhl, "QdxdercjhlMx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["QdxdercjhlMx"], j);
            }

            foreach (var j in listcalfrm.Where(m => m.Value.IsFeeFormula))
            {
                // GenNewFormula is run on each fee row against the whole list before the row is
                // mapped.
                CalculateViewExpand.GenNewFormula(listcalfrm, j, default(CalculateViewExpand.NewFormulaField));

                j["Lb"] = _ZhdjZcMx_LB(j);
                EXNodeFactor.MapNode(zhdjZc, "ZhdjZcMx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["ZhdjZcMx"], j);
            }
        }
        /// <summary>
        /// ZhdjZcMx 导出计算过程
        /// </summary>
        /// <returns></returns>
        private string _ZhdjZcMx_LB(CalculateViewExpand cv)
        {

            // Chooses the text to classify. If FreeBase is a defined GljType other than 其它费用, the
            // enum description is used; otherwise the row's own Name is used. That text is then
            // mapped to a category code.
            var fleibie = (GljType)(int)cv.Value.FreeBase;
            var isdefinedGljType = Enum.IsDefined(typeof(GljType), (int)cv.Value.FreeBase);
            var n = !isdefinedGljType || (isdefinedGljType && fleibie == GljType.其它费用) ? cv.Value.Name : EnumUtil.GetEnumDescription(fleibie);
            // Example: a row whose FreeBase is not a defined GljType and whose Name is "利润"
            // returns "5". Any text not listed returns "11".
            switch (n)
            {
                case "直接费":
                    return "1";
                case "直接工程费":
                case "基本直接费":
                    return "2";
                case "人工费":
                case "人工":
                    return "2.1";
                case "材料费":
                case "材料":
                    return "2.2";
                case "机械使用费":
                case "机械":
                    return "2.3";
                case "其他直接费":
                case "措施费":
                    return "3";
                case "间接费":
                case "其它间接费":
                    return "4";
                case "企业利润":
                case "利润":
                    return "5";
                case "材料补差":
                case "价差":
                    return "6";
                case "税金":
                    return "7";
                case "建筑工程单价":
                case "合计":
                case "合价":
                    return "8";
                case "未计价装置性材料费":
                case "未计价装置性材料":
                    return "9";
                default:
                    return "11";  //默认出“其他” ;
            }

        }
        /// <summary>
        /// 生成措施项目 
        /// groub 为NodeFactor 为 “措施工程”的 投标报价子项
        /// </summary>
        /// <param name="parent"></param>
        private void _Csxm措施项目(System.Xml.XmlNode parent)
        {
            parent = EXNodeFactor.GetOrCreate(parent, "Csxm");
            EXNodeFactor.RemoveChilds(parent);//首先清空
            // Flattens the first 措施工程 group. The method returns when there is no such group or it
            // holds no values.
            var group = ProjectInvTreeFactor.Tree.FlattenNode().FirstOrDefault(m => m.Value.Value.GroupType == "措施工程")?.FlattenValue().ToList();

            if (group == null || group.Count == 0)
            {
                return;
            }

            // First cannot fail here, because the same group was found above.
            var pgroup = ProjectInvTreeFactor.Tree.FlattenNode().First(m => m.Value.Value.GroupType == "措施工程");

            pgroup.Children.ForEach(top =>
            {
                // Each top-level measure becomes a CsxmBt title. All of its descendants are mapped
                // directly under this element, whatever their depth.
                XmlNode p_bt = EXNodeFactor.MapNode(parent, "CsxmBt", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["CsxmBt"], top.Value);

                top.TraverseForChild(node =>
                {
                    if (node.HasChildren)
                    {
                        EXNodeFactor.MapNode(p_bt, "CsxmBt", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["CsxmBt"], node.Value);
                    }
                    else
                    {
                        // Xmlb is chosen from HasFounds. Leaves with foundations also get a CaView
                        // breakdown under their own CsxmMx element.
                        node.Value["Xmlb"] = node.Value.Value.HasFounds ? "1=套定额" : "0=基数*费率";
                        node.Tag = EXNodeFactor.MapNode(p_bt, "CsxmMx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["CsxmMx"], node.Value);
                        if (node.Value.Value.HasFounds)
                        {
                            CaView(node, node.Tag as System.Xml.XmlNode);
                        }
                    }
                });
            });
        }

        private void _Qtxm(System.Xml.XmlNode parent)
        {
            parent = EXNodeFactor.GetOrCreate(parent, "Qtxm");
            EXNodeFactor.RemoveChilds(parent);//首先清空
            // The group is found by the name of the enum value 其它工程. Without that group, Qtxm is
            // left empty.
            var group = ProjectInvTreeFactor.Tree.FlattenNode().FirstOrDefault(m => m.Value.Value.GroupType == MetadataManager.InvGroupType.其它工程.ToString());
            if (group == null)
            {
                return;
            }
            group.TraverseForChild(node =>
            {
                node.Value["Xmlb"] = "0=其他";
                // Every node under the group is written flat under Qtxm. Its level is given in Cch
                // as Live minus 2; for example, Live 3 gives Cch 1.
                node.Value["Cch"] = node.Live - 2;
                EXNodeFactor.MapNode(parent, "QtxmMx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["QtxmMx"], node.Value);
            });
        }

        private void _Lxgz(System.Xml.XmlNode parent)
        {
            parent = EXNodeFactor.GetOrCreate(parent, "Lxgz");
            EXNodeFactor.RemoveChilds(parent);//首先清空

            // Each day-work group becomes a LxgzBt row. The day-work rows with the same GljType
            // are written under it as LxgzMx.
            var plist = ProjectExpandDatas.RcjDayWorkGroups.ToList();
            var childlist = ProjectExpandDatas.RcjDayWorks.ToList();

            // Maps 人工, 材料 and 机械 to "1", "2" and "3". Any other type gives null.
            Func<RcjDayWorkExpand, string> convert = item =>
            {
                switch (item.Value.GljType)
                {
                    case GljType.人工:
                        return "1";
                    case GljType.材料:
                        return "2";
                    case GljType.机械:
                        return "3";
                }
                return null;
            };

            for (int i = 0; i < plist.Count(); i++)
            {
                //第一级
                RcjDayWorkExpand pitem = plist[i];
                // Group numbers come from IntToChinese.GetchineseString applied to the 1-based
                // position.
                pitem["Xh"] = ZALRIZA.AppBase.Common.IntToChinese.GetchineseString(i + 1);
                pitem["Lb"] = convert(pitem);
                XmlNode parent_group = EXNodeFactor.MapNode(parent, "LxgzBt", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["LxgzBt"], pitem);

                var item_childs = childlist
                    .Where(m => m.Value.GljType == pitem.Value.GljType).ToList();
                item_childs.ForEach(citem =>
                {
                    // Child rows are numbered from 1 by their position in the filtered list.
                    citem["Xh"] = item_childs.IndexOf(citem) + 1;
                    EXNodeFactor.MapNode(parent_group, "LxgzMx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["LxgzMx"], citem);
                });
            }
        }
        private void _ZTbgyjx(System.Xml.XmlNode parent)
        {
            parent = EXNodeFactor.GetOrCreate(parent, "ZTbgyjx");
            EXNodeFactor.RemoveChilds(parent);//首先清空
            // Writes the used machines first, then any unused machines flagged MasterGive.
            // Filtering by ID keeps each machine from being written twice.
            var rcm = ProjectExpandDatas.UsedRcjRcjMachines;
            var use_ids = rcm.Select(m => m.Value.ID).ToArray();
            var plist = rcm.Concat(ProjectExpandDatas.RcjMachines.Where(m => !use_ids.Contains(m.Value.ID) && m.Value.MasterGive)).ToList();
            var ind = 0;
            foreach (RcjMachineExpand pitem in plist)
            {
                pitem["Xh"] = ++ind;
                pitem["Lx"] = "1=投标";
                pitem["Sl"] = 1;
                // Each cost column sums SubPrice over the machine's detail rows. Labour is matched
                // by DataType. The fuel, power, wind and water columns match material rows by
                // exact name. The depreciation, repair, installation and other columns match any
                // row whose name contains the key text.
                pitem["Rgf"] = pitem.Value.ProjMachineDetail.Where(m => m.DataType == MMMSA.Manual).Sum(m => m.SubPrice);
                pitem["Cyf"] = pitem.Value.ProjMachineDetail.Where(m => m.DataType == MMMSA.Material && m.Name == "柴油").Sum(m => m.SubPrice);
                pitem["Qyf"] = pitem.Value.ProjMachineDetail.Where(m => m.DataType == MMMSA.Material && m.Name == "汽油").Sum(m => m.SubPrice);
                pitem["Df"] = pitem.Value.ProjMachineDetail.Where(m => m.DataType == MMMSA.Material && m.Name == "电").Sum(m => m.SubPrice);
                pitem["Ff"] = pitem.Value.ProjMachineDetail.Where(m => m.DataType == MMMSA.Material && m.Name == "风").Sum(m => m.SubPrice);
                pitem["Sf"] = pitem.Value.ProjMachineDetail.Where(m => m.DataType == MMMSA.Material && m.Name == "水").Sum(m => m.SubPrice);
                pitem["Zjf"] = pitem.Value.ProjMachineDetail.Where(m => m.Name.Contains("折旧")).Sum(m => m.SubPrice);
                pitem["Wxf"] = pitem.Value.ProjMachineDetail.Where(m => m.Name.Contains("修")).Sum(m => m.SubPrice);
                pitem["Acf"] = pitem.Value.ProjMachineDetail.Where(m => m.Name.Contains("安")).Sum(m => m.SubPrice);
                pitem["Qtf"] = pitem.Value.ProjMachineDetail.Where(m => m.Name.Contains("其他")).Sum(m => m.SubPrice);
                EXNodeFactor.MapNode(parent, "ZTbgyjxMx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["ZTbgyjxMx"], pitem);
            }
        }
        /// <summary>
        /// 工程费率表
        /// </summary>
        /// <param name="parent"></param>
        private void _GcflbMx_工程费率表(System.Xml.XmlNode parent)
        {
            parent = EXNodeFactor.GetOrCreate(parent, "Gcflb");
            EXNodeFactor.RemoveChilds(parent);//首先清空
            var list_data = ProjectExpandDatas.Fees.ToList();

            // Lb is "1" only for 安装工程; every other fee type, 建筑工程 included, gets "0".
            Func<FeeExpand, string> convert = item =>
            {
                switch (item.Value.Type)
                {
                    case "建筑工程":
                        return "0";
                    case "安装工程":
                        return "1";
                    default:
                        return "0";
                }
            };
            for (int i = 0; i < list_data.Count(); i++)
            {
                var pitem = list_data[i];
                pitem["Lb"] = convert(pitem);
                var node = EXNodeFactor.MapNode(parent, "GcflbMx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["GcflbMx"], pitem);
            }
        }
        /// <summary>
        /// 招标供应材料
        /// </summary>
        /// <param name="parent"></param>
        private void _ZbgyclMx(System.Xml.XmlNode parent)
        {
            parent = EXNodeFactor.GetOrCreate(parent, "Zbgycl");
            EXNodeFactor.RemoveChilds(parent);//首先清空

            //报价清单中材料费
            string[] materialCodes = new RcjAmountDataAllUsed().Source.Where(m => m.MMMSA == MMMSA.Material).Select(m => m.Code).ToArray();


            var plist = ProjectExpandDatas.RcjMaterials
                .Where(m => materialCodes.Contains(m.Value.ID))
                .ToList();
            var ind = 0;
            foreach (RcjMaterialExpand pitem in plist)
            {
                pitem["Xh"] = ++ind;
                EXNodeFactor.MapNode(parent, "ZbgyclMx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["ZbgyclMx"], pitem);
            }
        }


        /// <summary>
        /// 投标甲供材料价格
        /// </summary>
        /// <param name="parent"></param>
        private void _TbjcdjMx(System.Xml.XmlNode parent)
        {
            parent = EXNodeFactor.GetOrCreate(parent, "Tbjcdj");
            EXNodeFactor.RemoveChilds(parent);//首先清空

            // Keeps one material per name among 电, 风 and 水: the one with the highest price.
            // Example: two 电 rows priced 0.8 and 1.0 leave only the 1.0 row. Xh follows the order
            // of the groups.
            string[] dfs = { "电", "风", "水" };
            var plist = ProjectExpandDatas.RcjMaterials
                .Where(m => dfs.Contains(m.Value.Name))
                .GroupBy(m => m.Value.Name)
                .Select(m => m.OrderByDescending(mm => mm.Value.Price).First());
            var ind = 0;
            foreach (RcjMaterialExpand pitem in plist)
            {
                pitem["Xh"] = ++ind;
                EXNodeFactor.MapNode(parent, "TbjcdjMx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["TbjcdjMx"], pitem);
            }
        }


        /// <summary>
        /// 投标混凝土材料
        /// </summary>
        /// <param name="parent"></param>
        private void _Tbhntcl(System.Xml.XmlNode parent)
        {
            parent = EXNodeFactor.GetOrCreate(parent, "Tbhntcl");
            EXNodeFactor.RemoveChilds(parent);//首先清空

            var plist = ProjectExpandDatas.UsedProjAssorts.ToList();
            var ind = 0;
            foreach (ProjAssortExpand pitem in plist)
            {
                pitem["Xh"] = ++ind;
                // Quantities are split from the mix details. Water needs an exact "水" name, so 水泥
                // rows are not counted as water. Cement and sand match by substring. Qtsl sums
                // every row that matched none of the three.
                pitem["Shsl"] = pitem.Value.ProjAssortDetail.Where(m => m.Name == "水").Sum(m => m.SubAmount);
                pitem["Snsl"] = pitem.Value.ProjAssortDetail.Where(m => m.Name.Contains("水泥")).Sum(m => m.SubAmount);
                pitem["Scsl"] = pitem.Value.ProjAssortDetail.Where(m => m.Name.Contains("砂")).Sum(m => m.SubAmount);
                pitem["Qtsl"] = pitem.Value.ProjAssortDetail.Where(m => m.Name != "水" && !m.Name.Contains("水泥") && !m.Name.Contains("砂")).Sum(m => m.SubAmount);
                EXNodeFactor.MapNode(parent, "TbhntclMx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["TbhntclMx"], pitem);
            }
        }
        /// <summary>
        /// 单位工程 - 人材机汇总 
        /// </summary>
        /// <param name="parent"></param>
        private void _Rcjhz(System.Xml.XmlNode parent)
        {
            parent = EXNodeFactor.GetOrCreate(parent, "Rcjhz");
            EXNodeFactor.RemoveChilds(parent);//首先清空
            // Writes one RcjhzMx per item that CreateResource prepared.
            foreach (var item in _dataResource)
            {
                XmlNode cNode = EXNodeFactor.MapNode(parent, "RcjhzMx", ZALRIZA.AppBase.Component.EdiAdper.ThirdItemBase.Adper.Config["RcjhzMx"], item);
                // For a code that GetRowMMMSA reports as 未计材料, a PbZc list is added with one
                // PbZcMx row per detail of the matching ProjAssort. First throws if no ProjAssort
                // has that ID.
                if (item.Value.Code.GetRowMMMSA() == MMMSA.未计材料)//未计价材料
                {
                    var zc = EXNodeFactor.GetOrCreate(cNode, "PbZc");
                    var czh = ProjectExpandDatas.ProjAssorts.First(m => m.Value.ID == item.Value.Code);
                    foreach (ProjAssortDetail ia in czh.Value.ProjAssortDetail)
                    {
                        XmlNode x = EXNodeFactor.Create(zc, "PbZcMx");
                        AdperXmlEpxress.AttributeValue(x, "RcjId", ia.DetailCode).AttributeValue("Sl", ia.SubAmount);
                    }
                }
            }
        }
        #endregion
    }
}
