/*
 * Marks a property whose values come from a reference source, either an enum or a model type, and
 * records how to display and store those values. The constructor fills in display and value member
 * defaults for enums, Key names the source, and a subclass adds a property name. ModelField turns
 * any property carrying this marker into a combo box.
 */
using System;
using AlriVik.Infrastucture.Common;

namespace AlriVik.Common.Attribute
{
    /// <summary>
    /// Meta标识
    /// </summary>
    public class MetaFieldAttribute : FieldAttribute
    {
        /// <summary>
        /// 名值位置
        /// </summary>
        public enum EnumMetaType
        {
            /// <summary>
            /// 枚举值
            /// </summary>
            EunmCode,
            /// <summary>
            /// int
            /// </summary>
            IntCode,
            /// <summary>
            /// string
            /// </summary>
            StrCode,
            /// <summary>
            /// int
            /// </summary>
            Int,
            /// <summary>
            /// 静态值
            /// </summary>
            Static,
            /// <summary>
            /// 选项键
            /// </summary>
            ToOptionKey,
            None,
            NotMetaAttribute_Right
        }
        public MetaFieldAttribute( Type referenceModel, string expression = null, string displayMember = null,string valueMember=null)
        {
            this.ReferenceModel = referenceModel;
            this.Expression = expression;
            // For an enum source, a blank displayMember becomes "Name" and a blank valueMember
            // becomes "Code". For any other type both are kept as given, null included.
            // referenceModel must not be null, since IsEnum is read from it.
            this.DisplayMember = referenceModel.IsEnum ? string.IsNullOrEmpty(displayMember) ? "Name" : displayMember : displayMember;
            this.ValueMember = referenceModel.IsEnum ? string.IsNullOrEmpty(valueMember) ? "Code" : valueMember : valueMember;
        }
     
        /// <summary>
        /// 元数据来自枚举值，默认为Name
        /// </summary>
        public string DisplayMember { get; set; }
       
        public string ValueMember { get; set; }
      
        public string Expression { get; set; }

        public bool AlwaysQuerySource
        {
            get; set;
        }
        /// <summary>
        /// 文本编辑
        /// </summary>
        public bool IsTextEditable
        {
            get;set;
        }
        /// <summary>
        /// 值允许是空
        /// </summary>
        public bool AllowNullInput { get; set; }
        /// <summary>
        /// Unless set where the attribute is applied, values are taken as integer codes.
        /// </summary>
        public EnumMetaType EnumMetaTo { get; set; }= EnumMetaType.IntCode;
       
        /// <summary>
        /// Meta是Model类
        /// </summary> 
        public Type ReferenceModel { get; protected set; }
        readonly string key;
        /// <summary>
        /// 如果有对应的Model类使用Model类，否则使用Key的值
        /// </summary>
        public string Key { get { return ReferenceModel?.Name??key; } }

    }
    public sealed class MetaFieldObjectPropertieAttribute : MetaFieldAttribute
    {
        public string PropertyName { get; set; }
        /// <summary>
        /// PropertyName comes before the optional base arguments, so a caller naming only the
        /// source type leaves all of them null.
        /// </summary>
        public MetaFieldObjectPropertieAttribute(Type referenceModel, string PropertyName= null, string expression = null, string displayMember = null,string valueMember=null) : base(referenceModel, expression, displayMember, valueMember)
        {
            this.PropertyName = PropertyName;
        }
    }
    }
