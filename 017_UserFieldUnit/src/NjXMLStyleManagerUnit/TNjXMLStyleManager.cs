using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;

namespace NjXMLStyleManagerUnit
{
    /// <summary>
    /// The styles of a document generator template, kept as one XML document (root "styles"). The frames that edit the
    /// template's nodes hand the styles to their views (WriteXMLToStream) and hear when they change: each change is
    /// told twice, dscBeforeChange (the frames save their pending edits) and dscChanged (they send the new styles).
    /// </summary>
    [TUnitName("NjXMLStyleManagerUnit")]
    public class TNjXMLStyleManager
    {
        public delegate void TDGDStyleEvent(TNjXMLStyleManager Sender, TDGDStyleCommand Command, object Data);

        internal readonly List<TDGDStyleEvent> FObservers = new List<TDGDStyleEvent>();
        internal IXMLDocument FStyles;

        public TNjXMLStyleManager()
        {
            FStyles = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            FStyles.SetEncoding("utf-8");
            FStyles.AddChild("styles");
        }

        public void AddObserver(TDGDStyleEvent aEvent)
        {
            FObservers.Add(aEvent);
        }

        public void RemoveObserver(TDGDStyleEvent aEvent)
        {
            FObservers.Remove(aEvent);
        }

        /// <summary>
        /// Takes the styles from an XML text with the "styles" root, telling the observers before and after.
        /// </summary>
        public void LoadFromXML(string aXml)
        {
            DoStyleEvent(TDGDStyleCommand.dscBeforeChange, null);
            FStyles.LoadFromXML(aXml);
            DoStyleEvent(TDGDStyleCommand.dscChanged, null);
        }

        public void WriteXMLToStream(TStream aStream)
        {
            FStyles.SaveToStream(aStream);
        }

        internal void DoStyleEvent(TDGDStyleCommand aCommand, object aData)
        {
            foreach (TDGDStyleEvent observer in FObservers.ToArray())
                observer(this, aCommand, aData);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
