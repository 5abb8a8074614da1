// Stand-in for Borland.Vcl's TImageList (ImgList/Controls): a list of images that list views show by index; nothing is drawn.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TImageList : Component
    {
        public TImageList(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }
    }
}
