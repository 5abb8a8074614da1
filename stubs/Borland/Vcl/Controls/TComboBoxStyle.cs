// Stand-in for Borland.Vcl's TComboBoxStyle: how a combo box shows its list (typed text or list only).
namespace Borland.Vcl
{
    public enum TComboBoxStyle { csDropDown, csSimple, csDropDownList, csOwnerDrawFixed, csOwnerDrawVariable }
}
