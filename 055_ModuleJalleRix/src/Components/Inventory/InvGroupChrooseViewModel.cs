/*
 * Backs the group chooser used when importing, holding the selected values, option lists and
 * visibility flags for the view. The ImportType setter drives everything else: it clears the group
 * values, rebuilds InvGroupItems from the DbCache and switches visibility and input rules between
 * the two modes. Chrose turns the final state into an InvDetail. A typed-in name yields a new 分部分项
 * row, while a selected name is looked up in the cache.
 */
using System.Collections.Generic;
using System.Linq;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// 导入清单或工料分包价目表时，分组选择器
    /// </summary>
    public class InvGroupChrooseViewModel:Prism.Mvvm.BindableBase
    {
        /// <summary>
        /// The defaults of _SelectInvGclx and _SelectInvJAType match the first entry of these
        /// lists.
        /// </summary>
        public IEnumerable<object> InvGclxItems { get; set; } = new string[] { "建筑工程","安装工程","措施工程","普通工程","其它工程" };
        public IEnumerable<object> InvJATypeItems { get; set; } = new string[] { "建筑", "安装" };
        ZALRIZA.AppBase.Common.Cache.DbCache dbCache;
        string _SelectInvJAType = "建筑";
        string _SelectInvGclx = "建筑工程";
        IEnumerable<string> _InvGroupItems;
        string _InvGroupSelectValue;
        string _InvGroupEditValue;
        /// <summary>
        /// Copied into ItemNumber of the new group that Chrose builds.
        /// </summary>
        string _ItemNumber = "1";
        bool _CanInputInvGroup;
        string _CanInputTootip;
        MergType _HowToMerg;
        EnumImportType _ImportType;
        /// <summary>
        /// All visibilities start collapsed until ImportType or a caller sets them.
        /// </summary>
        System.Windows.Visibility _ShowInvJAType = System.Windows.Visibility.Collapsed
    , _ShowInvGclx = System.Windows.Visibility.Collapsed
    , _ShowInvGroup = System.Windows.Visibility.Collapsed, _HowToMergVisible = System.Windows.Visibility.Collapsed,_ItemNumberVisible= System.Windows.Visibility.Collapsed,_ImportTypeVisible= System.Windows.Visibility.Collapsed;
        public InvGroupChrooseViewModel(ZALRIZA.AppBase.Common.Cache.DbCache dbCache)
        {
            this.dbCache = dbCache;
            // The master item's name comes first, followed by the names of all 分部分项 items. With
            // groups "A" and "B", the list is [master name, "A", "B"].
            InvGroupItems = new string[] { dbCache.Item<ZALRIZA.AppBase.Model.WandH.InvDetail>(ZALRIZA.AppBase.DbCore.DbProject.MasterID).Name }.Concat(
                 dbCache.Items<ZALRIZA.AppBase.Model.WandH.InvDetail>(m => m.InvType == ZALRIZA.AppBase.Model.WandH.InvDetail.INVType.分部分项).Select(m => m.Name));
        }

        public IEnumerable<string> InvGroupItems { get { return _InvGroupItems; } set { SetProperty(ref _InvGroupItems, value); } }

        public IQueryable MergTypes => AlriVik.Infrastucture.Common.EnumUtil.EnumToEnumCodeName(typeof(MergType));

        public string SelectInvJAType { get { return _SelectInvJAType; } set { SetProperty(ref _SelectInvJAType, value); } }
        public string SelectInvGclx { get { return _SelectInvGclx; } set { SetProperty(ref _SelectInvGclx, value); } }
        public string InvGroupSelectValue { get { return _InvGroupSelectValue; } set { SetProperty(ref _InvGroupSelectValue, value); } }
        public string InvGroupEditValue { get { return _InvGroupEditValue; } set { SetProperty(ref _InvGroupEditValue, value); } }
        public string ItemNumber { get { return _ItemNumber; } set { SetProperty(ref _ItemNumber, value); } }
        /// <summary>
        /// Setting the flag also overwrites CanInputTootip, so a caller that wants another tooltip
        /// must set it afterwards.
        /// </summary>
        public bool CanInputInvGroup { get { return _CanInputInvGroup; } set { SetProperty(ref _CanInputInvGroup, value); CanInputTootip = (value ? "请选择或输入分组" : "请选择分组"); } }

        public string CanInputTootip { get { return _CanInputTootip; } set { SetProperty(ref _CanInputTootip, value); } }

        public ZALRIZA.AppBase.Model.WandH.InvDetail Chrose()
        {
            // Taken only when a name was typed and nothing was selected.
            if (this.IsInputInvGroup)
            {
                return new ZALRIZA.AppBase.Model.WandH.InvDetail()
                {
                    Name = InvGroupEditValue,
                    JianAnFeiLei = SelectInvJAType,
                    GroupType = SelectInvGclx,
                    InvType = ZALRIZA.AppBase.Model.WandH.InvDetail.INVType.分部分项,
                    ItemNumber = this.ItemNumber,
                    ID = ZALRIZA.AppBase.GenerateCode.GuidMumber
                };
            }
            else
            { 
                // The selected name must match a 分部分项 or Group item. With duplicate names the
                // first match wins. With no match, for example when both values are empty, First
                // throws InvalidOperationException.
                return dbCache.Items < ZALRIZA.AppBase.Model.WandH.InvDetail>(m => (m.InvType == ZALRIZA.AppBase.Model.WandH.InvDetail.INVType.分部分项 || m.InvType== ZALRIZA.AppBase.Model.WandH.InvDetail.INVType.Group) && m.Name == this.InvGroupSelectValue).First();
            }
        }
        public bool HasSelectInvJAType => !string.IsNullOrEmpty(this.SelectInvJAType);
        public bool HasSelectInvGclx => !string.IsNullOrEmpty(this.SelectInvGclx);
        public bool HasGroup => !string.IsNullOrEmpty(this.InvGroupSelectValue) || !string.IsNullOrEmpty(this.InvGroupEditValue);

        /// <summary>
        /// Selecting "A" and typing "B" gives false, because the selection wins and Chrose looks up
        /// "A".
        /// </summary>
        public bool IsInputInvGroup =>  this.HasGroup && string.IsNullOrEmpty(this.InvGroupSelectValue);
        public bool HasItemNumber => !string.IsNullOrEmpty(this.ItemNumber);

        public System.Windows.Visibility InvJATypeVisible { get { return _ShowInvJAType; } set { SetProperty(ref _ShowInvJAType, value); } }
        public System.Windows.Visibility InvGclxVisible { get { return _ShowInvGclx; } set { SetProperty(ref _ShowInvGclx, value); } }
        public System.Windows.Visibility InvGroupVisible { get { return _ShowInvGroup; } set { SetProperty(ref _ShowInvGroup, value); } }
        public System.Windows.Visibility HowToMergVisible { get { return _HowToMergVisible; } set { SetProperty(ref _HowToMergVisible, value); } }
        public System.Windows.Visibility ItemNumberVisible { get { return _ItemNumberVisible; } set { SetProperty(ref _ItemNumberVisible, value); } }



        public MergType HowToMerg { get { return _HowToMerg; } set { SetProperty(ref _HowToMerg, value); } }
        public IQueryable ImportTypes => AlriVik.Infrastucture.Common.EnumUtil.EnumToEnumCodeName(typeof(EnumImportType));
        public EnumImportType ImportType {
            get { return _ImportType; }
            set {
                SetProperty(ref _ImportType, value);
                // Switching mode clears both values, so a stale group from the other mode cannot
                // reach Chrose.
                InvGroupEditValue = InvGroupSelectValue = null;
                // Inv mode uses the same list as the constructor, shows four inputs and allows
                // free input. HowToMergVisible and ImportTypeVisible are left unchanged.
                if (value== EnumImportType.Inv)
                {
                    InvGroupItems = new string[] { dbCache.Item<ZALRIZA.AppBase.Model.WandH.InvDetail>(ZALRIZA.AppBase.DbCore.DbProject.MasterID).Name }.Concat(
                        dbCache.Items<ZALRIZA.AppBase.Model.WandH.InvDetail>(m => m.InvType == ZALRIZA.AppBase.Model.WandH.InvDetail.INVType.分部分项).Select(m => m.Name));

                    InvJATypeVisible = InvGclxVisible = InvGroupVisible = ItemNumberVisible =System.Windows.Visibility.Visible;
                    CanInputInvGroup = true;
                }
                else
                {
                    // Child mode offers only the master item, so the whole project is the only
                    // choice. InvGroupVisible keeps its previous value.
                    InvGroupItems = new string[] { dbCache.Item<ZALRIZA.AppBase.Model.WandH.InvDetail>(ZALRIZA.AppBase.DbCore.DbProject.MasterID).Name };
                    ItemNumberVisible =InvJATypeVisible = InvGclxVisible=System.Windows.Visibility.Collapsed;
                    CanInputInvGroup = false;
                    // Set after CanInputInvGroup, whose setter would otherwise replace this text.
                    CanInputTootip = "请选择整个工程";
                    // Preselecting the master name keeps HasGroup true and IsInputInvGroup false,
                    // so Chrose resolves it from the cache.
                    this.InvGroupSelectValue = InvGroupItems.FirstOrDefault();
                }

            }
        }

        public System.Windows.Visibility ImportTypeVisible { get { return _ImportTypeVisible; } set { SetProperty(ref _ImportTypeVisible,value); } }

        public enum EnumImportType
        {
            [System.ComponentModel.Description("导入清单")]
            Inv = 0,
            [System.ComponentModel.Description("导入工程项目汇总/总价")]
            Child = 1
        }

        public enum MergType
        {
            [System.ComponentModel.Description("直接合并")]
            Default = 0,
            [System.ComponentModel.Description("合并为子级")]
            Child = 1,
            /// <summary>
            /// Unlike Default and Child, this member carries no Description attribute.
            /// </summary>
            全部子项 = 2
        }
    }

}
