using System;
using System.Reflection;
using System.Collections;

using Borland.Vcl.Units;

namespace Core
{
    /// <summary>
    /// This class is used to fix a memory-leak bug in the TPageControl of
    /// Borland.
    /// I needed to "hack" the TControls.cs unit of the Vcl framework
    /// to gain access to the internal hash table.
    /// The purpose of this class is to remove unreferenced handles in
    /// the internal check-handle-related-control hash table. This table
    /// is not managed when a child control dissapear. The hash table thus
    /// grows rapidly resulting in poor performance and out of memory errors.
    /// TPageControl uses this hashtable.
    /// </summary>
    public class TPageControlMemoryFix
    {
        /// <summary>
        /// Cached after the first successful reflection lookup. If the field is not found it stays
        /// null and the lookup is retried on each call.
        /// </summary>
        private static Hashtable table = null;

        /// <summary>
        /// Sets the entry to null rather than removing the key. If the VCL field could not be
        /// found, GetList returns null and this throws NullReferenceException.
        /// </summary>
        public static void RemoveHandleControlRelation(object Handle)
        {
            if (TPageControlMemoryFix.GetList().ContainsKey(Handle))
                TPageControlMemoryFix.GetList()[Handle] = null;
        }

        /// <summary>
        /// Returns the index of the field named ControlHash, or -1 when it is absent.
        /// </summary>
        private static int GetControlHash(FieldInfo[] fields)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].Name == "ControlHash")
                    return i;
            }
            return -1;
        }

        private static Hashtable GetList()
        {
            if (table == null)
            {
                Type t = typeof(Borland.Vcl.Units.Controls);
                FieldInfo[] fields = t.GetFields(
                    BindingFlags.Static | BindingFlags.NonPublic);

                int controlHashIndex = GetControlHash(fields);
                if (controlHashIndex >= 0)
                {
                    // The field is static, so GetValue takes null as its target.
                    table = (Hashtable)fields[controlHashIndex].GetValue(null);
                }
            }

            return table;
        }
    }
}
