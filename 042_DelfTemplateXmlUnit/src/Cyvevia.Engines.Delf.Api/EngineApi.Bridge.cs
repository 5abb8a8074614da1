using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Cyvevia.Engines.Delf.Base;
using Cyvevia.Engines.Delf.Base.Callback;
using DelfType = Cyvevia.Engines.Delf.Base.Type;

namespace Cyvevia.Engines.Delf.Api
{
    /// <summary>
    /// The engine's side of the host bridge: commands the host sends (NotifyDc), paths turned
    /// between their string and binary forms, packages made from a model file, a debug log per
    /// package, and the callback the engine tells the host through (BinaryCallback).
    /// </summary>
    public static partial class EngineApi
    {
        static readonly Dictionary<string, string> FDebugLogs = new Dictionary<string, string>();

        /// <summary>The host's answer to what the engine tells it (a value it set, ...); none when no host listens.</summary>
        public static BCallback BinaryCallback;

        /// <summary>The binary path (in the parameter's Meta, tagged with the node's kind) of a string path; null when the package or the node is unknown.</summary>
        public static BParam StrToBin(string Package, string StrPath)
        {
            DomKnow Engine = GetEngine(Package);
            SectionEnv Found = Engine != null ? Engine.findPath(StrPath) : null;
            if (Found == null)
                return null;
            Meta M = (Meta)Found.env;
            Attr A = Found.section as Attr;
            return new BParam(Package, new Meta(M.Root, M.Form, M.Attr, M.Inst, M.Row, (sbyte)Found.section.tag), A != null ? A.type : null, null, false);
        }

        /// <summary>The string path of a binary path; empty when the package or the node is unknown.</summary>
        public static string BinToStr(string Package, int Root, int Form, int Attr, int Inst, int Row)
        {
            DomKnow Engine = GetEngine(Package);
            if (Engine == null || Form >= Engine.subNode.Length || (Form >= 0 && Attr >= ((Form)Engine.subNode[Form]).node.Length))
                return "";
            return Engine.GetPathByMeta(new Meta(Root, Form, Attr, Inst, Row));
        }

        /// <summary>
        /// Runs a command of the host on the node at the argument's path and gives the answer
        /// (FAIL when no node is there, null when the package is not loaded). A value set is told
        /// back to the host through BinaryCallback, as the engine tells it every value it changes.
        /// </summary>
        public static BArg NotifyDc(BArg Arg)
        {
            DomKnow Engine = GetEngine(Arg.Package);
            if (Engine == null)
                return null;
            Log(Arg.Package, Arg.command + " " + Arg.root + " " + Arg.form + " " + Arg.attr + " " + Arg.inst + " " + Arg.row);
            SectionEnv Found = Engine.findSection(Arg.getMeta());
            if (Found == null)
                return BArg.FAIL;
            BArg Result = Found.section.execCmd(Arg, Found.env);
            if (Result != BArg.FAIL && Arg.command == Section.CmdSetData)
            {
                Engine.timestamp++;
                BCallback Callback = BinaryCallback;
                if (Callback != null)
                    Callback(Result);
            }
            return Result;
        }

        /// <summary>Writes the commands the package's engine runs to the file Log (Value set), or stops it.</summary>
        public static void SetDebug(string Package, bool Value, string Log)
        {
            lock (FDebugLogs)
                if (Value && !string.IsNullOrEmpty(Log))
                    FDebugLogs[Package ?? ""] = Log;
                else
                    FDebugLogs.Remove(Package ?? "");
        }

        static void Log(string Package, string Line)
        {
            string FileName;
            lock (FDebugLogs)
                if (!FDebugLogs.TryGetValue(Package ?? "", out FileName))
                    return;
            Directory.CreateDirectory(global::System.IO.Path.GetDirectoryName(global::System.IO.Path.GetFullPath(FileName)));
            File.AppendAllText(FileName, DateTime.Now.ToString("s", CultureInfo.InvariantCulture) + " " + Line + Environment.NewLine);
        }

        /// <summary>
        /// Loads the package Name from its model file: a "package" element whose "form" elements
        /// (name, maxInstances) hold "page", "group", "endless" and "field" elements (name) nested
        /// as on the form, and "attr" elements (name, type: the engine's type names) under them.
        /// </summary>
        public static void CreateInstance(string Name, string ModelFilePath)
        {
            XmlDocument Doc = new XmlDocument();
            Doc.Load(ModelFilePath);
            DomKnow Engine = new DomKnow(Name);
            foreach (XmlElement E in Doc.DocumentElement.SelectNodes("form"))
            {
                Form F = new Form(E.GetAttribute("name"), int.Parse(E.GetAttribute("maxInstances"), CultureInfo.InvariantCulture));
                AddNodes(F, E, -1);
                Engine.addForm(F);
            }
            LoadPackage(Engine);
        }

        static void AddNodes(Form F, XmlElement Parent, int ParentNo)
        {
            foreach (XmlNode N in Parent.ChildNodes)
            {
                XmlElement E = N as XmlElement;
                if (E == null)
                    continue;
                string Name = E.GetAttribute("name");
                switch (E.Name)
                {
                    case "attr":
                        F.add(new Attr(Name, TypeByName(E.GetAttribute("type"))), ParentNo);
                        break;
                    case "page":
                        AddNodes(F, E, F.add(new Group(Name, Group.TagPage), ParentNo));
                        break;
                    case "group":
                        AddNodes(F, E, F.add(new Group(Name, Group.TagGroup), ParentNo));
                        break;
                    case "endless":
                        AddNodes(F, E, F.add(new Group(Name, Group.TagEndless), ParentNo));
                        break;
                    case "field":
                        AddNodes(F, E, F.add(new Group(Name, Group.TagField), ParentNo));
                        break;
                    default:
                        throw new FormatException("Unknown node in a Delf model: " + E.Name);
                }
            }
        }

        static DelfType TypeByName(string Name)
        {
            foreach (DelfType T in new[] { DelfType.typeOneway, DelfType.typeHidden, DelfType.typeSeparator, DelfType.typeInt, DelfType.typeBool, DelfType.typeDouble,
                DelfType.typePercent, DelfType.typeCurrency, DelfType.typeCheckbox, DelfType.typeString, DelfType.typeAny, DelfType.typeDate, DelfType.typeSsn })
                if (T.Name == Name)
                    return T;
            throw new FormatException("Unknown Delf type: " + Name);
        }
    }
}
