/*
 * Shared types for the package: an interface exposing an underlying object, plus byte-sized enums
 * for date formats, number formats, format kinds and project roles.
 */
using System;
using System.Runtime.InteropServices;
namespace XbrlPackageTypes
{
    /// <summary>
    /// Fixed interface identifier used when the interface is exposed through COM interop.
    /// </summary>
    [Guid("B366A285-C52D-4C0F-A8CD-D532BD5B8ABE")]
    public interface IXbrlTupleValueDefinitionList
    {
        object GetInstance();
    }

    /// <summary>
    /// Backed by byte, with members numbered from 0 upward: xdfDefault is 0 and xdfDateSlashUs is
    /// 9.
    /// </summary>
    public enum TXBRLDateFormat : byte
    {
        xdfDefault,
        xdfNone,
        xdfDateDotEu,
        xdfDateDotUs,
        xdfDateLongUk,
        xdfDateLongUs,
        xdfDateShortUk,
        xdfDateShortUs,
        xdfDateSlashEu,
        xdfDateSlashUs
    }

    public enum TXBRLNumFormat : byte
    {
        xnfDefault,
        xnfNumComma,
        xnfNumCommaDot,
        xnfNumDash,
        xnfNumDotComma,
        xnfNumSpaceComma,
        xnfNumSpaceDot
    }

    public enum TXbrlFormatType : byte
    {
        ftNone,
        ftNumeric,
        ftDate,
        ftTime,
        ftDateTime
    }

    public enum TXbrlProjectType : byte
    {
        xptNone,
        xptMaster,
        xptCopy
    }
}
