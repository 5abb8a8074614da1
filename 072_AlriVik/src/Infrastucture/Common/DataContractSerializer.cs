/*
 * Generic static helpers that turn a T into DataContract XML, as bytes or as a string, and read it
 * back. Reading from bytes swallows errors and returns default(T), while the string readers let
 * exceptions through. The object overload serializes by runtime type, with optional known types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;

namespace AlriVik.Infrastucture.Common
{
    /// <summary>
    /// DataContract系列化和反系列化
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public static class DataContractSerializer<T>
    {
        public static byte[] Serialize(T value)
        {
            return ToByte(value);
        }

        public static T Deserialize(byte[] value)
        {
            return ReadFromByte(value);
        }

        public static string SerializeToStr(T value)
        {
            var arr = ToByte(value);
            // Decodes the serializer bytes as UTF-8, the same way ToXMLString does.
            return Encoding.UTF8.GetString(arr);
        }

        public static T Deserialize(string value)
        {
            // Overload resolution picks the ReadFromXML without the optional knownTypes parameter.
            return ReadFromXML(value);
        }

        //目前暂时只支持单元素的byte[]类型的序列化和反序列化
        public static byte[] ToByte(T meta)
        {
            // Inside this generic class, the unqualified DataContractSerializer with no type
            // arguments resolves to the framework
            // System.Runtime.Serialization.DataContractSerializer, not to this class.
            var serializer = new DataContractSerializer(typeof(T));
            using (var ms = new MemoryStream())
            {
                serializer.WriteObject(ms, meta);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Any failure here, including malformed XML or a null array, leaves meta at default(T), so
        /// the caller gets default(T) rather than an exception.
        /// </summary>
        public static T ReadFromByte(byte[] value)
        {
            T meta = default(T);
            try
            {
                var serializer = new DataContractSerializer(typeof(T));
                using (var ms = new MemoryStream(value))
                {
                    using (XmlReader reader = XmlReader.Create(ms))
                    {
                        meta = (T)serializer.ReadObject(reader);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return meta;
        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="meta">需要序列化的对象</param>
        public static string ToXMLString(T meta)
        {
            DataContractSerializer dcSer = new DataContractSerializer(typeof(T));

            string xmlStr = string.Empty;
            using (MemoryStream stm = new MemoryStream())
            {
                try
                {
                    dcSer.WriteObject(stm, meta);
                    // Produces the same text as SerializeToStr.
                    xmlStr = Encoding.UTF8.GetString(stm.ToArray());
                    stm.Close();
                    return xmlStr;
                }
                catch
                {
                    throw;
                }
            }
        }

        public static string ToXMLString(object value, IEnumerable<Type> knownTypes = null)
        {
            try
            {
                // Serializes by the runtime type of value, so a subtype is written with its own
                // contract. knownTypes lets nested derived types be written. A null value throws
                // NullReferenceException.
                var serializer = new DataContractSerializer(value.GetType(), knownTypes);

                using (var stream = new System.IO.MemoryStream())
                {
                    serializer.WriteObject(stream, value);
                    // Rewinds after writing; without this, ReadToEnd would start at the end of the
                    // stream and return an empty string.
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    // StreamReader decodes the bytes as UTF-8 unless a byte-order mark says
                    // otherwise.
                    using (var reader = new System.IO.StreamReader(stream))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public static T ReadFromXML(string xmlStr)
        {
            T meta = default(T);
            try
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(T));

                using (TextReader reader = new StringReader(xmlStr))
                {
                    using (XmlReader xreader = XmlReader.Create(reader))
                    {
                        // ReadObject throws SerializationException when the XML root does not
                        // match T's contract, and the catch passes it on unchanged.
                        meta = (T)serializer.ReadObject(xreader);
                    }
                }
            }
            catch
            {
                throw;
            }
            return meta;
        }

        /// <summary>
        /// Works like the one-argument version but passes knownTypes, so derived types in the XML
        /// can be read. Callers reach it only by passing the second argument.
        /// </summary>
        public static T ReadFromXML(string xmlStr, IEnumerable<System.Type> knownTypes = null)
        {
            T meta = default(T);
            try
            {
                var serializer = new DataContractSerializer(typeof(T), knownTypes);
                using (TextReader reader = new StringReader(xmlStr))
                {
                    using (XmlReader xreader = XmlReader.Create(reader))
                    {
                        meta = (T)serializer.ReadObject(xreader);
                    }
                }
            }
            catch
            {
                throw;
            }
            return meta;
        }
    }
}
