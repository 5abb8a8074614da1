using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace ZALRIZA.AppBase.Common.Core.Config
{
    public class MetadataManager
    {
        #region 新添加于20201023
        /// <summary>
        /// Members carry no explicit values, so they number 0 through 10 in declaration order. This
        /// enum and InvGroupType give different numbers to names they share: 措施工程 is 2 here and 5
        /// in InvGroupType.
        /// </summary>
        public enum ProjInventoryType
        {
            建筑工程,
            安装工程,
            措施工程,
            其它工程,
            金结结构,
            临时工程,
            独立费,
            基本预备费,
            价差预备费,
            其它,
            一
        }
        /// <summary>
        /// Each Description repeats its member name. Values 0 to 8 match, in order, the entries of
        /// InvGroup_Types, so for those nine the list index equals the enum value.
        /// </summary>
        public enum InvGroupType
        {
            [Description("建筑工程")]
            建筑工程 = 0,
            [Description("安装工程")]
            安装工程 = 1,
            [Description("安装工程_机电设备")]
            安装工程_机电设备 = 2,
            [Description("安装工程_金属结构")]
            安装工程_金属结构 = 3,
            [Description("普通工程")]
            普通工程 = 4,
            [Description("措施工程")]
            措施工程 = 5,
            [Description("其它工程")]
            其它工程 = 6,
            [Description("临时工程")]
            临时工程 = 7,
            [Description("独立费")]
            独立费 = 8,
            [Description("基本预备费")]
            基本预备费 = 9,
            [Description("价差预备费")]
            价差预备费 = 10,
            [Description("静态总投资")]
            静态总投资 = 11,
            [Description("总静态总投资")]
            总静态总投资 = 12,
            [Description("建设期融资利")]
            建设期融资利 = 13,
            [Description("小计")]
            小计 = 14,
            [Description("总投资")]
            总投资 = 15,
            [Description("总总投资")]
            总总投资 = 16,
            [Description("环保")]
            环保 = 17,
            [Description("水保")]
            水保 = 18,
            [Description("其它")]
            其它 = 19
        }
        #endregion



        /// <summary>
        /// One altitude band, whose limits are MinA and MaxA; the bands themselves are built in the
        /// constructor.
        /// </summary>
        public class Altitude
        {
            /// <summary>
            /// 最大海平面高度
            /// </summary>
            public int MaxA { get; set; }
            /// <summary>
            /// 最小海平面高度
            /// </summary>
            public int MinA { get; set; }
            /// <summary>
            ///  人工费系数
            /// </summary>
            public decimal RG { get; set; }
            /// <summary>
            /// 机械费系数
            /// </summary>
            public decimal MC { get; set; }
        }
        /// <summary>
        /// Static, so every instance shares it; each construction increments it and writes the new
        /// count to the console.
        /// </summary>
        public static int I;

        // 材料单位
        public const string strmaterial_unit = "1000m³|100m³|10m³|m³|1000m²|100m²|10m²|m²|1000cm³|1000m|100m|100个|100块|100株|10m|10个|10块|10套|1km|1座|cm³|dm³|g|kg|kg/根|km|kW.h|l|lg|m|m．d|ml|mm|mm/kg|t|t．d|把|百个|百根|百只|包|本|处|床|袋|度|对|吨|发|付|副|个|根|管|盒|基|架|间隔|件|节|卷|棵|棵(Kg)|颗|克|块|立米|米|盘|匹|片|榀|瓶|千件|千块|圈|三项10m|扇|双10m|台|台班|樘|套|条|条．km|筒|延米|页|盏|张|支|只|轴|株|组|座";
        // 材料类型
        public const string strMaterial_Type = "料石|块石|片石|碎石|水泥|沙子|机砖|汽油|柴油|钢筋|电|风|水|卵石|粗砂|中砂|细砂|特细砂|钢材|模板|木材|炸药|沥青|粉煤灰|商混|条石|白灰|";

        // 机械类型
        public List<IntKeyValue> Machine_Type { get; set; }

        // 项目性质
        public List<IntKeyValue> ProjectX { get; set; }

        // 人材基本单价计费基数 
        public List<StringKeyValue> RcjBasePrice_JiShu { get; set; }
        // 海拔系数
        public List<Altitude> Altitudes { get; set; }

        /// <summary>
        /// 金额单位
        /// </summary>
        public List<string> RMBUnits { get; private set; } = new List<string>() { "元", "万元" };


        // 人工单位
        public List<string> Manaul_Unit { get; set; } = new List<string>() { "工日", "工时", "元", "%" };
        // 人工等级
        public List<string> Manual_Grade { get; set; } = new List<string>() { "工长", "高级工", "中级工", "初级工" };


        // 材料单位
        public List<string> Material_Unit
        {
            get;
            set;
        }
        // 材料类型
        public List<string> Material_Type
        {
            get;
            set;
        }
        // 人材基本单价单位
        public List<string> RcjBasePrice_Unit { get; set; } =
            new List<string>() { "元", "%" };

        // 材料运输类型
        public IQueryable GljTypeToMaterSource
        {
            // Enum.GetNames lists the GljType members, and each member's MemberInfo supplies two
            // things. The property called Name receives the member's numeric value, not its text.
            // Description receives the DescriptionAttribute text, or the member name when the
            // attribute is absent. The result is an in-memory sequence of anonymous objects
            // wrapped with AsQueryable.
            get
            {
                return Enum.GetNames(typeof(GljType))
                    .Select(x => typeof(GljType).GetMember(x).First())
                    .Select(x =>
                        new
                        {
                            Name = (int)Enum.Parse(typeof(GljType), x.Name),
                            Description = x.GetCustomAttribute<DescriptionAttribute>()?.Description ?? x.Name
                        }).AsQueryable();
            }
        }

        #region

        /// <summary>
        /// 费用代码子项的单位
        /// 其他工程费为%
        /// </summary>
        public List<string> FeeItem_Unit { get; set; }
            = new List<string>() { "元", "%" };
        /// <summary>
        /// 费用类型
        /// </summary>
        public List<string> Fee_Type { get; set; }= new List<string>() { "建筑工程", "安装工程", "-" };
        /// <summary>
        /// 费用代码子项的打印属性
        /// </summary>
        public List<string> FeeItem_Print { get; set; }
            = new List<string>() { "打印", "不打印", "为0不打印" };

        /// <summary>
        /// 清单明细的打印属性
        /// </summary>
        public List<string> InvDetail_Print { get; set; }
            = new List<string>() { "打印", "不打印" };

        // 材料运输方式
        public List<string> MasterMaterialYSFS { get; set; }

        /// <summary>
        /// 机械单位
        /// </summary>
        public List<string> Mahcine_Unit { get; set; } = new List<string>() { "台时", "台班", "元", "%" };

        /// <summary>
        /// 工程项目类型
        /// </summary>
        public List<string> InvGroup_Types { get; set; } = new List<string>() { "建筑工程", "安装工程", "安装工程_机电设备", "安装工程_金属结构", "普通工程", "措施工程", "其它工程", "临时工程", "独立费" };

        /// <summary>
        /// 建安
        /// </summary>
        public List<string> InvGroup_JAFenLie { get; set; } = new List<string>() { "建筑", "安装" };

        /// <summary>
        /// 工程，移民
        /// </summary>
        public List<string> InvGroup_GongChengYiMin { get; set; } = new List<string>() { "工程部分", "移民部分", "总投资" };

        #endregion

        public MetadataManager()
        {
            // Counts this construction in the shared static field and logs the running total.
            I++;
            System.Console.WriteLine("new MetadataManager" + I.ToString());
            Material_Unit = new List<string>();
            Material_Type = new List<string>();
            // Each pipe-separated segment becomes one list entry in source order. strMaterial_Type
            // ends with '|', so Split yields a final empty string and Material_Type ends with an
            // empty entry.
            strmaterial_unit.Split('|')
                .ToList()
                .ForEach(m => Material_Unit.Add(m));
            strMaterial_Type.Split('|')
                .ToList()
                .ForEach(m => Material_Type.Add(m));

            // Keys run from 0 to 3 in listing order.
            Machine_Type = new List<IntKeyValue>()
            {
                new IntKeyValue(){ Key = 0,Value="累加单价"},
                new IntKeyValue(){ Key = 1,Value="一类费用"},
                new IntKeyValue(){ Key = 2,Value="二类费用"},
                new IntKeyValue(){ Key = 3,Value="三类费用"},
            };
            // The bands are contiguous from 0 to 5000, with 500-wide steps above 2000.
            // Neighbouring bands share an endpoint: 2000 is both the first band's MaxA and the
            // second's MinA. Which band owns a boundary value therefore depends on how a caller
            // compares. From the 2000–2500 band on, RG rises by 0.05 and MC by 0.10 per band,
            // reaching 1.35 and 1.75 for 4500–5000. The 0–2000 band has both at 1, and no band
            // covers values outside 0–5000.
            Altitudes = new List<Altitude>()
            {
                new Altitude()
                {
                    MinA=0,
                    MaxA=2000,
                    RG=1,
                    MC=1
                },
                new Altitude()
                {
                    MinA=2000,
                    MaxA=2500,
                    RG=1.10m,
                    MC=1.25m
                },
                new Altitude()
                {
                    MinA=2500,
                    MaxA=3000,
                    RG=1.15m,
                    MC=1.35m
                },
                new Altitude()
                {
                    MinA=3000,
                    MaxA=3500,
                    RG=1.20m,
                    MC=1.45m
                },
                new Altitude()
                {
                    MinA=3500,
                    MaxA=4000,
                    RG=1.25m,
                    MC=1.55m
                },
                new Altitude()
                {
                    MinA=4000,
                    MaxA=4500,
                    RG=1.30m,
                    MC=1.65m
                },
                new Altitude()
                {
                    MinA=4500,
                    MaxA=5000,
                    RG=1.35m,
                    MC=1.75m
                }
            };
            // Keys start at 1 here, unlike Machine_Type, whose keys start at 0.
            ProjectX = new List<IntKeyValue>()
            {
                new IntKeyValue(){ Key = 1,Value="概预算"},
                new IntKeyValue(){ Key = 2,Value="招标、投标、变更、结算"}
            };
            MasterMaterialYSFS = new List<string>()
            {
                    "汽车运输",
                    "火车运输",
                    "轮船运输",
                    "马车运输",
                    "人力运输",
                     "过路费",
                    "二次搬运",
                    "装卸费",
            };
            // Keys for combined bases are written as sums of the single keys 1, 2 and 4, matching
            // the bracketed terms in Value. Key "0" pairs with the directly entered value.
            RcjBasePrice_JiShu = new List<StringKeyValue>()
            {
                new StringKeyValue(){ Key = "1",Value="[人工]"},
                new StringKeyValue(){ Key = "2",Value="[材料]"},
                new StringKeyValue(){ Key = "4",Value="[机械]"},
                new StringKeyValue(){ Key = "1+4",Value="[人工]+[机械]"},
                new StringKeyValue(){ Key = "2+4",Value="[材料]+[机械]"},
                new StringKeyValue(){ Key = "1+2",Value="[人工]+[材料]"},
                new StringKeyValue(){ Key = "1+2+4",Value="[人工]+[材料]+[机械]"},
                new StringKeyValue(){ Key = "0",Value="[输入值]"},
            };
        }
    }
}
