// Stand-in for Borland.Vcl's TMemo: a multi-line edit box whose Lines and Text are the same text (Text: the lines joined by line breaks, as the memo's window text).
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TMemo : TCustomEdit
    {
        readonly TStringList FLines = new TStringList();

        public bool WordWrap = true;
        public int ScrollBars;
        public bool WantReturns = true;

        public TMemo(Component AOwner) : base(AOwner) { }

        public TStrings Lines { get { return FLines; } }

        /// <summary>EM_GETRECT: the formatting rectangle, the whole client area here.</summary>
        public override int Perform(uint Msg, System.IntPtr WParam, ref object LParam)
        {
            if (Msg == 0xB2)
                LParam = new TRect(0, 0, ClientWidth, ClientHeight);
            return 0;
        }

        public override string Text
        {
            get
            {
                string[] L = new string[FLines.Count];
                for (int I = 0; I < L.Length; I++)
                    L[I] = FLines[I];
                return string.Join("\r\n", L);
            }
            set { FLines.Text = value ?? ""; Changed(); }
        }
    }
}
