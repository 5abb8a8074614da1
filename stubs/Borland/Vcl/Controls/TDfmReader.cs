// Stand-in for the VCL's form streaming (InitInheritedComponent): reads a form's .dfm text from its assembly, creates the components, sets their properties (collections item by item) and joins the events to the form's methods by name.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Borland.Vcl
{
    /// <summary>
    /// Reads a form in one pass, unlike the VCL's reader. It reads only the first .dfm text found
    /// walking up from the form's class, whereas InitInheritedComponent reads every ancestor's
    /// view, oldest first. It sets each property as its line is read, with no csLoading state and
    /// no Loaded call afterwards. It also looks up a component reference at once, where the VCL
    /// defers references until the whole form is read, so a reference to a component declared later
    /// in the view may be looked up before that component exists.
    /// </summary>
    internal static class TDfmReader
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase;

        /// <summary>Reads the view named "&lt;class name&gt;.dfm" (for the form's or frame's class or its ancestors) into Form; no view leaves the form as it is.</summary>
        public static void ReadForm(TWinControl Form, Type FormType)
        {
            for (Type T = FormType; T != null && T != typeof(TCustomForm) && T != typeof(TFrame) && T != typeof(TCustomFrame); T = T.BaseType)
            {
                string Text = FindView(T);
                if (Text == null)
                    continue;
                List<string> Lines = new List<string>();
                foreach (string L in Text.Replace("\r", "").Split('\n'))
                    if (L.Trim().Length > 0)
                        Lines.Add(L.Trim());
                int I = 0;
                ReadObject(Form, Form, null, Lines, ref I, true);
                return;
            }
        }

        static string FindView(Type T)
        {
            Assembly A = T.Assembly;
            foreach (string N in A.GetManifestResourceNames())
                if (N == T.Name + ".dfm" || N.EndsWith("." + T.Name + ".dfm", StringComparison.Ordinal))
                    using (StreamReader R = new StreamReader(A.GetManifestResourceStream(N)))
                        return R.ReadToEnd();
            return null;
        }

        static void ReadObject(TWinControl Form, object Target, TWinControl Parent, List<string> Lines, ref int I, bool IsRoot)
        {
            // "object Name: TClass" (or "inherited Name: TClass")
            string Head = Lines[I++];
            int Sp = Head.IndexOf(' ');
            string Decl = Head.Substring(Sp + 1);
            int Colon = Decl.IndexOf(':');
            string Name = Colon >= 0 ? Decl.Substring(0, Colon).Trim() : "";
            string ClassName = Colon >= 0 ? Decl.Substring(Colon + 1).Trim() : Decl.Trim();
            if (!IsRoot)
            {
                Target = TComponentHelper.FindComponent(Form, Name);
                if (Target == null)
                {
                    Type CT = FindClass(ClassName, Form.GetType());
                    Target = Activator.CreateInstance(CT, new object[] { Form });
                    if (Target is TControl)
                        ((TControl)Target).Name = Name;
                    else
                        TComponentHelper.SetName((Component)Target, Name);
                }
                FieldInfo F = Form.GetType().GetField(Name, Members);
                if (F != null && F.FieldType.IsInstanceOfType(Target))
                    F.SetValue(Form, Target);
                if (Target is TControl && Parent != null)
                    ((TControl)Target).Parent = Parent;
            }
            while (I < Lines.Count)
            {
                string L = Lines[I];
                if (L == "end")
                {
                    I++;
                    return;
                }
                if (L.StartsWith("object ", StringComparison.Ordinal) || L.StartsWith("inherited ", StringComparison.Ordinal))
                {
                    ReadObject(Form, null, Target as TWinControl, Lines, ref I, false);
                    continue;
                }
                I++;
                int Eq = L.IndexOf('=');
                string Prop = L.Substring(0, Eq).Trim();
                string Value = L.Substring(Eq + 1).Trim();
                if (Value == "(")
                {
                    List<string> Items = new List<string>();
                    while (true)
                    {
                        string Item = Lines[I++];
                        bool Last = Item.EndsWith(")", StringComparison.Ordinal);
                        if (Last)
                            Item = Item.Substring(0, Item.Length - 1);
                        if (Item.Length > 0)
                            Items.Add(ParseString(Item));
                        if (Last)
                            break;
                    }
                    // The listed strings are added to the list as it stands; the VCL's TStrings
                    // reading clears the list first.
                    TStrings S = GetPath(Target, Prop.Substring(0, Prop.LastIndexOf('.'))) as TStrings;
                    foreach (string Item in Items)
                        S.Add(Item);
                    continue;
                }
                if (Value.StartsWith("<", StringComparison.Ordinal))
                {
                    // Items are added to the collection as it stands, each by an Add whose
                    // parameters take the same-named properties; the VCL's reader clears the
                    // collection before reading items and makes each with the parameterless Add.
                    ReadCollection(Form, GetPath(Target, Prop), Value == "<>", Lines, ref I);
                    continue;
                }
                SetProperty(Form, Target, Prop, Value);
            }
        }

        /// <summary>
        /// A collection property: "item ... end" blocks up to "end&gt;". Each item is made by the collection's Add, whose
        /// parameters take the item's properties of the same name; the item's other properties are set on what Add returns.
        /// </summary>
        static void ReadCollection(TWinControl Form, object Collection, bool Empty, List<string> Lines, ref int I)
        {
            bool Done = Empty;
            while (!Done)
            {
                I++; // "item"
                List<KeyValuePair<string, string>> Props = new List<KeyValuePair<string, string>>();
                while (true)
                {
                    string L = Lines[I++];
                    if (L == "end" || L == "end>")
                    {
                        Done = L == "end>";
                        break;
                    }
                    int Eq = L.IndexOf('=');
                    Props.Add(new KeyValuePair<string, string>(L.Substring(0, Eq).Trim(), L.Substring(Eq + 1).Trim()));
                }
                MethodInfo Add = Collection.GetType().GetMethod("Add", BindingFlags.Public | BindingFlags.Instance);
                ParameterInfo[] Params = Add.GetParameters();
                object[] Args = new object[Params.Length];
                for (int P = 0; P < Params.Length; P++)
                {
                    int K = Props.FindIndex(KV => string.Equals(KV.Key, Params[P].Name, StringComparison.OrdinalIgnoreCase));
                    if (K >= 0)
                    {
                        Args[P] = Convert(Form, Params[P].ParameterType, Props[K].Value);
                        Props.RemoveAt(K);
                    }
                }
                object Item = Add.Invoke(Collection, Args);
                foreach (KeyValuePair<string, string> KV in Props)
                    SetProperty(Form, Item, KV.Key, KV.Value);
            }
        }

        /// <summary>
        /// The VCL finds a class among the form's field types and the registered classes and raises
        /// EClassNotFound. This searches the form's assembly and this one by simple name and throws
        /// a plain Exception.
        /// </summary>
        static Type FindClass(string ClassName, Type FormType)
        {
            foreach (Assembly A in new Assembly[] { FormType.Assembly, typeof(TControl).Assembly })
                foreach (Type T in A.GetTypes())
                    if (T.Name == ClassName && typeof(Component).IsAssignableFrom(T))
                        return T;
            throw new Exception("Class " + ClassName + " not found");
        }

        static object GetPath(object Target, string Path)
        {
            foreach (string P in Path.Split('.'))
                Target = GetMember(Target, P);
            return Target;
        }

        static object GetMember(object Target, string Name)
        {
            PropertyInfo P = Target.GetType().GetProperty(Name, Members);
            if (P != null)
                return P.GetValue(Target, null);
            FieldInfo F = Target.GetType().GetField(Name, Members);
            if (F != null)
                return F.GetValue(Target);
            throw new Exception("Property " + Name + " does not exist on " + Target.GetType().Name);
        }

        static void SetProperty(TWinControl Form, object Target, string Prop, string Value)
        {
            int Dot = Prop.LastIndexOf('.');
            if (Dot >= 0)
            {
                Target = GetPath(Target, Prop.Substring(0, Dot));
                Prop = Prop.Substring(Dot + 1);
            }
            // TComponent's Tag (kept beside the component)
            if (Prop == "Tag" && Target is Component)
            {
                TComponentHelper.SetTag((Component)Target, int.Parse(Value, CultureInfo.InvariantCulture));
                return;
            }
            PropertyInfo P = Target.GetType().GetProperty(Prop, Members);
            FieldInfo F = P == null ? Target.GetType().GetField(Prop, Members) : null;
            if (P == null && F == null)
                throw new Exception("Property " + Prop + " does not exist on " + Target.GetType().Name);
            Type T = P != null ? P.PropertyType : F.FieldType;
            object V = Convert(Form, T, Value);
            if (P != null)
                P.SetValue(Target, V, null);
            else
                F.SetValue(Target, V);
        }

        static object Convert(TWinControl Form, Type T, string Value)
        {
            if (typeof(Delegate).IsAssignableFrom(T))
                return Delegate.CreateDelegate(T, Form, Value, true);
            if (T == typeof(string))
                return ParseString(Value);
            if (T == typeof(TModalResult))
                return (TModalResult)int.Parse(Value, CultureInfo.InvariantCulture);
            if (T == typeof(bool))
                return string.Equals(Value, "True", StringComparison.OrdinalIgnoreCase);
            if (T.IsEnum)
            {
                if (Value.StartsWith("[", StringComparison.Ordinal))
                {
                    long Bits = 0;
                    foreach (string E in Value.Trim('[', ']').Split(','))
                        if (E.Trim().Length > 0)
                            Bits |= System.Convert.ToInt64(Enum.Parse(T, E.Trim(), true));
                    return Enum.ToObject(T, Bits);
                }
                int N;
                if (int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out N))
                    return Enum.ToObject(T, N);
                return Enum.Parse(T, Value, true);
            }
            if (T.IsPrimitive)
                return System.Convert.ChangeType(double.Parse(Value, CultureInfo.InvariantCulture), T, CultureInfo.InvariantCulture);
            MethodInfo FromInt = T.IsValueType ? T.GetMethod("op_Implicit", new Type[] { typeof(int) }) : null;
            if (FromInt != null)
                return FromInt.Invoke(null, new object[] { int.Parse(Value, CultureInfo.InvariantCulture) });
            return TComponentHelper.FindComponent(Form, Value);
        }

        /// <summary>A .dfm string: 'quoted' parts, #nnn characters, joined with +.</summary>
        static string ParseString(string Value)
        {
            System.Text.StringBuilder B = new System.Text.StringBuilder();
            int I = 0;
            while (I < Value.Length)
            {
                char C = Value[I];
                if (C == '\'')
                {
                    I++;
                    while (I < Value.Length)
                    {
                        if (Value[I] == '\'')
                        {
                            if (I + 1 < Value.Length && Value[I + 1] == '\'')
                            {
                                B.Append('\'');
                                I += 2;
                                continue;
                            }
                            I++;
                            break;
                        }
                        B.Append(Value[I++]);
                    }
                }
                else if (C == '#')
                {
                    int S = ++I;
                    while (I < Value.Length && char.IsDigit(Value[I]))
                        I++;
                    B.Append((char)int.Parse(Value.Substring(S, I - S), CultureInfo.InvariantCulture));
                }
                else
                    I++;
            }
            return B.ToString();
        }
    }
}
