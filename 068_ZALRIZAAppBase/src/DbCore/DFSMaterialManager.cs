/*
 * Keeps the electricity, wind and water material prices in the project cache in step with the
 * station prices. Each price property sums the Price of every DfsStation of one MMMSA type, and
 * each material property returns the first RcjMaterial with the matching name, so both read the
 * shared DbCache on each access. IsUserInputPrice compares the two after unit conversion, and
 * DfsUnionMaterial pushes a given price onto every matching material and recalculates it.
 */
namespace ZALRIZA.AppBase.DbCore
{
    using System;
    using System.Linq;
    using ZALRIZA.AppBase.Common;
    using ZALRIZA.AppBase.Common.Cache;
    using ZALRIZA.AppBase.Model.WandH;
    using AlriVik.Infrastucture.Common;

    /// <summary>
    /// 电风水 对应材料价格 操作同步类，材料属于单一价，使用价格应用于计算环节
    /// </summary>
    public class DFSMaterialManager
    {
        private DbProject dbProject;

        private DbCache Cache
        {
            get { return dbProject.dbCache; }
        }

        public RcjMaterial ElectricRcj
        {
            get
            {
                // First throws when no material has this name, so the project cache must already
                // hold such a material before these properties are read.
                return Cache.Items<RcjMaterial>(m => m.Name == "电").First();
            }
        }
        public RcjMaterial WindRcj
        {
            get
            {
                return Cache.Items<RcjMaterial>(m => m.Name == "风").First();
            }
        }
        public RcjMaterial WaterRcj
        {
            get
            {
                return Cache.Items<RcjMaterial>(m => m.Name == "水").First();
            }
        }

        public decimal ElectricPrice
        {
            get
            {
                // An empty station set sums to zero, so the price is 0 rather than an error.
                return Cache.Items<DfsStation>(m => m.Type == MMMSA.Electric).Sum(m => m.Price);
            }
        }
        public decimal WindPrice
        {
            get
            {
                return Cache.Items<DfsStation>(m => m.Type == MMMSA.Wind).Sum(m => m.Price);
            }
        }
        public decimal WaterPrice
        {
            get
            {
                return Cache.Items<DfsStation>(m => m.Type == MMMSA.Water).Sum(m => m.Price);
            }
        }

        public DFSMaterialManager(DbProject dbProject)
        {
            this.dbProject = dbProject;
            this.IniData();
            
        }

        public void IniData()
        {
        }

        /// <summary>
        /// If the summed station price, converted into the material's unit, equals the material
        /// Price, the result is false; any other material price gives true. Types other than the
        /// three listed return false without touching the cache.
        /// </summary>
        public bool IsUserInputPrice(MMMSA mMSA)
        {
            switch (mMSA)
            {
                case MMMSA.Electric:
                    // A material price that differs from the summed station price, converted into the
                    // material's unit, is treated as entered by the user.
                    return ElectricRcj.Price != UnitHelp.Convert(ElectricPrice, "kW.h", ElectricRcj.Unit, ConvertOpearte.LeftToRight);
                case MMMSA.Wind:
                    return WindRcj.Price != UnitHelp.Convert(WindPrice, "m³", WindRcj.Unit, ConvertOpearte.LeftToRight);
                case MMMSA.Water:
                    return WaterRcj.Price != UnitHelp.Convert(WaterPrice, "m³", WaterRcj.Unit, ConvertOpearte.LeftToRight);
                default:
                    return false;
            }
        }

        public
            void DfsUnionMaterial(MMMSA mMSA, decimal price)
        {
            //单位转换后按钱/每基价底单位 带入
            string orignUnit = "";
            // The source unit is the unit that station prices are summed in; for any other type it
            // stays empty and is passed to the conversion as such.
            switch (mMSA)
            {
                case MMMSA.Electric:
                    orignUnit = "kW.h";
                    break;
                case MMMSA.Wind:
                    orignUnit = "m³";
                    break;
                case MMMSA.Water:
                    orignUnit = "m³";
                    break;
                default:
                    break;
            }

            // Every material whose name equals the enum description is updated, not only the
            // first, unlike the material properties above.
            var query = Cache.Items<RcjMaterial>(m => m.Name == mMSA.GetEnumDescription());
            foreach (var item in query)
            {
                item.Price = UnitHelp.Convert(price, orignUnit, item.Unit, ConvertOpearte.LeftToRight);

                // Each changed material goes through the project recalculation right after its
                // price is set.
                DbProjectUpdate.UpdateCalculateItem(dbProject, item, null);

            }
        }

    }
}
