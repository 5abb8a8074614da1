// Stand-in for the rest of SQLiteNetExtensions (not served; 068 holds part of it): a relationship that cannot be followed.
using System;

namespace SQLiteNetExtensions.Exceptions {
    public class IncorrectRelationshipException : Exception {
        public IncorrectRelationshipException(string typeName, string propertyName, string message)
            : base(string.Format("{0}.{1}: {2}", typeName, propertyName, message)) {
            TypeName = typeName;
            PropertyName = propertyName;
        }
        public string TypeName { get; private set; }
        public string PropertyName { get; private set; }
    }
}
