// Stand-in for Borland.Vcl's TWinControl (part): SelectFirst, the focus on the first control in the tab order that takes it.
namespace Borland.Vcl
{
    public partial class TWinControl
    {
        /// <summary>Focuses the first control below this one (depth first, in the order they were placed) that is a tab stop and can take the focus.</summary>
        public void SelectFirst()
        {
            TWinControl First = FindFirst(this);
            if (First != null)
                First.SetFocus();
        }

        static TWinControl FindFirst(TWinControl Parent)
        {
            for (int I = 0; I < Parent.ControlCount; I++)
            {
                TWinControl Child = Parent.get_Controls(I) as TWinControl;
                if (Child == null)
                    continue;
                if (Child.TabStop && Child.CanFocus())
                    return Child;
                TWinControl Found = FindFirst(Child);
                if (Found != null)
                    return Found;
            }
            return null;
        }
    }
}
