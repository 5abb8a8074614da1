/*
 * Holds parsed JSON in two containers, an array and an object, each keeping its children in an
 * interface list in insertion order. Object members are stored as IJsonValue entries that carry a
 * name. GetValue, GetObject and GetArray scan them linearly and return the first match, so a
 * duplicate name yields the earlier entry. Both ToString methods rebuild JSON text by asking each
 * child for its own text. Dispose drops the list, after which every member but Dispose and
 * GetInstance fails on the null reference.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace JsonUnit
{
    class TJsonArray : IJsonArray, IJsonObj, System.IDisposable
    {
        internal Borland.Vcl.IInterfaceList FList;
        protected internal bool Disposed_;

        public TJsonArray()
        {
            FList = new Borland.Vcl.TInterfaceList();
        }

        public virtual void Dispose()
        {
            if (!(Disposed_))
            {
                FList = null;
                Disposed_ = true;
            }
        }

        [return: Borland.Delphi.IInterface]
        public object GetItem(int Index)
        {
            object result;
            result = FList.Get(Index);
            return result;
        }

        public int Count()
        {
            int result;
            result = FList.GetCount();
            return result;
        }

        /// <summary>
        /// Returns the implementing object itself, so code that holds only an interface can reach
        /// the concrete class.
        /// </summary>
        public object GetInstance()
        {
            object result;
            result = this;
            return result;
        }

        /// <summary>
        /// Serializes items in list order, joined by commas; an empty array yields "[]". An item
        /// that supports none of IJsonValue, IJsonObject or IJsonArray adds no text but still gets its comma.
        /// </summary>
        public override string ToString()
        {
            string result;
            int i;
            int lastIndex;
            result = "[";
            lastIndex = FList.GetCount() - 1;
            for (i = 0; i <= lastIndex; i++)
            {
                object item;
                IJsonValue o;
                IJsonObject Obj;
                IJsonArray Arr;
                if (Borland.Vcl.Units.SysUtils.Supports(FList.Get(i), typeof(IJsonValue).TypeHandle, out item))
                {
                    o = item as IJsonValue;
                    result += o.ToString();
                }
                else if (Borland.Vcl.Units.SysUtils.Supports(FList.Get(i), typeof(IJsonObject).TypeHandle, out item))
                {
                    Obj = item as IJsonObject;
                    result += Obj.ToString();
                }
                else if (Borland.Vcl.Units.SysUtils.Supports(FList.Get(i), typeof(IJsonArray).TypeHandle, out item))
                {
                    Arr = item as IJsonArray;
                    result += Arr.ToString();
                }

                if (i != FList.GetCount() - 1)
                {
                    result += ",";
                }
            }
            result += "]";
            return result;
        }
    }

    class TJsonObject : IJsonObject, IJsonObj, System.IDisposable
    {
        internal Borland.Vcl.IInterfaceList FList;
        protected internal bool Disposed_;

        public TJsonObject()
        {
            FList = new Borland.Vcl.TInterfaceList();
        }

        public virtual void Dispose()
        {
            if (!(Disposed_))
            {
                FList = null;
                Disposed_ = true;
            }
        }

        [return: Borland.Delphi.IInterface]
        public object GetItem(int Index)
        {
            object result;
            result = FList.Get(Index);
            return result;
        }

        public int Count()
        {
            int result;
            result = FList.GetCount();
            return result;
        }

        public object GetInstance()
        {
            object result;
            result = this;
            return result;
        }

        /// <summary>
        /// Members are expected as IJsonValue or IJsonArray entries. Unlike the array version there
        /// is no IJsonObject branch, so a bare IJsonObject child adds no text but still gets its
        /// comma: with three children where the middle one is a bare object, the result is {a,,b}.
        /// </summary>
        public override string ToString()
        {
            string result;
            int i;
            int lastIndex;
            result = "{";
            lastIndex = FList.GetCount() - 1;
            for (i = 0; i <= lastIndex; i++)
            {
                object item;
                IJsonValue o;
                IJsonArray Arr;
                if (Borland.Vcl.Units.SysUtils.Supports(FList.Get(i), typeof(IJsonValue).TypeHandle, out item))
                {
                    o = item as IJsonValue;
                    result += o.ToString();
                }
                else if (Borland.Vcl.Units.SysUtils.Supports(FList.Get(i), typeof(IJsonArray).TypeHandle, out item))
                {
                    Arr = item as IJsonArray;
                    result += Arr.ToString();
                }

                // A comma follows every child but the last, so two members give {x,y} and an empty
                // object gives {}.
                if (i != FList.GetCount() - 1)
                {
                    result += ",";
                }
            }
            result += "}";
            return result;
        }

        /// <summary>
        /// Matches the name exactly and case-sensitively. A missing name and a member with an empty
        /// value both return "", so callers such as the error form test for an empty string rather
        /// than null.
        /// </summary>
        public string GetValue([In] string aName)
        {
            string result;
            int i;
            int lastIndex;
            result = "";
            lastIndex = FList.GetCount() - 1;
            for (i = 0; i <= lastIndex; i++)
            {
                object item;
                IJsonValue jV;
                if (Borland.Vcl.Units.SysUtils.Supports(FList.Get(i), typeof(IJsonValue).TypeHandle, out item))
                {
                    jV = item as IJsonValue;
                    if (jV.GetName() == aName)
                    {
                        result = jV.GetValue();
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same scan as GetValue, but returns the member's value as an object; null when no member
        /// has the name.
        /// </summary>
        public IJsonObject GetObject([In] string aName)
        {
            IJsonObject result;
            int i;
            int lastIndex;
            result = null;
            lastIndex = FList.GetCount() - 1;
            for (i = 0; i <= lastIndex; i++)
            {
                object item;
                IJsonValue jV;
                if (Borland.Vcl.Units.SysUtils.Supports(FList.Get(i), typeof(IJsonValue).TypeHandle, out item))
                {
                    jV = item as IJsonValue;
                    if (jV.GetName() == aName)
                    {
                        result = jV.GetValueObject();
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Null when the name is absent, which the error form checks before looping over the
        /// details.
        /// </summary>
        public IJsonArray GetArray([In] string aName)
        {
            IJsonArray result;
            int i;
            int lastIndex;
            result = null;
            lastIndex = FList.GetCount() - 1;
            for (i = 0; i <= lastIndex; i++)
            {
                object item;
                IJsonValue jV;
                if (Borland.Vcl.Units.SysUtils.Supports(FList.Get(i), typeof(IJsonValue).TypeHandle, out item))
                {
                    jV = item as IJsonValue;
                    if (jV.GetName() == aName)
                    {
                        result = jV.GetValueArray();
                        break;
                    }
                }
            }
            return result;
        }
    }
}
