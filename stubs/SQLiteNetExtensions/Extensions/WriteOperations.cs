// Stand-in for the rest of SQLiteNetExtensions (not served; 068 holds part of it): deleting a list of rows, as the callers use it.
using System.Collections;
using System.Linq;
using SQLite;

namespace SQLiteNetExtensions.Extensions {
    public static class WriteOperations {
        /// <summary>Deletes each object's row by its primary key, in one transaction; recursive first deletes the rows read into its OneToMany properties.</summary>
        public static void DeleteAll(this SQLiteConnection conn, IEnumerable objects, bool recursive = false) {
            var items = objects.Cast<object>().ToList();
            conn.RunInTransaction(() => {
                foreach (var item in items) Delete(conn, item, recursive);
            });
        }

        static void Delete(SQLiteConnection conn, object element, bool recursive) {
            if (recursive) {
                conn.GetChildren(element, false);
                foreach (var p in element.GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof(Attributes.OneToManyAttribute), true).Any()))
                    if (p.GetValue(element) is IEnumerable children)
                        foreach (var child in children.Cast<object>().ToList()) Delete(conn, child, true);
            }
            var mapping = conn.GetMapping(element.GetType());
            conn.Execute(string.Format("delete from \"{0}\" where \"{1}\" = ?", mapping.TableName, mapping.PK.Name), mapping.PK.GetValue(element));
        }
    }
}
