// Stand-in for the DevExpress type DevExpress.Xpf.Core.DX_WPF_LicenseProvider (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    using System.ComponentModel;
    /// <summary>Licence provider: no licence server here, so it always refuses.</summary>
    public class DX_WPF_LicenseProvider : LicenseProvider {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
            if(allowExceptions)
                throw new LicenseException(type, instance);
            return null;
        }
    }
}
