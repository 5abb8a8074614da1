using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace MvModelUnit
{
    public delegate void TInitModelManagerEvent(TModelManager Sender);
    public delegate bool TAddressDidNotExistEvent(TModelManager Sender, IAddress Address);
    public delegate void TManagerLoadedEvent(TModelManager Sender, [In] string AppVersion, [In] string FileAppVersion);
    public delegate void TManagerChangeEvent(TModelManager Sender);

    public partial class TModelManager
    {
        internal TMd FModel;
        internal bool FChanged;
        internal TObserverList FObserverList;
        internal TInitModelManagerEvent FOnInit;
        internal TAddressDidNotExistEvent FOnAddressDidNotExist;
        internal TManagerLoadedEvent FOnManagerLoaded;
        internal TManagerChangeEvent FOnChanged;
        protected internal bool Disposed_;

        /// <summary>The ids on the path being read, for the message of a failed load.</summary>
        internal static TStringList FLastReadPath;
        /// <summary>The model being written, for the message of a failed save.</summary>
        internal static TMd FLastWrittenMd;
        internal static IReadMdFilter FReadMdFilter;

        /// <summary>
        /// Tells the observers of a model of this manager that it changed.
        /// </summary>
        internal void NotifyModelChanged(TMd Md, TObserverEvent Event)
        {
            if (FObserverList != null)
                FObserverList.NotifyObservers(Md, Event);
        }
    }
}
