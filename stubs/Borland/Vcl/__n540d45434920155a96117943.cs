// Stand-in for Borland.Vcl's component-streaming interface that TComponent descendants implement explicitly (the same members as IDesignerHook, under the name 007, 043 and 048 use).
using System.ComponentModel;

namespace Borland.Vcl
{
    public interface __n540d45434920155a96117943
    {
        void Loaded();
        void SetName(string NewName);
        void GetChildren(TGetChildProc Proc, Component Root);
        Component GetChildOwner();
        Component GetChildParent();
        void Notification(Component AComponent, TOperation Operation);
        void PaletteCreated();
        void ReadState(TReader Reader);
        void SetChildOrder(Component Child, int Order);
        void Updating();
        void Updated();
        void ValidateRename(Component AComponent, string CurName, string NewName);
        void ValidateContainer(Component AComponent);
        void ValidateInsert(Component AComponent);
        void WriteState(TWriter Writer);
    }
}
