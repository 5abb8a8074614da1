/*
 * Adds a string-filter helper for report rows using System.Linq.Dynamic.Core. A non-empty filter
 * such as "Price > 10" is parsed into a Where predicate, and the matches are materialised into a
 * list. A null or empty filter returns the original sequence untouched. If parsing or evaluating
 * throws, the filter text and exception are logged as an error and the unfiltered source is
 * returned, so the exception does not propagate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Reflection;
using System.Linq.Expressions;
using Module.ReportXlsx.Common.Data;
using OfficeOpenXml;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using System.Linq;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Component.Excel;
using DevExpress.Data.Filtering;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common.Cache;
using AutoMapper;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Component;
using System.Linq.Dynamic.Core;
using Array = System.Array;

namespace Module.ReportXlsx.Common
{
    public static class EReportExtensions
    {
        /// <summary>
        /// Linq扩展 linq切割扩展
        /// </summary>
        /// <param name="DataSource"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static IEnumerable<T> UseFilterJoin<T>(this IEnumerable<T> DataSource, string filter)
        {
            IEnumerable<T> r; 
            try
            {
                r = !string.IsNullOrEmpty(filter) ? DataSource.AsQueryable().Where(filter).Cast<T>().ToList() : DataSource;
            }
            catch (Exception e)
            {
                FrameNotify.PushInfoLog(filter, e, EnumMsgType.Error);
                r = DataSource;
            }

            return r;
        }
    }
}
