// Stand-in for the rest of SQLiteNetExtensions (not served; 068 holds part of it): an indexed column holding the key of a row of ForeignType.
using System;
using SQLite;

namespace SQLiteNetExtensions.Attributes {
    [AttributeUsage(AttributeTargets.Property)]
    public class ForeignKeyAttribute : IndexedAttribute {
        public ForeignKeyAttribute(Type foreignType) {
            ForeignType = foreignType;
        }
        public Type ForeignType { get; private set; }
    }
}
