/*
 * Internal JSON helpers. IJsonObj hands back an underlying object through GetInstance, and
 * TReadState names four read states, rsNone through rsValueStr, in a byte.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;

namespace JsonUnit
{
    [System.Runtime.InteropServices.Guid("4125C7F3-0378-4A9C-A043-80533C2F9A40")]
    internal interface IJsonObj
    {
        object GetInstance();
    }

    internal enum TReadState : byte
    {
        rsNone,
        rsName,
        rsValue,
        rsValueStr
    }
}
