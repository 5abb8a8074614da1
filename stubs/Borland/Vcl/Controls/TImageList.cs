// Stand-in for Borland.Vcl's TImageList (ImgList/Controls): a list of images that list views show by index; nothing is drawn.
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TImageList : Component
    {
        public TImageList(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        private readonly List<TBitmap> FImages = new List<TBitmap>();

        public int Width { get; set; } = 16;
        public int Height { get; set; } = 16;
        public bool Masked { get; set; } = true;

        /// <summary>Adds a copy of the image (the mask is not kept); returns its index.</summary>
        public int Add(TBitmap Image, TBitmap Mask)
        {
            TBitmap Copy = new TBitmap();
            if (Image != null && Image.Image != null)
                Copy.Image = (System.Drawing.Image)Image.Image.Clone();
            FImages.Add(Copy);
            return FImages.Count - 1;
        }

        /// <summary>Copies the image at Index into Image; false (Image left as it is) when the list has no such image.</summary>
        public bool GetBitmap(int Index, TBitmap Image)
        {
            if (Index < 0 || Index >= FImages.Count || FImages[Index].Image == null)
                return false;
            Image.Image = (System.Drawing.Image)FImages[Index].Image.Clone();
            return true;
        }
    }
}
