using System.Collections.Generic;
using Borland.Delphi;
using DelfEngineInterfaceUnit;
using DelfTypesUnit;

namespace DelfInterfaceUnit
{
    /// <summary>What the engine tells the host (by the engine's command numbers).</summary>
    [TUnitName("DelfInterfaceUnit")]
    public enum TDelfCommand
    {
        dcUnknown,
        dcGetData,
        dcListChildren,
        dcGetType,
        dcSetData
    }

    /// <summary>The engine's conversion questions while it reads stored data: a form or page, an attribute, the stored version.</summary>
    [TUnitName("DelfInterfaceUnit")]
    public enum TDelfConversionCommand
    {
        dccUnknown,
        dccFormOrPage,
        dccAttribute,
        dccVersion
    }

    /// <summary>A listener to what the engine tells the host (TDelfInterface.AddNotifyApp).</summary>
    [TUnitName("DelfInterfaceUnit")]
    public interface INotifyApp
    {
        void NotifyApp(TDelfCommand Command, TBinMsgArgObj BinMsgArgObj);
    }

    /// <summary>Answers a conversion question of the engine; true when the value at the message's path was converted.</summary>
    [TUnitName("DelfInterfaceUnit")]
    public delegate bool TDelfConversionEvent(TDelfConversionCommand Command, TBinMsgArgObj BinMsgArgObj);

    public partial class TDelfInterface
    {
        readonly List<INotifyApp> FNotifyApps = new List<INotifyApp>();
        IDelfEngineInterface FEngineInterface;

        /// <summary>Answers the engine's conversion questions; none answers "not converted".</summary>
        public TDelfConversionEvent OnConversion;

        /// <summary>The engine behind the interface; the C# engine's bridge unless another was set.</summary>
        public IDelfEngineInterface EngineInterface
        {
            get
            {
                if (FEngineInterface == null)
                    FEngineInterface = new DelfEngineCSharpApiInterfaceUnit.TDelfEngineCSharpApiInterface();
                return FEngineInterface;
            }
            set { FEngineInterface = value; }
        }

        public void AddNotifyApp(INotifyApp Listener)
        {
            FNotifyApps.Add(Listener);
        }

        public void RemoveNotifyApp(INotifyApp Listener)
        {
            FNotifyApps.Remove(Listener);
        }

        /// <summary>Tells each listener what the engine told the host, in the order they were added.</summary>
        public void NotifyApp(TDelfCommand Command, TBinMsgArgObj BinMsgArgObj)
        {
            foreach (INotifyApp Listener in FNotifyApps.ToArray())
                Listener.NotifyApp(Command, BinMsgArgObj);
        }

        public bool NotifyAppCnv(TDelfConversionCommand Command, TBinMsgArgObj BinMsgArgObj)
        {
            return OnConversion != null && OnConversion(Command, BinMsgArgObj);
        }

        public static TDelfCommand MapDelfCommandToEnum(int Command)
        {
            switch (Command)
            {
                case 301: return TDelfCommand.dcGetData;
                case 311: return TDelfCommand.dcListChildren;
                case 312: return TDelfCommand.dcGetType;
                case 317: return TDelfCommand.dcSetData;
                default: return TDelfCommand.dcUnknown;
            }
        }

        public static TDelfConversionCommand MapDelfConversionCommandToEnum(int Command)
        {
            switch (Command)
            {
                case 302: return TDelfConversionCommand.dccFormOrPage;
                case 317: return TDelfConversionCommand.dccAttribute;
                case 405: return TDelfConversionCommand.dccVersion;
                default: return TDelfConversionCommand.dccUnknown;
            }
        }
    }
}
