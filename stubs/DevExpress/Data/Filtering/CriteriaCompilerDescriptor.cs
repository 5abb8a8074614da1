// Stand-in for the DevExpress type DevExpress.Data.Filtering.CriteriaCompilerDescriptor (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Data.Filtering {
    /// <summary>Describes the type whose string properties a criteria is tested against.</summary>
    public class CriteriaCompilerDescriptor {
        public Type Type { get; }
        CriteriaCompilerDescriptor(Type type) { Type = type; }
        public static CriteriaCompilerDescriptor Get<T>() { return new CriteriaCompilerDescriptor(typeof(T)); }
    }
}
