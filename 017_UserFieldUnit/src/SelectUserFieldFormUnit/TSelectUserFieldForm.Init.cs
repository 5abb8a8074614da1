using NjXMLAddressManagerUnit;
using PelviZo;
using UserFieldManagerUnit;
using UserFieldUnit;

namespace SelectUserFieldFormUnit
{
    public partial class TSelectUserFieldForm
    {
        /// <summary>
        /// Lists the registered field types (TUserFieldManager, in their order) and works on a copy of the field's data:
        /// an existing field selects the type that handles its data and shows that type's settings; a new field selects
        /// none until the user picks one.
        /// </summary>
        internal void Init(TMEPStorageUnit aStorageUnit, TUserFieldData aFieldData, bool aNewField)
        {
            FStorageUnit = aStorageUnit;
            FFieldData.Assign(aFieldData);
            DescriptionEdit.Text = aFieldData.DisplayText;
            TUserFieldManager manager = TUserFieldManager.GetInstance();
            FieldListBox.Items.Clear();
            for (int i = 0; i < manager.Count; i++)
                FieldListBox.Items.Add(manager[i].Description);
            int index = aNewField ? -1 : manager.GetFieldIndex(aFieldData);
            FieldListBox.ItemIndex = index;
            InitFieldSettings(index >= 0 ? manager[index] : null);
        }

        /// <summary>
        /// Choosing a field type in the list starts the data from that type's defaults and shows its settings.
        /// </summary>
        public void FieldListBoxClick(object Sender)
        {
            int index = FieldListBox.ItemIndex;
            if (index < 0)
                return;
            TUserField field = TUserFieldManager.GetInstance()[index];
            field.GetDefaultData(FFieldData);
            InitFieldSettings(field);
        }
    }
}
