// Stand-in for the rest of SQLiteNetExtensions (not served; 068 holds part of it): marks a list property filled from the rows whose foreign key names this row.
using System;

namespace SQLiteNetExtensions.Attributes {
    [AttributeUsage(AttributeTargets.Property)]
    public class OneToManyAttribute : RelationshipAttribute {
        public OneToManyAttribute(string inverseForeignKey = null, string inverseProperty = null) : base(null, inverseForeignKey, inverseProperty) { }
    }
}
