/*
 * Returns the Description text of an MMMSA member, used for station-kind labels.
 */
using System.ComponentModel;
using System.Reflection;
using ZALRIZA.AppBase.Common;

namespace Module.JalleRix.Components.DFS
{
    static class dfex
    {
        public static string DFSName(this MMMSA mMSA)
        {
            // Throws for a value with no named member or no Description.
            var fieldInfo = mMSA.GetType().GetField(mMSA.ToString());
            var attribute = fieldInfo.GetCustomAttribute<DescriptionAttribute>();
            return  attribute.Description;
        }
    }
}
