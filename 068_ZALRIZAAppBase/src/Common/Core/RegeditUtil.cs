/*
 * Stores and reads string values under the current user's Software\<ItemName> registry key, where
 * ItemName is static and starts as "WaterHydropower". Both methods open the key with CreateSubKey,
 * which creates it when missing, so the key exists after any call. Changing ItemName redirects
 * every later call.
 */
using Microsoft.Win32;

namespace ZALRIZA.AppBase.Common.Core
{
    public class RegeditUtil
    {
        public static string _itemname = "WaterHydropower";

        /// <summary>
        /// 记录单位
        /// </summary>
        public static string ItemName
        {
            get
            {
                return _itemname;
            }

            set
            {
                _itemname = value;
            }
        }

        public static void RegeditAdd(string keyName, string keyValue)
        {
            RegistryKey SoftWare = Registry.CurrentUser.CreateSubKey("Software");

            using (RegistryKey zy = SoftWare.CreateSubKey(_itemname))
            {
                zy.SetValue(keyName, keyValue);
            }
        }

        public static string GetValeByName(string keyName)
        {
            RegistryKey SoftWare = Registry.CurrentUser.CreateSubKey("Software");
            using (RegistryKey zy = SoftWare.CreateSubKey(_itemname))
            {

                if (SoftWare == null)
                    return null;

                // A name with no stored value gives null; any other stored value is returned
                // through ToString().
                object value = zy.GetValue(keyName);
                if (value == null)
                    return null;

                return value.ToString();

            }
        }
    }
}
