/*
 * Defines data categories as an enum whose first member, None, is set to zero.
 */
using System.Collections.Concurrent;
using System.Reactive.Subjects;
using System.Reflection;
using System.Windows;
using DevExpress.Xpf.Grid;
using System.Linq.Expressions;
using System.Resources;
using Newtonsoft.Json.Linq;

namespace Module.JalleRix.ViewModel
{
    /// <summary>
    /// 数据类别
    /// </summary>
    public enum DataClass
    {
        /// <summary>
        /// Zero is the default for any enum, so an unassigned DataClass reads as None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Later members number upward in declaration order: ProjectInfo is 1, Semi is 11 and
        /// FactorSetting is 14, so inserting or reordering members changes the value of every
        /// member after that point.
        /// </summary>
        ProjectInfo,

        BasePrice,

        Manual,

        Material,

        Machine,

        FetchFee,

        Inventory,

        DailyWork,

        FoundCustom,

        Assort,
        /// <summary>
        /// 中间单价
        /// </summary>
        Semi,

        /// <summary>
        /// 电风水
        /// </summary>
        DFS,
        /// <summary>
        ///费用报价表
        /// </summary>
        Report,
        //基础设置
        FactorSetting

    }



}
