/*
 * Holds a node frame's default state in two fields and defines its inert default commands. The
 * change flag is read and written only through a virtual getter and setter, so a frame kind that
 * overrides them decides what the AnythingChanged property reports. The add-field flag is written
 * by one method and read by a property.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using NjXMLAddressManagerUnit;

namespace IdBaseFrameUnit
{
    /// <summary>
    /// What every node frame offers the document generator's editor: whether anything changed, saving into the node,
    /// help, and the editing commands. A frame kind overrides the commands it supports (and says so in the Can...
    /// methods); here each command does nothing and none is offered.
    /// </summary>
    public abstract partial class TIdBaseFrame
    {
        /// <summary>
        /// Backing value of the default change flag; a frame kind that overrides the getter or
        /// setter may not use it at all.
        /// </summary>
        internal bool FAnythingChanged;
        /// <summary>
        /// Starts false and is written only by SetShowAddFieldButton.
        /// </summary>
        internal bool FShowAddFieldButton;

        protected internal virtual bool GetAnythingChanged() { return FAnythingChanged; }
        protected internal virtual void SetAnythingChanged([In] bool Value) { FAnythingChanged = Value; }

        /// <summary>
        /// Both accessors go through the virtual methods above rather than the field, so an
        /// override is honoured on every read and write.
        /// </summary>
        public bool AnythingChanged
        {
            get { return GetAnythingChanged(); }
            set { SetAnythingChanged(value); }
        }

        public bool ShowAddFieldButton
        {
            get { return FShowAddFieldButton; }
        }

        /// <summary>
        /// The only writer of the flag, since the property has no setter.
        /// </summary>
        public void SetShowAddFieldButton(bool Value) { FShowAddFieldButton = Value; }

        /// <summary>
        /// The base frame writes nothing into the node.
        /// </summary>
        public virtual void SaveData() { }
        /// <summary>
        /// Returns false because the base frame shows no help.
        /// </summary>
        public virtual bool ShowHelp() { return false; }
        /// <summary>
        /// Visits no addresses here, whatever kinds are asked for.
        /// </summary>
        public virtual void IterateAddressesEx(TNjXmlAddressConverter AddressConverter, TAddressKinds AddressKinds) { }

        /// <summary>
        /// From here on, each command does nothing until a frame kind overrides it, and each Can...
        /// query returns false, reporting that command as unavailable.
        /// </summary>
        public virtual void InsertField() { }
        public virtual bool CanInsertField() { return false; }
        public virtual void InsertUserField() { }
        public virtual bool CanInsertUserField() { return false; }
        public virtual void InsertTOCField() { }
        public virtual bool CanInsertTOCField() { return false; }
        public virtual void ModifyTOCField() { }
        public virtual bool CanModifyTOCField() { return false; }
        public virtual void InsertSection() { }
        public virtual bool CanInsertSection() { return false; }
        public virtual void ModifyField() { }
        public virtual bool CanModifyField() { return false; }
        public virtual void DeleteField() { }
        public virtual bool CanDeleteField() { return false; }
        public virtual void ModifySection() { }
        public virtual bool CanModifySection() { return false; }
        public virtual void DeleteSection() { }
        public virtual bool CanDeleteSection() { return false; }
        public virtual void EditNodeSettings() { }
        public virtual bool CanEditNodeSettings() { return false; }
        public virtual void InsertEnumeratField() { }
        public virtual bool CanInsertEnumeratField() { return false; }
        public virtual void ModifyEnumeratField() { }
        public virtual bool CanModifyEnumeratField() { return false; }
        public virtual void ShowFontDialog() { }
        public virtual bool CanShowFontDialog() { return false; }
        public virtual void ShowParagraphDialog() { }
        public virtual bool CanShowParagraphDialog() { return false; }
        public virtual void ShowTabDialog() { }
        public virtual bool CanShowTabDialog() { return false; }
        public virtual void ShowCellDialog() { }
        public virtual bool CanShowCellDialog() { return false; }
        public virtual void ToggleUsePageBreakNode() { }
        /// <summary>
        /// Checked is left as the caller passed it, and the false result reports the toggle as
        /// unavailable.
        /// </summary>
        public virtual bool CanUsePageBreakNode(ref bool Checked) { return false; }
        public virtual void InsertPageBreak() { }
        public virtual bool CanInsertPageBreak() { return false; }
        /// <summary>
        /// Unlike most commands here, InsertPageNumberField, Cut, Copy and Paste have no Can...
        /// query beside them.
        /// </summary>
        public virtual void InsertPageNumberField() { }
        public virtual void InsertPicture() { }
        public virtual bool CanInsertPicture() { return false; }
        public virtual void Cut() { }
        public virtual void Copy() { }
        public virtual void Paste() { }
    }
}
