using System;

namespace AuditBasicUnit
{
    public partial class TAuditBasic
    {
        /// <summary>
        /// A new GUID as text; with ARemoveBrackets (file names) without the surrounding braces.
        /// </summary>
        public static string CreateGUID(bool ARemoveBrackets)
        {
            string result = Guid.NewGuid().ToString("B").ToUpperInvariant();
            if (ARemoveBrackets)
                result = result.Substring(1, result.Length - 2);
            return result;
        }
    }
}
