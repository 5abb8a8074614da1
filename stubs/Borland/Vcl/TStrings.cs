// Stand-in for Borland.Vcl's TStrings: Delphi's string list API (Text, CommaText, Name=Value pairs, files).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Borland.Vcl
{
    public enum TDuplicates { dupIgnore, dupAccept, dupError }

    public abstract partial class TStrings : IDisposable
    {
        public abstract int Count { get; }
        public abstract string get_Strings(int Index);
        public abstract void set_Strings(int Index, string Value);
        public abstract object get_Objects(int Index);
        public abstract void set_Objects(int Index, object Value);
        public abstract int AddObject(string S, object AObject);
        public abstract void Insert(int Index, string S);
        public abstract void Delete(int Index);
        public abstract void Clear();

        public char NameValueSeparator = '=';
        public string LineBreak = "\r\n";
        int FUpdateCount;
        public char Delimiter = ',';

        /// <summary>Only the Delimiter parts DelimitedText/CommaText (spaces stay inside an item).</summary>
        public bool StrictDelimiter;
        public char QuoteChar = '"';

        public string this[int Index]
        {
            get { return get_Strings(Index); }
            set { set_Strings(Index, value); }
        }

        public virtual int Add(string S) { return AddObject(S, null); }
        public void Append(string S) { Add(S); }

        /// <summary>
        /// Only counts; the VCL also calls SetUpdateState when the count leaves or returns to zero.
        /// </summary>
        public void BeginUpdate() { FUpdateCount++; }

        public void EndUpdate() { FUpdateCount--; }

        /// <summary>Reads the lines from the stream's position on, in the system's code page (or as its byte order mark says).</summary>
        public void LoadFromStream(TStream Stream)
        {
            LoadFromStream(Stream, null);
        }

        /// <summary>Replaces the lines with the text from the stream's position to its end; a null Encoding is taken from a byte-order mark (else the system code page).</summary>
        public virtual void LoadFromStream(TStream Stream, Encoding Encoding)
        {
            byte[] B = new byte[Stream.Size - Stream.Position];
            Stream.ReadBuffer(B, B.Length);
            using (StreamReader R = new StreamReader(new MemoryStream(B), Encoding ?? Encoding.Default, Encoding == null))
                Text = R.ReadToEnd();
        }

        public virtual int IndexOf(string S)
        {
            for (int I = 0; I < Count; I++)
                if (string.Equals(get_Strings(I), S, StringComparison.OrdinalIgnoreCase))
                    return I;
            return -1;
        }

        public int IndexOfName(string Name)
        {
            for (int I = 0; I < Count; I++)
            {
                string S = get_Strings(I);
                int P = S.IndexOf(NameValueSeparator);
                if (P >= 0 && string.Equals(S.Substring(0, P), Name, StringComparison.OrdinalIgnoreCase))
                    return I;
            }
            return -1;
        }

        public string get_Names(int Index)
        {
            string S = get_Strings(Index);
            int P = S.IndexOf(NameValueSeparator);
            return P >= 0 ? S.Substring(0, P) : "";
        }

        public string get_ValueFromIndex(int Index)
        {
            string S = get_Strings(Index);
            int P = S.IndexOf(NameValueSeparator);
            return P >= 0 ? S.Substring(P + 1) : "";
        }

        /// <summary>Sets the value of the name=value item at Index; an empty value deletes the item.</summary>
        public void set_ValueFromIndex(int Index, string Value)
        {
            if (string.IsNullOrEmpty(Value))
                Delete(Index);
            else
                set_Strings(Index, get_Names(Index) + NameValueSeparator + Value);
        }

        public string get_Values(string Name)
        {
            int I = IndexOfName(Name);
            return I >= 0 ? get_ValueFromIndex(I) : "";
        }

        public void set_Values(string Name, string Value)
        {
            int I = IndexOfName(Name);
            if (string.IsNullOrEmpty(Value))
            {
                if (I >= 0)
                    Delete(I);
            }
            else if (I < 0)
                Add(Name + NameValueSeparator + Value);
            else
                set_Strings(I, Name + NameValueSeparator + Value);
        }

        public virtual string Text
        {
            get
            {
                StringBuilder B = new StringBuilder();
                for (int I = 0; I < Count; I++)
                    B.Append(get_Strings(I)).Append("\r\n");
                return B.ToString();
            }
            set
            {
                Clear();
                if (string.IsNullOrEmpty(value))
                    return;
                string[] Lines = value.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
                int N = Lines.Length;
                if (value.EndsWith("\n") || value.EndsWith("\r"))
                    N--;
                for (int I = 0; I < N; I++)
                    Add(Lines[I]);
            }
        }

        public string DelimitedText
        {
            get
            {
                StringBuilder B = new StringBuilder();
                for (int I = 0; I < Count; I++)
                {
                    if (I > 0)
                        B.Append(Delimiter);
                    string S = get_Strings(I);
                    if (StrictDelimiter ? S.IndexOfAny(new[] { Delimiter, QuoteChar }) >= 0
                        : S.Length == 0 || S.IndexOfAny(new[] { Delimiter, ' ', QuoteChar, '\r', '\n' }) >= 0)
                        S = QuoteChar + S.Replace(QuoteChar.ToString(), new string(QuoteChar, 2)) + QuoteChar;
                    B.Append(S);
                }
                return B.ToString();
            }
            set
            {
                Clear();
                string V = value ?? "";
                int P = 0;
                while (P < V.Length)
                {
                    while (!StrictDelimiter && P < V.Length && V[P] > '\0' && V[P] <= ' ')
                        P++;
                    if (P >= V.Length)
                        break;
                    StringBuilder B = new StringBuilder();
                    if (V[P] == QuoteChar)
                    {
                        P++;
                        while (P < V.Length)
                        {
                            if (V[P] == QuoteChar)
                            {
                                if (P + 1 < V.Length && V[P + 1] == QuoteChar) { B.Append(QuoteChar); P += 2; continue; }
                                P++;
                                break;
                            }
                            B.Append(V[P++]);
                        }
                    }
                    else
                        while (P < V.Length && (StrictDelimiter || V[P] > ' ') && V[P] != Delimiter)
                            B.Append(V[P++]);
                    Add(B.ToString());
                    while (!StrictDelimiter && P < V.Length && V[P] > '\0' && V[P] <= ' ')
                        P++;
                    if (P < V.Length && V[P] == Delimiter)
                        P++;
                }
            }
        }

        public string CommaText
        {
            // Only Delimiter is switched to a comma; the VCL also sets QuoteChar to a double quote
            // for the call.
            get { char D = Delimiter; Delimiter = ','; try { return DelimitedText; } finally { Delimiter = D; } }
            set { char D = Delimiter; Delimiter = ','; try { DelimitedText = value; } finally { Delimiter = D; } }
        }

        public virtual void Assign(TStrings Source)
        {
            // Only the items are copied; the VCL's Assign also takes over the source's Delimiter,
            // QuoteChar and NameValueSeparator.
            Clear();
            for (int I = 0; I < Source.Count; I++)
                AddObject(Source.get_Strings(I), Source.get_Objects(I));
        }

        public void LoadFromFile(string FileName)
        {
            Text = File.ReadAllText(FileName, Encoding.Default);
        }

        public void Free() { Dispose(); }

        public virtual void Dispose() { }
    }
}
