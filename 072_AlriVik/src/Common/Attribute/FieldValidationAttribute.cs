/*
 * Declares property validators as attributes and runs them by reflection. Each validator overrides
 * CheckValid and records its outcome in IsValid. CheckFiledValid runs the validators of one named
 * property against a supplied value and stops at the first failure. TryCheckDataValid reads every
 * property's value from an object, runs all validators and gathers the failures into one message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AlriVik.Common.Attribute
{
    [AttributeUsage(AttributeTargets.Property, Inherited =true, AllowMultiple =true)]
    public abstract class FieldValidationAttribute:System.Attribute
    {
        public FieldValidationAttribute( string ErrorMesg)
        {
            this.ErrorMesg = ErrorMesg;
            // IsValid starts true, so an attribute that has never been checked reads as passing;
            // each check below overwrites it.
            IsValid = true;
        }

        public string ErrorMesg { get; set; }
        public bool IsValid { get; set; }
        /// <summary>
        /// 核对
        /// </summary>
        /// <param name="data">对象</param>
        /// <param name="fieldValue">字段值</param>
        /// <returns></returns>
        public abstract bool CheckValid( string fieldName, object data, object fieldValue);
    }
    public class NotNullAttribute: FieldValidationAttribute
    {
        public NotNullAttribute():base("值不能为空，请输入")
        {

        }
        public NotNullAttribute(string ErrorMesg):base(ErrorMesg)
        {
        }
        public override bool CheckValid(string FiledName,object data, object fieldValue)
        {
            // Fails on null or on a value whose text is empty. Whitespace and 0 pass because their
            // text (" " and "0") is not empty.
            IsValid = fieldValue != null && !string.IsNullOrEmpty(fieldValue.ToString());
            return IsValid;
        }
    }

    public static class FieldValidationAttributeExtensions
    {
        /// <summary>
        /// Returns the first validator that fails, with IsValid false. Returns null when all
        /// validators pass, or when the type has no such property or no validators on it.
        /// </summary>
        public static FieldValidationAttribute CheckFiledValid(this Type type,string FiledName, object data,object fieldValue)
        {
           // GetCustomAttributes returns every validator on the property, so all of them are
           // checked since AllowMultiple is true.
           var atts =type.GetProperties().Where(m => m.Name == FiledName)
                .SelectMany(m => m.GetCustomAttributes<FieldValidationAttribute>()).Where(m => m != null);
            FieldValidationAttribute fva = null;
            foreach (var att in atts)
            {
                fva = att;
                fva.IsValid = att.CheckValid(FiledName,data,fieldValue);
                if (!fva.IsValid)
                {
                    return fva;
                }
            }
            return null;
        }
        public static bool TryCheckDataValid(this Type type, object data,out string mes)
        {
            // Pairs each validator with its property so the value can be read from data. data must
            // be an instance of type, or GetValue throws.
            var atts = type.GetProperties().SelectMany(m => m.GetCustomAttributes<FieldValidationAttribute>().Select(a => new { filed= m, att= a })).Where(m => m.att != null);
            FieldValidationAttribute fva = null;
            var icount = 0;
            var er = new List<string>();
            foreach (var item in atts)
            {
                fva = item.att;
                object t_val = item.filed.GetValue(data);
                fva.IsValid = item.att.CheckValid( item.filed.Name, data, t_val);
                if (!fva.IsValid)
                {
                    // Failures are numbered from 1 in the order they are met, e.g. two failures
                    // give two lines, prefixed 1 and 2, joined by CRLF.
                    er.Add($"错误:{++icount},{fva.ErrorMesg}");
                }
            }
            mes = string.Join("\r\n",er);
            // Returns true only when no validator failed; mes is then empty.
            return string.IsNullOrEmpty(mes);
        }
    }

}
