// Stand-in for the DevExpress type DevExpress.Utils.Design.DataAccess.DataAccessMetadataAttribute (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Utils.Design.DataAccess {
    /// <summary>Designer metadata on the data sources a control supports.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DataAccessMetadataAttribute : Attribute {
        public string SupportedDataSourceTypes { get; }
        public string SupportedProcessingModes { get; set; }
        public string Platform { get; set; }
        public DataAccessMetadataAttribute(string supportedDataSourceTypes) { SupportedDataSourceTypes = supportedDataSourceTypes; }
    }
}
