/*
 * Contract for a report exposing its PrintCore, its data rows, and a byte-array rendering.
 */
using System.Collections.Generic;
using ZALRIZA.AppBase.Component.Excel;

namespace ZALRIZA.AppBase.Report
{
    public interface IEReport
    {
        PrintCore PrintCore { get; }
        IEnumerable<object> GetDataSource();

        byte[] Print();
    }
}
