using System;
using System.Collections.Generic;

namespace XmlObject.Units
{
	/// <summary>
	/// The unit's class registry: the class references of the objects a file may hold, by tag.
	/// </summary>
	public sealed class XmlObject
	{
		static readonly List<global::XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a> FClasses = new List<global::XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a>();

		public static void RegisterXmlClasses(global::XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a[] Classes)
		{
			lock (FClasses)
				foreach (global::XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a C in Classes)
					if (C != null && !FClasses.Contains(C))
						FClasses.Add(C);
		}

		public static global::XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a FindXmlClass(string TagName)
		{
			lock (FClasses)
				foreach (global::XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a C in FClasses)
					if (C.TagName() == TagName)
						return C;
			return null;
		}

		/// <summary>
		/// The registered class reference of a type; for an unregistered type a plain one of it.
		/// </summary>
		public static global::XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a GetXmlClass(Type T)
		{
			lock (FClasses)
				foreach (global::XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a C in FClasses)
					if (C.InstanceType == T)
						return C;
			global::XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a Result = new global::XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a();
			Result.FInstanceTypeHandle = T.TypeHandle;
			return Result;
		}
	}
}
