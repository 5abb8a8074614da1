/*
 * Declares two delegates with the same signature, each passing a TDelfDefaultFieldValueList to its
 * handler.
 */
using Borland.Delphi;
using DelfDefaultFieldValueUnit;

namespace DelfDefaultFieldsFrameUnit
{
    [TUnitName("DelfDefaultFieldsFrameUnit")]
    public delegate void TGetDefaultFieldsEvent(TDelfDefaultFieldValueList Fields);

    [TUnitName("DelfDefaultFieldsFrameUnit")]
    public delegate void TSetDefaultFieldsEvent(TDelfDefaultFieldValueList Fields);
}
