using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace JsonUnit
{
    /// <summary>
    /// JSON array type (tag/value1/value2/valueN).
    /// </summary>
    [Borland.Delphi.TUnitName("JsonUnit")]
    [System.Runtime.InteropServices.Guid("B0D4CC19-5590-4C9D-BC4C-DD786BCBBCD8")]
    public interface IJsonArray
    {
        /// <summary>
        /// Get one item from array.
        /// </summary>
        /// <param name="Index">
        /// Array index.
        /// </param>
        /// <returns>
        /// JSON type tag (IJsonObject, IJsonArray or IJsonValue).
        /// </returns>
        [return: Borland.Delphi.IInterface]
        object GetItem(int Index);
        
        /// <summary>
        /// Gets the count of array.
        /// </summary>
        /// <returns>
        /// Value count.
        /// </returns>
        int Count();

        /// <summary>
        /// Get the text representation of the array.
        /// </summary>
        /// <returns>
        /// Valid JSON text.
        /// </returns>
        string ToString();
    }
}
