using System.Collections.Generic;
using Cyvevia.Engines.Delf.Base;

namespace Cyvevia.Engines.Delf.Api
{
    /// <summary>
    /// The form engine's entry for the Delphi side: the loaded Delf packages (one engine each),
    /// known by package id.
    /// </summary>
    public static partial class EngineApi
    {
        static readonly Dictionary<string, DomKnow> FPackages = new Dictionary<string, DomKnow>();

        /// <summary>Makes the package's engine known under its package id, in place of one loaded before under it.</summary>
        public static void LoadPackage(DomKnow Engine)
        {
            lock (FPackages)
                FPackages[Engine.Package] = Engine;
        }

        public static void UnloadPackage(string PackageId)
        {
            lock (FPackages)
                FPackages.Remove(PackageId);
        }

        public static bool PackageExists(string PackageId)
        {
            return GetEngine(PackageId) != null;
        }

        /// <summary>The engine of the package; null when it is not loaded.</summary>
        public static DomKnow GetEngine(string PackageId)
        {
            DomKnow Result;
            lock (FPackages)
                FPackages.TryGetValue(PackageId ?? "", out Result);
            return Result;
        }
    }
}
