using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace JsonUnit
{
    /// <summary>
    /// JSON object (defined by { - this is an object).
    /// </summary>
    [Borland.Delphi.TUnitName("JsonUnit")]
    [System.Runtime.InteropServices.Guid("4CE058C6-2854-4688-B977-F3E6224FAF3A")]
    public interface IJsonObject
    {
        /// <summary>
        /// Get one item from object.
        /// </summary>
        /// <param name="Index">
        /// Object index.
        /// </param>
        /// <returns>
        /// JSON type tag (IJsonValue or IJsonArray).
        /// </returns>
        [return: Borland.Delphi.IInterface]
        object GetItem(int Index);
        
        /// <summary>
        /// Gets the count of objects.
        /// </summary>
        /// <returns>
        /// Number of items.
        /// </returns>
        int Count();

        /// <summary>
        /// Get the text representation of the object.
        /// </summary>
        /// <returns>
        /// Valid JSON text.
        /// </returns>
        string ToString();

        /// <summary>
        /// Get a sub value in text format.
        /// </summary>
        /// <param name="aName">
        /// Value name.
        /// </param>
        /// <returns>
        /// Text value.
        /// </returns>
        string GetValue([In()] string aName);

        /// <summary>
        /// Get a sub value in object format.
        /// </summary>
        /// <param name="aName">
        /// Value name.
        /// </param>
        /// <returns>
        /// Sub-object.
        /// </returns>
        IJsonObject GetObject([In()] string aName);

        /// <summary>
        /// Get a sub value in array format.
        /// </summary>
        /// <param name="aName">
        /// Value name.
        /// </param>
        /// <returns>
        /// Sub-array.
        /// </returns>
        IJsonArray GetArray([In()] string aName);
    }
}
