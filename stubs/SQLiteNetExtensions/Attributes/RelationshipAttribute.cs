// Stand-in for the rest of SQLiteNetExtensions (not served; 068 holds part of it): base of the relationship attributes. A relationship property is no column, so SQLite-net ignores it.
using System;
using SQLite;

namespace SQLiteNetExtensions.Attributes {
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class RelationshipAttribute : IgnoreAttribute {
        protected RelationshipAttribute(string foreignKey, string inverseForeignKey, string inverseProperty) {
            ForeignKey = foreignKey;
            InverseForeignKey = inverseForeignKey;
            InverseProperty = inverseProperty;
        }
        public string ForeignKey { get; private set; }
        public string InverseForeignKey { get; private set; }
        public string InverseProperty { get; private set; }
        public CascadeOperation CascadeOperations { get; set; }
        public bool ReadOnly { get; set; }
    }
}
