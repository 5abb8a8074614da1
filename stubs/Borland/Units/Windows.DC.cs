// Stand-in for Borland.Vcl.Units.Windows: device-context state (capabilities, mapping mode, window and viewport origin and extent, saved states) and file deletion.
// The canvases are bitmaps at the screen's resolution that draw from their top left: a device context keeps the mapping it is given and hands it back, and nothing is drawn through it.
using System;
using System.Collections.Generic;
using System.IO;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public const int HORZRES = 8;
        public const int VERTRES = 10;
        public const int LOGPIXELSX = 88;
        public const int LOGPIXELSY = 90;
        public const int PHYSICALOFFSETX = 112;
        public const int PHYSICALOFFSETY = 113;
        public const int DESKTOPVERTRES = 117;
        public const int MM_TEXT = 1;
        public const int MM_ANISOTROPIC = 8;

        class TDCState
        {
            public int MapMode = MM_TEXT;
            public TPoint WindowOrg, ViewportOrg;
            public TSize WindowExt = new TSize(1, 1), ViewportExt = new TSize(1, 1);

            public TDCState Copy() { return (TDCState)MemberwiseClone(); }
        }

        static readonly Dictionary<IntPtr, TDCState> DCStates = new Dictionary<IntPtr, TDCState>();
        static readonly Dictionary<IntPtr, List<TDCState>> SavedDCStates = new Dictionary<IntPtr, List<TDCState>>();

        static TDCState State(IntPtr DC)
        {
            TDCState S;
            if (!DCStates.TryGetValue(DC, out S))
                DCStates[DC] = S = new TDCState();
            return S;
        }

        /// <summary>A canvas' capabilities: 96 dpi, its bitmap's size, no unprintable margin; 0 for an unknown device context or index.</summary>
        public static int GetDeviceCaps(IntPtr DC, int Index)
        {
            TCanvas Canvas = TCanvas.FromHandle(DC);
            if (Canvas == null)
                return 0;
            switch (Index)
            {
                case LOGPIXELSX:
                case LOGPIXELSY: return 96;
                case HORZRES: return Canvas.FBitmap.Width;
                case VERTRES:
                case DESKTOPVERTRES: return Canvas.FBitmap.Height;
                default: return 0;
            }
        }

        /// <summary>Sets the mapping mode; the one before.</summary>
        public static int SetMapMode(IntPtr DC, int Mode)
        {
            lock (DCStates)
            {
                TDCState S = State(DC);
                int Old = S.MapMode;
                S.MapMode = Mode;
                return Old;
            }
        }

        public static bool GetWindowOrgEx(IntPtr DC, out TPoint Point)
        {
            lock (DCStates)
                Point = State(DC).WindowOrg;
            return true;
        }

        public static bool SetWindowOrgEx(IntPtr DC, int X, int Y, IntPtr Point)
        {
            lock (DCStates)
                State(DC).WindowOrg = new TPoint(X, Y);
            return true;
        }

        public static bool GetViewportOrgEx(IntPtr DC, out TPoint Point)
        {
            lock (DCStates)
                Point = State(DC).ViewportOrg;
            return true;
        }

        public static bool SetViewportOrgEx(IntPtr DC, int X, int Y, IntPtr Point)
        {
            TPoint Old;
            return SetViewportOrgEx(DC, X, Y, out Old);
        }

        /// <summary>Sets the viewport origin; Point gets the one before.</summary>
        public static bool SetViewportOrgEx(IntPtr DC, int X, int Y, out TPoint Point)
        {
            lock (DCStates)
            {
                TDCState S = State(DC);
                Point = S.ViewportOrg;
                S.ViewportOrg = new TPoint(X, Y);
            }
            return true;
        }

        public static bool GetWindowExtEx(IntPtr DC, out TSize Size)
        {
            lock (DCStates)
                Size = State(DC).WindowExt;
            return true;
        }

        public static bool SetWindowExtEx(IntPtr DC, int X, int Y, IntPtr Size)
        {
            lock (DCStates)
                State(DC).WindowExt = new TSize(X, Y);
            return true;
        }

        public static bool GetViewportExtEx(IntPtr DC, out TSize Size)
        {
            lock (DCStates)
                Size = State(DC).ViewportExt;
            return true;
        }

        public static bool SetViewportExtEx(IntPtr DC, int X, int Y, IntPtr Size)
        {
            lock (DCStates)
                State(DC).ViewportExt = new TSize(X, Y);
            return true;
        }

        /// <summary>Saves the device context's state; the saved level (from 1).</summary>
        public static int SaveDC(IntPtr DC)
        {
            lock (DCStates)
            {
                List<TDCState> Saved;
                if (!SavedDCStates.TryGetValue(DC, out Saved))
                    SavedDCStates[DC] = Saved = new List<TDCState>();
                Saved.Add(State(DC).Copy());
                return Saved.Count;
            }
        }

        /// <summary>Puts back the state saved at the level (a negative level counts back from the last); false when there is none.</summary>
        public static bool RestoreDC(IntPtr DC, int SavedDC)
        {
            lock (DCStates)
            {
                List<TDCState> Saved;
                if (!SavedDCStates.TryGetValue(DC, out Saved))
                    return false;
                int Level = SavedDC < 0 ? Saved.Count + SavedDC + 1 : SavedDC;
                if (Level < 1 || Level > Saved.Count)
                    return false;
                DCStates[DC] = Saved[Level - 1];
                Saved.RemoveRange(Level - 1, Saved.Count - Level + 1);
                return true;
            }
        }

        /// <summary>Deletes the file; false when there was none.</summary>
        public static bool DeleteFile(string FileName)
        {
            if (!File.Exists(FileName))
                return false;
            File.Delete(FileName);
            return true;
        }
    }
}
