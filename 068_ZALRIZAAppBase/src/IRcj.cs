/*
 * Interfaces for a found item and its detail rows. IFound carries code, name, unit, amount and
 * price, and links to its CalculateData, its parent and its child IFoundItem list; CalculateView
 * hands it to the CalculateData it builds. IFoundItem adds price, limit price, subtotals,
 * ChangeFormula and GljType, with a read-only DataType. IRefRCJ supplies the DetailCode of the
 * referenced resource.
 */
using System.Collections.Generic;
using ZALRIZA.AppBase.Common;

namespace ZALRIZA.AppBase
{
    public interface IFound
    {
        string FoundationCode { get; set; }
        string Name { get; set; }
        string Unit { get; set; }
        decimal Amount { get; set; }
        decimal Price { get; set; }
        string ShiGongFangFa { get; set; }
        string Memo { get; set; }

        Common.Calculate.CalculateData CalculateData { get; set; }
        object Parent { get; }
        List<IFoundItem> Childs { get; }
    }

    public interface IFoundItem:IRefRCJ
    {
        string Name { get; set; }
        string Unit { get; set; }
        decimal Price { get; set; }
        decimal LimitPrice { get; set; }
        decimal SubPrice { get; set; }
        decimal SubLimitPrice { get; set; }
        decimal FAmount { get; set; }
        decimal SubAmount { get; set; }
        string ChangeFormula { get; set; }
        string Memo { get; set; }
        string Specs { get; set; }
        GljType GljType { get; set; }
        MMMSA DataType { get; }
    }

    public interface IRefRCJ
    {
        string DetailCode { get; set; }
    }
}
