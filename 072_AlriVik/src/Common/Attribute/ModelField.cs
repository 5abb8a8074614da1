/*
 * Builds display descriptors for a type's public properties so an editor can lay out one control
 * per field. Each property's first FieldAttribute is reused, or a fresh one is made, and it is
 * given a dotted binding path and a control type. The control type comes from MetaField and
 * ButtonEdit markers, or else from the property's type. GetFieldInfo keeps to System and enum
 * properties and expands a class-typed property only one level deep. GetFieldInfo_bak expands
 * classes, collections and nullables to any depth, guarding against cycles with the chain of types
 * being expanded. Both are lazy iterators, so reflection runs only as the result is enumerated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AlriVik.Common.Attribute
{

    public static class ModelField

    {
        public static IEnumerable<FieldAttribute> GetFieldInfo<T>()
        {
            return GetFieldInfo(typeof(T));
        }
        public static IEnumerable<FieldAttribute> GetFieldInfo(this Type type)
        {
            // Filters out nulls. The two-argument call binds an empty ignore array through params
            // and starts with no parent path.
            return GetFieldInfo(type, null).Where(i => i != null);
        }
        public static IEnumerable<FieldAttribute> GetFieldInfo(this Type type, string parentFieldName, params string[] ignore)
        {
            // Properties whose name is listed in ignore are skipped; the same list is passed to
            // the nested call one level down.
            foreach (PropertyInfo p in type.GetProperties().Where(m => !ignore.Contains(m.Name)))
            {
                Type s = p.PropertyType;
                // An explicit FieldAttribute on the property supplies preset values such as a
                // control type; only the first one found is used.
                FieldAttribute item = p.GetCustomAttributes<FieldAttribute>().FirstOrDefault() ?? new FieldAttribute();
                // FieldName and BindingPath both get the non-blank parent name joined with the
                // property name: parent "Address" and property "City" give "Address.City", while
                // no parent gives just "City".
                item.FieldName = item.BindingPath =  string.Join(".", new[] { parentFieldName, p.Name }.Where(m=>!string.IsNullOrWhiteSpace(m)));
                // Properties of System types (int, string, DateTime, byte[] and the like,
                // including System.Collections collections) and enums become leaf fields. Any
                // other type goes to the else branch.
                if (s.Namespace.StartsWith("System") || s.IsEnum)
                {
                    // A MetaField marker makes the field a combo box, overriding any control type
                    // preset by the FieldAttribute.
                    if (p.GetCustomAttribute<MetaFieldAttribute>(true) != null)
                    {
                        item.FieldControlType = FieldControlType.ComboBoxEdit;
                    }
                    // The ButtonEdit marker is checked second, so it wins over MetaField when both
                    // are present, and its Command is copied onto the field.
                    var edit = p.GetCustomAttribute<ButtonEditAttribute>(true);
                    if (edit != null)
                    {
                        item.FieldControlType = FieldControlType.ButtonEdit;
                        item.Command = edit.Command;
                    }
                    // Nullable<T> is unwrapped so that int? maps the same way as int below.
                    var t_type = p.PropertyType;
                    if (p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        t_type = p.PropertyType.GetGenericArguments()[0];
                    }
                    // A property without a setter is forced read-only; a writable one keeps
                    // whatever IsReadOnly the attribute carried.
                    if (!p.CanWrite)
                    {
                        item.IsReadOnly = true;
                    }
                    // The type-based mapping runs only when nothing above chose a control.
                    // Matching is on the full type name, so only Int32 and Decimal get SpinEdit.
                    // Long, double and enums fall to TextEdit unless they are marked with
                    // MetaField.
                    if (item.FieldControlType == FieldControlType.None)
                        switch (t_type.ToString())
                        {
                            case "System.Int32":
                                item.FieldControlType = FieldControlType.SpinEdit; break;
                            case "System.Decimal":
                                item.FieldControlType = FieldControlType.SpinEdit; break;
                            case "System.DateTime":
                                item.FieldControlType = FieldControlType.DateEdit; break;
                            case "System.Boolean":
                                item.FieldControlType = FieldControlType.CheckEdit; break;
                            case "System.Byte[]":
                                item.FieldControlType = FieldControlType.ImageEdit; break;
                            default:
                                item.FieldControlType = FieldControlType.TextEdit;
                                break;
                        }
                    if (s.Namespace.StartsWith("System") || s.IsEnum)
                    {
                        yield return item;
                    }

                }
                else
                {
                    // Class-typed properties are expanded only at the top level. A nested call
                    // gets a non-empty parent name, so a class inside a class yields nothing. The
                    // class property itself is never yielded, only its leaf properties under its
                    // name.
                    if (string.IsNullOrWhiteSpace( parentFieldName ))
                    {
                        foreach (var f in GetFieldInfo(s, item.BindingPath??item.FieldName, ignore))
                        {
                            yield return f;
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Walks properties like GetFieldInfo but maps every numeric type code to SpinEdit and
        /// recurses into collections, nullables and classes with no depth limit; a type already
        /// being expanded on the path (a property of its own type, a parent link) is not expanded
        /// again.
        /// </summary>
        public static IEnumerable<FieldAttribute> GetFieldInfo_bak(Type type, string parentFieldName, params string[] ignore)
        {
            // Starts the walk with an empty chain of types being expanded.
            return GetFieldInfo_bak(type, parentFieldName, new Type[0], ignore);
        }

        private static IEnumerable<FieldAttribute> GetFieldInfo_bak(Type type, string parentFieldName, Type[] path, string[] ignore)
        {
            // path lists the types from the root down to this call. Meeting one of them again, as
            // with a Parent property of the type's own type, ends the branch with no fields.
            if (path.Contains(type))
            {
                yield break;
            }
            // A new array is built rather than appended to, so each sibling branch sees only its
            // own ancestors.
            path = path.Concat(new[] { type }).ToArray();
            foreach (PropertyInfo property in type.GetProperties().Where(m => !ignore.Contains(m.Name)))
            {
                Type propType = property.PropertyType;
                FieldAttribute fa = property.GetCustomAttributes<FieldAttribute>().FirstOrDefault() ?? new FieldAttribute();
                fa.FieldName = property.Name;
                fa.BindingPath = string.Join(".", new[] { parentFieldName, property.Name }.Where(m => !string.IsNullOrWhiteSpace(m)));

                // A field whose attribute already names a control type is yielded here, before the
                // steps below may change it. It then goes through those steps and is yielded again
                // at the end as the same object.
                if (fa.FieldControlType != FieldControlType.None)
                {
                    yield return fa;
                }

                // Here MetaField beats ButtonEdit, the reverse of GetFieldInfo, and either marker
                // skips the type mapping.
                if (property.GetCustomAttribute<MetaFieldAttribute>(true) != null)
                {
                    fa.FieldControlType = FieldControlType.ComboBoxEdit;
                }
                else
                {
                    var edit = property.GetCustomAttribute<ButtonEditAttribute>(true);
                    if (edit != null)
                    {
                        fa.FieldControlType = FieldControlType.ButtonEdit;
                        fa.Command = edit.Command;
                    }
                    else{
                        // Type.GetTypeCode reports an enum as its underlying integer code, so
                        // enums land on SpinEdit; a Nullable<T> reports Object.
                        switch (Type.GetTypeCode(propType))
                        {
                            case TypeCode.SByte:
                            case TypeCode.Byte:
                            case TypeCode.Int16:
                            case TypeCode.UInt16:
                            case TypeCode.Int32:
                            case TypeCode.UInt32:
                            case TypeCode.Int64:
                            case TypeCode.UInt64:
                            case TypeCode.Single:
                            case TypeCode.Double:
                            case TypeCode.Decimal:
                                fa.FieldControlType = FieldControlType.SpinEdit;
                                break;
                            case TypeCode.DateTime:
                                fa.FieldControlType = FieldControlType.DateEdit;
                                break;
                            case TypeCode.Boolean:
                                fa.FieldControlType = FieldControlType.CheckEdit;
                                break;
                            case TypeCode.String:
                                fa.FieldControlType = FieldControlType.TextEdit;
                                break;
                            case TypeCode.Object:

                                #region 闭匡
                                // For a collection property, the element type is walked first,
                                // with element fields bound under this property's path (e.g.
                                // Lines.Qty), and then the property itself becomes a ListBoxEdit.
                                // The caller's ignore list is not passed down.
                                if (typeof(IEnumerable).IsAssignableFrom(property.PropertyType))
                                {
                                    // Reads the array element type or the first generic argument,
                                    // so a non-array IEnumerable property must be a generic type;
                                    // a string also matches IEnumerable but is handled earlier as
                                    // TypeCode.String.
                                    var args = property.PropertyType.IsArray ? property.PropertyType.GetElementType() : property.PropertyType.GenericTypeArguments[0];
                                    foreach (var i in GetFieldInfo_bak(args, fa.BindingPath??fa.FieldName, path, new string[0]))
                                    {
                                        yield return i;
                                    }
                                    fa.FieldControlType = FieldControlType.ListBoxEdit;
                                }
                                else if (propType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                                {
                                    // The Nullable<T> type itself is walked, not its type
                                    // argument, so an int? property Age yields Age.HasValue and
                                    // Age.Value before Age.
                                    foreach (var i in GetFieldInfo_bak(propType, fa.BindingPath ?? fa.FieldName, path, new string[0]))
                                    {
                                        yield return i;
                                    }
                                }
                                else if (property.PropertyType.IsClass)
                                {
                                    // Any other class is walked in place; its fields are yielded
                                    // before the property itself, which keeps control type None.
                                    foreach (var f in GetFieldInfo_bak(propType, fa.BindingPath ?? fa.FieldName, path, new string[0]))
                                    {
                                        yield return f;
                                    }
                                } 
                                #endregion


                                break;
                        }
                    }
                }
                // Every property is yielded after its nested fields, including ones the type
                // mapping left at None.
                yield return fa;
            }
        }

    }
}
