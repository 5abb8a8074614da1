// Stand-in for Borland.Delphi.Units.System: the Delphi System unit's routines (strings, metaclasses, resource strings).
using Borland.Delphi;

namespace Borland.Delphi.Units
{
    public delegate void _FinalizeHandler();

    public sealed partial class System
    {
        /// <summary>The exception being handled (Delphi's ExceptObject).</summary>
        public static object __n27183e02080b4dd4d85181a9;

        static readonly global::System.Collections.Generic.List<_FinalizeHandler> Finalizers = new global::System.Collections.Generic.List<_FinalizeHandler>();

        /// <summary>Registers a unit finalization; they run when the process ends.</summary>
        public static void __na72c6c8fc57917a5275fac75(_FinalizeHandler Handler)
        {
            lock (Finalizers)
            {
                if (Finalizers.Count == 0)
                    global::System.AppDomain.CurrentDomain.ProcessExit += delegate
                    {
                        for (int I = Finalizers.Count - 1; I >= 0; I--)
                            Finalizers[I]();
                    };
                Finalizers.Add(Handler);
            }
        }

        /// <summary>Ordinal string compare (Delphi's string comparison); nil equals ''.</summary>
        public static int __n5c13c701d68c16d38d30a747(string A, string B)
        {
            return string.CompareOrdinal(A ?? "", B ?? "");
        }

        /// <summary>The same compare under the name some units call it by.</summary>
        public static int CompareStr(string A, string B)
        {
            return __n5c13c701d68c16d38d30a747(A, B);
        }

        /// <summary>The metaclass of an object (Delphi's ClassType as a class reference).</summary>
        public static TClass __nef0726f7190bd53527b35cfc(object Obj)
        {
            return GetMetaFromObject(Obj);
        }

        static readonly global::System.Collections.Generic.Dictionary<global::System.Type, TClass> Metas = new global::System.Collections.Generic.Dictionary<global::System.Type, TClass>();

        /// <summary>The Meta object of a type: its nested metaclass whose FInstanceTypeHandle names the type, else a plain one.</summary>
        public static TClass GetMetaFromHandle(global::System.RuntimeTypeHandle Handle)
        {
            global::System.Type T = global::System.Type.GetTypeFromHandle(Handle);
            lock (Metas)
            {
                TClass Result;
                if (Metas.TryGetValue(T, out Result))
                    return Result;
                foreach (global::System.Type N in T.GetNestedTypes(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic))
                {
                    if (!typeof(TClass).IsAssignableFrom(N) || N.IsAbstract || N.ContainsGenericParameters)
                        continue;
                    global::System.Reflection.ConstructorInfo C = N.GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Type.EmptyTypes, null);
                    if (C == null)
                        continue;
                    TClass M = (TClass)C.Invoke(null);
                    if (M.FInstanceTypeHandle.Equals(Handle))
                    {
                        Result = M;
                        break;
                    }
                }
                if (Result == null)
                    Result = new __na21253d601aa31a4612b438b(Handle);
                Metas[T] = Result;
                return Result;
            }
        }

        public static TClass GetMetaFromObject(object Obj)
        {
            return Obj == null ? null : GetMetaFromHandle(Obj.GetType().TypeHandle);
        }

        /// <summary>Looks up a resource string "Unit:Name" in the unit class's static fields; the name itself when absent.</summary>
        public static string LoadResString(global::System.Type UnitType, string Ident)
        {
            string Name = Ident;
            int P = Ident.IndexOf(':');
            if (P >= 0)
                Name = Ident.Substring(P + 1);
            global::System.Reflection.FieldInfo F = UnitType.GetField(Name, global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Static);
            if (F != null && F.FieldType == typeof(string))
                return (string)F.GetValue(null);
            return Ident;
        }

        /// <summary>Other names the units load their resource strings by (as LoadResString).</summary>
        public static string __n1ed976cf218efd4876055e6d(global::System.Type UnitType, string Ident) { return LoadResString(UnitType, Ident); }

        public static string GetResourceString(global::System.Type UnitType, string Ident) { return LoadResString(UnitType, Ident); }

        public static string ResourceString(global::System.Type UnitType, string Ident) { return LoadResString(UnitType, Ident); }

        public static string LoadResourceString(global::System.Type UnitType, string Ident) { return LoadResString(UnitType, Ident); }

        /// <summary>Compares two strings by their characters' codes (less than, equal to or more than 0).</summary>
        public static int StrCmp(string S1, string S2) { return string.CompareOrdinal(S1 ?? "", S2 ?? ""); }

        /// <summary>Delphi's Pos: the 1-based place of SubStr in S, 0 when it is not there.</summary>
        public static int Pos(string SubStr, string S)
        {
            if (string.IsNullOrEmpty(SubStr) || S == null)
                return 0;
            return S.IndexOf(SubStr, global::System.StringComparison.Ordinal) + 1;
        }

        /// <summary>Delphi's UpCase: 'a'..'z' to upper case, any other character as it is.</summary>
        public static char UpCase(char Ch)
        {
            return Ch >= 'a' && Ch <= 'z' ? (char)(Ch - 32) : Ch;
        }

        /// <summary>Delphi's Copy: Count characters from the 1-based Index.</summary>
        public static string Copy(string S, int Index, int Count)
        {
            if (S == null)
                return "";
            if (Index < 1)
                Index = 1;
            if (Index > S.Length || Count <= 0)
                return "";
            if (Count > S.Length - Index + 1)
                Count = S.Length - Index + 1;
            return S.Substring(Index - 1, Count);
        }

        /// <summary>Copy under its compiled name.</summary>
        public static string __n96faef23f3f411bd0cf79c45(string S, int Index, int Count)
        {
            return Copy(S, Index, Count);
        }

        /// <summary>A character as a one-character string.</summary>
        public static string __n52585a4b315c98648166f32b(char C)
        {
            return C.ToString();
        }

        /// <summary>Delete: removes Count characters from S at the 1-based Index; nothing when Index is outside S.</summary>
        public static void __n69a0037439630d3c9fbaef53(ref string S, int Index, int Count)
        {
            if (S == null || Index < 1 || Index > S.Length || Count <= 0)
                return;
            if (Count > S.Length - Index + 1)
                Count = S.Length - Index + 1;
            S = S.Remove(Index - 1, Count);
        }

        /// <summary>Insert: puts Source into S at the 1-based Index (clamped to S's start and end).</summary>
        public static void __n82cadd7a30a501b551c24b94(string Source, ref string S, int Index)
        {
            if (S == null)
                S = "";
            if (Index < 1)
                Index = 1;
            if (Index > S.Length + 1)
                Index = S.Length + 1;
            S = S.Insert(Index - 1, Source ?? "");
        }

        /// <summary>Reads a short string (length byte, then ANSI characters).</summary>
        /// <summary>Names the file of a text file variable (a new one when F is nil).</summary>
        public static void AssignFile(ref Text F, string FileName)
        {
            if (F == null)
                F = new Text();
            F.FileName = FileName;
        }

        /// <summary>Creates (or empties) the text file and opens it for writing.</summary>
        public static void Rewrite(Text F)
        {
            F.Writer = new global::System.IO.StreamWriter(F.FileName, false);
        }

        /// <summary>Opens the text file for writing at its end.</summary>
        public static void Append(Text F)
        {
            F.Writer = new global::System.IO.StreamWriter(F.FileName, true);
        }

        public static void CloseFile(Text F)
        {
            if (F != null && F.Writer != null)
            {
                F.Writer.Dispose();
                F.Writer = null;
            }
        }

        /// <summary>The last I/O error code ({$I-}); I/O errors raise exceptions here, so it is 0.</summary>
        public static int IOResult()
        {
            return 0;
        }

        public static string ReadOf(byte[] Data)
        {
            if (Data == null || Data.Length == 0)
                return "";
            int Len = global::System.Math.Min((int)Data[0], Data.Length - 1);
            char[] C = new char[Len];
            for (int I = 0; I < Len; I++)
                C[I] = (char)Data[I + 1];
            return new string(C);
        }

        public static string ReadOf(byte[] Data, string AFormat, global::System.IFormatProvider AProvider)
        {
            return ReadOf(Data);
        }

        /// <summary>The ANSI bytes of a string.</summary>
        public static byte[] BytesOf(string S)
        {
            S = S ?? "";
            byte[] Result = new byte[S.Length];
            for (int I = 0; I < S.Length; I++)
                Result[I] = (byte)S[I];
            return Result;
        }

        /// <summary>Delphi's assertion failure (Assert(False, Message) as compiled): raises EAssertionFailed with the unit file and line.</summary>
        public static void __na9e2653a6652c9751c5e0669(string Message, string FileName, int LineNumber)
        {
            throw new Borland.Vcl.EAssertionFailed(Message + " (" + FileName + ", line " + LineNumber.ToString() + ")");
        }
    }
}
