/*
 * Declares the services a property grid uses to turn property descriptors into IEdmPropertyInfo
 * entries and to get, per property, converters, validators, display members, hiding rules and
 * instance or list-item initializers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Entity.Model;
namespace DevExpress.Xpf.PropertyGrid.Internal {
	public interface IVisualClientHelper {
		/// <summary>
		/// Returns a Lazy, so the conversion type is produced only when its Value is first read.
		/// </summary>
		Lazy<Type> GetConvertToType(IEdmPropertyInfo propertyInfo);
		IEnumerable<IEdmPropertyInfo> GetEdmProperties(IEnumerable<PropertyDescriptor> properties, Type type, object metadataLocator, bool autoGenerateProperties);
		IInstanceInitializerImplementer GetInstanceInitializer(IEdmPropertyInfo propertyInfo);
		IInstanceInitializerImplementer GetListItemInitializer(IEdmPropertyInfo propertyInfo);
		ITypeInfoImplementer CreateTypeInfo(Type type);
		bool HideProperty(IEdmPropertyInfo edmPropertyInfo, bool showAttachedProperties);
		bool IsAttached(PropertyDescriptor descriptor);
		IPropertyValidatorImplementer GetEdmValidator(PropertyDescriptor propertyDescriptor, Type type);
		object GetMetadataLocator(object source);
		object GetSource(object source);
		/// <summary>
		/// Receives the custom type descriptor's converter as an input alongside the property and
		/// its owner type.
		/// </summary>
		TypeConverter GetConverter(IEdmPropertyInfo propertyInfo, Type ownerType, TypeConverter iCustomTypeDescriptorConverter);
		Lazy<string> GetItemDisplayMember(IEdmPropertyInfo propertyInfo);
	}
}
