using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace JsonUnit
{
    /// <summary>
    /// JSON tag in name/value format.
    /// </summary>
    [Borland.Delphi.TUnitName("JsonUnit")]
    [System.Runtime.InteropServices.Guid("A498C82C-0864-47BB-9462-00297CE4248E")]
    public interface IJsonValue
    {
        /// <summary>
        /// Get Name.
        /// </summary>
        /// <returns>
        /// Tag Name.
        /// </returns>
        string GetName();

        /// <summary>
        /// Get Value, in string format.
        /// </summary>
        /// <returns>
        /// Tag Value.
        /// </returns>
        string GetValue();

        /// <summary>
        /// Get instance to an array of JSON tags.
        /// </summary>
        /// <returns>
        /// IJsonArray instance.
        /// </returns>
        IJsonArray GetValueArray();
        
        /// <summary>
        /// Get instance to a JSON object.
        /// </summary>
        /// <returns>
        /// IJsonObject instance.
        /// </returns>
        IJsonObject GetValueObject();

        /// <summary>
        /// Get the complete tag, e.g. "Tag": "Value"
        /// </summary>
        /// <returns>
        /// A valid Json tag.
        /// </returns>
        string ToString();
    }
}
