// Stand-in for the rest of SQLiteNetExtensions (not served; 068 holds part of it): marks a property holding the row that this row's foreign key names.
using System;

namespace SQLiteNetExtensions.Attributes {
    [AttributeUsage(AttributeTargets.Property)]
    public class ManyToOneAttribute : RelationshipAttribute {
        public ManyToOneAttribute(string foreignKey = null, string inverseProperty = null) : base(foreignKey, null, inverseProperty) { }
    }
}
