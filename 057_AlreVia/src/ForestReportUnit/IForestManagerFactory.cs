/*
 * Declares a GUID-tagged interface whose single method yields a TForestManager2 for a given
 * TMEPStorageUnit.
 */
using Borland.Delphi;
using System;
using System.Runtime.InteropServices;
using PelviZo;

namespace ForestReportUnit
{
    [Guid("50AB3B78-92EA-4443-A475-987DBAA66A6C"), Borland.Delphi.TUnitNameAttribute("ForestReportUnit")]
    public interface IForestManagerFactory
    {
        TForestManager2 GetInstance(TMEPStorageUnit storageUnit);
    }
}
