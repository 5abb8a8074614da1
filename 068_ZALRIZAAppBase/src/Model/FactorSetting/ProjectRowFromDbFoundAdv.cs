/*
 * Copies resource rows from the DbFoundAdv source store into the project database on demand.
 * InsertMMMARow classifies a code with CommonUnit.GetRowMMMSA and skips codes already in
 * dbProject.dbCache. Otherwise it maps the matching source row, or builds a minimal row from the
 * sour object, then creates it and refreshes calculations. Machines and assorts go through
 * ConvertRow, which first calls InsertMMMARow for every detail code and then prices each detail
 * from the project's mapped view. InserIFoundItem and UAssortMapTOPAssortView fill names, units
 * and unit-converted prices from the same mapped view. All reads, writes and cache checks go
 * through the single DbProject passed to the constructor.
 */
using DevExpress.Xpf.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.FoundAdv;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.Model.FactorSetting
{
    /// <summary>
    /// 定额预算构造数据
    /// 目标:常规定额数据转换
    /// </summary>
    public class ProjectRowFromDbFoundAdv
    {
        /// <summary>
        /// The one project database. Its cache decides whether a code is new, and its Create
        /// persists every row built here.
        /// </summary>
        DbProject dbProject;
        public ProjectRowFromDbFoundAdv(DbProject dbProject)
        {
            this.dbProject = dbProject;
        }

        /// <summary>
        /// InsertMMMARow uses this duplicate check before building anything, so a code is inserted
        /// at most once while the cache holds it.
        /// </summary>
        bool DbCache_ContainsItem<T>(string code) => dbProject.dbCache.ContainsItem<T>(code);

        public T Map<T>(object o) => dbProject.Map<T>(o);

        public IFoundItem InserIFoundItem(IFoundItem row)
        {
            // The referenced resource is inserted first so that the mapped-view lookup on the next
            // line can find it.
            dbProject.ConvertDbFoundAdv.InsertMMMARow(row.DetailCode, row);
            var now = DbProjectMapView.ConvertLimit(DbProjectMapView.GetMapRow(dbProject, row.DetailCode), LimitPriceConvert.LimitMode.Found);


            // Name prefers the view's value, while Unit prefers the item's own. If row.Unit is
            // null and the view says "m3", the unit becomes "m3" and the prices below are
            // converted from "m3" to "m3".
            row.Name = now?.Name ?? row.Name;
            row.Unit = row.Unit ?? now?.Unit;
            row.Specs = now.Specs;
            // Price and LimitPrice are converted from the view's unit into the item's unit.
            row.Price = UnitHelp.ConvertRToL(now.Price, now.Unit, row.Unit);
            row.LimitPrice = UnitHelp.ConvertRToL(now.LimitPrice, now.Unit, row.Unit);
            return row;
        }

        #region 数据转换
        /// <summary>
        /// 转换数据
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public object InsertMMMARow(string code)
        {
            return InsertMMMARow(code, null);
        }

        public object InsertMMMARow(string code, object sour)
        {
            // The code alone decides the branch; a type outside the six handled cases returns
            // null.
            var type = CommonUnit.GetRowMMMSA(code);
            // row stays null when the code is already cached, so a null return also means the code
            // was already present.
            object row = null;
            switch (type)
            {
                case MMMSA.Manual:
                    if (!DbCache_ContainsItem<RcjManual>(code))
                    {
                        RcjManual man = null;
                        // The source row is matched on UCode, and the first match wins.
                        var m = this.dbProject.DbFoundAdv.UManual.FirstOrDefault(u => u.UCode == code);
                        if (m != null)
                        {
                            man = this.Map<RcjManual>(m);
                        }
                        else
                        {
                            // The fallback row copies only DetailCode as ID, plus Name and Unit. A
                            // sour of any other type leaves the row null.
                            if (sour is InvFoundItem i)
                            {
                                man = new RcjManual { ID = i.DetailCode, Name = i.Name, Unit = i.Unit };
                            }
                            else if (sour is SemFoundItem s)
                            {
                                man = new RcjManual { ID = s.DetailCode, Name = s.Name, Unit = s.Unit };
                            }
                        }
                        this.dbProject.Create(man);
                        row = man;
                    }
                    break;
                case MMMSA.Material:
                    if (!DbCache_ContainsItem<RcjMaterial>(code))
                    {
                        RcjMaterial mat = null;


                        var m = this.dbProject.DbFoundAdv.UMaterial.FirstOrDefault(u => u.UCode == code);

                        if (m != null)
                        {
                            mat = this.Map<RcjMaterial>(m);
                        }
                        else
                        {
                            if (sour is InvFoundItem i)
                            {
                                mat = new RcjMaterial { ID = i.DetailCode, Name = i.Name, Unit = i.Unit };
                            }
                            else if (sour is SemFoundItem s)
                            {
                                mat = new RcjMaterial { ID = s.DetailCode, Name = s.Name, Unit = s.Unit };
                            }
                            else if (sour is ProjAssortDetail ass)
                            {
                                mat = new RcjMaterial { ID = ass.DetailCode, Name = ass.Name, Unit = ass.Unit };
                            }
                        }
                        this.dbProject.Create(mat);
                        // Recalculation runs after Create, so it works on the persisted row.
                        DbProjectUpdate.UpdateCalculateItem(dbProject, mat);
                        row = mat;
                    }
                    break;
                case MMMSA.Machine:
                    if (!DbCache_ContainsItem<RcjMachine>(code))
                    {
                        RcjMachine mac = null;
                        var m = this.dbProject.DbFoundAdv.UMachine.FirstOrDefault(u => u.UCode == code);
                        if (m != null)
                        {
                            // Mapping goes through ConvertRow, which also pulls in and prices
                            // every machine detail before this machine is created.
                            mac = ConvertRow(m);
                        }
                        else
                        {
                            if (sour is InvFoundItem i)
                            {
                                mac = new RcjMachine { ID = i.DetailCode, Name = i.Name, Unit = i.Unit };
                            }
                            else if (sour is SemFoundItem s)
                            {
                                mac = new RcjMachine { ID = s.DetailCode, Name = s.Name, Unit = s.Unit };
                            }
                        }
                        this.dbProject.Create(mac);
                        // The machine, assort and semi branches call GetChildrenUnionParent after
                        // Create; the manual, material and FQT branches do not.
                        this.dbProject.dbCache.GetChildrenUnionParent(mac, false);
                        DbProjectUpdate.UpdateCalculateItem(this.dbProject, mac);
                        row = mac;
                    }
                    break;
                case MMMSA.FQT:
                    if (!DbCache_ContainsItem<RcjBasePrice>(code))
                    {
                        RcjBasePrice fqt = null;
                        var m = this.dbProject.DbFoundAdv.FQT.FirstOrDefault(u => u.UCode == code);
                        if (m != null)
                        {
                            fqt = this.Map<RcjBasePrice>(m);
                        }
                        else
                        {
                            if (sour is InvFoundItem i)
                            {
                                // A fallback FQT row starts with JiShu "0" and Price 1.
                                fqt = new RcjBasePrice { ID = i.DetailCode, Name = i.Name, Unit = i.Unit, JiShu = "0", Price = 1 };
                            }
                            else if (sour is SemFoundItem s)
                            {
                                fqt = new RcjBasePrice { ID = s.DetailCode, Name = s.Name, Unit = s.Unit, JiShu = "0", Price = 1 };
                            }
                        }
                        // This branch checks fqt for null before setting Ratio and creating the
                        // row, so an unresolved code creates nothing and returns null.
                        if (fqt != null)
                        {
                            // Ratio is set before Create, so the name-based value is stored with
                            // the row.
                            fqt.Ratio = YingZengMoudle(fqt.Name);
                            this.dbProject.Create(fqt);
                        }
                        row = fqt;
                    }
                    break;
                case MMMSA.Assort:
                    if (!DbCache_ContainsItem<ProjAssort>(code))
                    {
                        ProjAssort ass = null;
                        var m = this.dbProject.DbFoundAdv.UAssort.FirstOrDefault(u => u.UCode == code);
                        if (m != null)
                        {
                            ass = ConvertRow(m);
                        }
                        else
                        {
                            if (sour is InvFoundItem i)
                            {
                                ass = new ProjAssort { ID = i.DetailCode, Name = i.Name, Unit = i.Unit };
                            }
                            else if (sour is SemFoundItem s)
                            {
                                ass = new ProjAssort { ID = s.DetailCode, Name = s.Name, Unit = s.Unit };
                            }
                        }
                        this.dbProject.Create(ass);
                        this.dbProject.dbCache.GetChildrenUnionParent(ass, false);
                        DbProjectUpdate.UpdateCalculateItem(this.dbProject, ass);
                        row = ass;
                    }
                    break;
                case MMMSA.Semi:
                    if (!DbCache_ContainsItem<SemiUnivalent>(code))
                    {
                        SemiUnivalent sem = null;
                        var m = this.dbProject.DbFoundAdv.USemi.FirstOrDefault(u => u.UCode == code);
                        if (m != null)
                        {
                            sem = this.Map<SemiUnivalent>(m);
                        }
                        else
                        {
                            if (sour is InvFoundItem i)
                            {
                                sem = new SemiUnivalent { ID = i.DetailCode, Name = i.Name, Unit = i.Unit };
                            }
                            else if (sour is SemFoundItem s)
                            {
                                sem = new SemiUnivalent { ID = s.DetailCode, Name = s.Name, Unit = s.Unit };
                            }
                        }
                        this.dbProject.Create(sem);
                        this.dbProject.dbCache.GetChildrenUnionParent(sem, false);
                        DbProjectUpdate.UpdateCalculateItem(this.dbProject, sem);
                        row = sem;
                    }
                    break;
                default:
                    break;
            }

            return row;
        }

        /// <summary>
        /// 一个机械依赖的机械明细如果不存在需要引入
        /// </summary>
        public RcjMachine ConvertRow(UMachine row)
        {
            // The detail rows are the source machine-detail rows whose FMachineUCode equals this
            // machine's UCode, mapped into project detail objects.
            var item = Map<List<RcjMachineDetail>>(dbProject.DbFoundAdv.UMachineDetail.Where(m => m.FMachineUCode == row.UCode));
            var mif = Map<RcjMachine>(row);
            // The first pass inserts each referenced resource, so the second pass can find it in
            // the mapped view. Reversing the passes would leave new details unpriced.
            item.ForEach(m =>
            {
                // No sour is passed, so a detail code absent from the source tables gets no
                // fallback row.
                this.InsertMMMARow(m.DetailCode);
            });
            item.ForEach(m =>
            {
                var now = DbProjectMapView.GetMapRow(dbProject, m.DetailCode);
                // With no mapped row, the detail is saved with its mapped values unchanged.
                if (now == null)
                {
                    dbProject.Create(m);
                    return;
                }
                m.Name = now.Name;
                // The detail keeps its own unit, and the view's price is converted into it. Memo
                // prefers the view's value.
                m.Unit = m.Unit;
                m.Price = UnitHelp.ConvertRToL(now.Price, now.Unit, m.Unit);
                m.LimitPrice = UnitHelp.ConvertRToL(now.LimitPrice, now.Unit, m.Unit);
                m.Memo = now.Memo ?? m.Memo;
                dbProject.Create(m);
            });
            return mif;
        }

        public ProjAssort ConvertRow(UAssort row)
        {
            var item = Map<List<ProjAssortDetail>>(dbProject.DbFoundAdv.UAssortDetail.Where(m => m.FAssortUCode == row.UCode));
            var rowAdv = Map<ProjAssort>(row);
            item.ToList().ForEach(m =>
            {
                // The assort ID is set before insertion, and the detail itself is passed as sour.
                // This allows the material fallback for codes missing from the source tables.
                m.ASS_Assort_ID = row.UCode;
                this.InsertMMMARow(m.DetailCode, m);
            });
            // The list is attached to the returned assort before the second pass prices and saves
            // each detail.
            rowAdv.ProjAssortDetail = item;

            item.ForEach(m =>
            {
                var now = DbProjectMapView.GetMapRow(dbProject, m.DetailCode);
                if (now == null)
                {
                    dbProject.Create(m);
                    return;
                }
                m.Name = now.Name;
                m.Unit = m.Unit;
                m.Price = UnitHelp.ConvertRToL(now.Price, now.Unit, m.Unit);
                m.LimitPrice = UnitHelp.ConvertRToL(now.LimitPrice, now.Unit, m.Unit);
                m.Memo = now.Memo ?? m.Memo;
                dbProject.Create(m);
            });
            return rowAdv;
        }

        /// <summary>
        /// 配合比明细转ProjAssortDetail
        /// </summary>
        /// <param name="db">查询库</param>
        /// <param name="row"></param>
        /// <returns></returns>
        public ProjAssort UAssortMapTOPAssortView(DbFoundAdv db, UAssort row)
        {
            row.UAssortDetail = db.JoinUAssortDetail(row).ToList();

            var assortDetails = row.UAssortDetail.Select(m =>
            {
                var now = DbProjectMapView.GetMapRow(this.dbProject, m.UDetailCode);
                // A missing mapped row is replaced by a placeholder of type Material with zero
                // prices. Both converted prices then derive from 0, and the name falls back to the
                // detail's name.
                if (now == null)
                {
                    now = new RCJAUnionlView();
                    now.ID = m.UDetailCode;
                    now.Name = m.Name;
                    now.Unit = m.Unit;
                    now.Price = 0;
                    now.LimitPrice = 0;
                    now.Memo = null;
                    now.DataType = MMMSA.Material;
                }
                return new { m, material = now };
            }).Select(m => new ProjAssortDetail
            {
                ASS_Assort_ID = row.UCode,
                DetailCode = m.m.UDetailCode,
                Name = m.material?.Name ?? m.m.Name,
                Unit = m.m.Unit ?? m.material?.Unit,
                Memo = m.material?.Memo ?? "",
                Specs = "",
                Price = UnitHelp.ConvertRToL(m.material.Price, m.material.Unit, m.m.Unit),
                LimitPrice = UnitHelp.ConvertRToL(m.material.LimitPrice, m.material.Unit, m.m.Unit),
                FAmount = m.m.Amount,
                ChangeFormula = "*1",
                ODR = 0,
            }).ToList();


            // The header copies grade and ratio fields from the source assort. Price, ODR, Memo
            // and EngineerDepart are reset to zero or empty values.
            return new ProjAssort
            {
                ID = row.UCode,
                CementGrade = row.CementGrade,
                ConcreteGrade = row.ConcreteGrade,
                DiposeRatio = row.DiposeRatio,
                WaterCementRatio = row.WaterCementRatio,
                MixtureRatio = row.MixtureRatio,
                Name = row.Name,
                Unit = row.Unit,
                EngineerDepart = "",
                ODR = 0,
                Price = 0,
                Memo = "",
                ProjAssortDetail = assortDetails
            };
        }
        #endregion
        /// <summary>
        /// 增增模块
        /// </summary>
        public decimal YingZengMoudle(string Name)
        {
            // Only names containing one of the three listed substrings are looked up; every other
            // name gets 1.
            if (Name.Contains("折旧费") || Name.Contains("修理及替换设备费") || Name.Contains("设备费"))
            {

                // The first cached RcjBasePrice whose Name contains the given name supplies its
                // Ratio. With no match, or a null Ratio, the result is 1.
                return this.dbProject.dbCache.Items<RcjBasePrice>(m => m.Name.Contains(Name)).FirstOrDefault()?.Ratio ?? 1;
            }
            else
            {
                return 1;
            }

        }
    }
}
