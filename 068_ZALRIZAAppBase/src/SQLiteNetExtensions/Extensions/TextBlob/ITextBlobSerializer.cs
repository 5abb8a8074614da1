/*
 * Converts objects to text for storage and back to a given type.
 */
using System;

namespace SQLiteNetExtensions.Extensions.TextBlob {
    public interface ITextBlobSerializer {
        string Serialize(object element);
        object Deserialize(string text, Type type);
    }
}
