/*
 * Declares a contract that lists types and creates instances of them, either alone or as a
 * nullable key-value pair using a descriptor context and dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
namespace DevExpress.Xpf.PropertyGrid.Internal {
	public interface IInstanceInitializerImplementer {
		IEnumerable<ITypeInfoImplementer> Types { get; }
		object CreateInstance(ITypeInfoImplementer type);
		KeyValuePair<object, object>? CreateInstance(ITypeInfoImplementer type, ITypeDescriptorContext context, IDictionary dictionary);
	}
}
