/*
 * Per-user settings kept in the registry: a string map of users and an auto-login flag.
 */
using System.Collections.Generic;

namespace AlriVik.Common.Config
{
    public class AppRegConfigModel
    {
        public Dictionary<string, string> UserList { get; set; }
        public bool IsAutoLogin { get; set; }
    }
}
