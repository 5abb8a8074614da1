/*
 * Loads WPF objects from XAML files, application resources or text with XamlReader, turns objects
 * into XML text with XmlSerializer, and pulls single entries out of resource dictionaries. The
 * path-based Deserialize picks a resource stream or a file and hands it to the stream overload.
 * XamlReader errors are caught and turned into default(T), so callers get null for bad markup or a
 * wrong root type and must check for it.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Markup;
using System.Xml.Serialization;

namespace AlriVik.Infrastucture.Common
{
    /// <summary>
    /// xml帮助类
    /// </summary>
    public static class XmlUtil
    {
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path"></param>
        /// <returns></returns>
        public static T Deserialize<T>(string path)
        {
            // Any path containing a forward slash is treated as an application resource URI, while
            // a path without one goes to the file system; new Uri(path) needs an absolute URI
            // here.
            if (path.Contains("/"))
            {
                // The Uri constructor and GetResourceStream run outside the try, so their errors
                // are not caught here.
                using (Stream stream = Application.GetResourceStream(new Uri(path)).Stream)
                {
                    try
                    {

                        return Deserialize<T>(stream);
                    }
                    catch
                    {
                        return default;
                    }
                }
            }
            else
            {
                // A missing file yields default(T) rather than an exception.
                if (!File.Exists(path))
                {
                    return default;
                }

                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {

                    return Deserialize<T>(fs);
                }
            }
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fs"></param>
        /// <returns></returns>
        public static T Deserialize<T>(Stream fs)
        {
            try
            {
                // The cast sits inside the try too, so a root object of another type also returns
                // default(T).
                return ((T)XamlReader.Load(fs));

            }
            catch
            {
                return default;

            }
        }
        /// <summary>
        /// XamlReader解析
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="text"></param>
        /// <returns></returns>
        public static T DeserializeFromParse<T>(string text)
        {
            try
            {
                return ((T)XamlReader.Parse(text));
            }
            catch (Exception ex)
            {
                // Unlike the stream overload, the error message is written to the console before
                // default is returned.
                Console.WriteLine(ex.Message);

                return default;
            }

        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="type"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string Serializer(Type type, object obj)
        {

            MemoryStream Stream = new MemoryStream();

            XmlSerializer xml = new XmlSerializer(type);

            //序列化对象

            xml.Serialize(Stream, obj);


            // Rewinds after serialization so reading starts at the beginning; without it ReadToEnd
            // would return an empty string.
            Stream.Position = 0;

            StreamReader sr = new StreamReader(Stream);

            string str = sr.ReadToEnd();


            // Disposing the reader also closes the memory stream, so the following Dispose has no
            // further effect.
            sr.Dispose();

            Stream.Dispose();

            return str;
        }
        /// <summary>
        /// 这个资源字典
        /// </summary>
        /// <param uri="Url">资源地址</param>
        /// <param key="Key">资源中key名称</param>
        /// <returns></returns>
        public static T ResourceDictionaryFromUri<T>(string Uri,string key)where T:class
        {


            // Setting Source loads the dictionary at once, so an unreachable Uri throws here.
            ResourceDictionary resourceDictionary = new ResourceDictionary()
            {
                Source = new System.Uri(Uri, UriKind.RelativeOrAbsolute)
            };

          // The indexer gives null for an unknown key, and the as cast gives null for an entry of
          // another type.
          return  resourceDictionary?[key] as T;


        }
        /// <summary>
        /// 这个资源字典
        /// </summary>
        /// <param uri="Url">资源地址</param>
        /// <param key="Key">资源中key名称</param>
        /// <returns></returns>
        public static T ResourceDictionaryFile<T>(string filePath,string key)where T:class
        {


            // Reuses the path-based loader, so a missing file or unreadable markup yields null
            // through ?. rather than an exception.
            return Deserialize<ResourceDictionary>(filePath)?[key] as T;


        }
    }
}
