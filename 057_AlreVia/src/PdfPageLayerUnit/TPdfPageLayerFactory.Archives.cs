/*
 * Implements the layer factory interface's input and output archive properties explicitly, each
 * get and set forwarding to the class's own get_ and set_ accessor methods.
 */
using FileArchiveInterface;
using PageLayerFactoryInterface;

namespace PdfPageLayerUnit
{
    public partial class TPdfPageLayerFactory
    {
        IFileArchive IPageLayerFactory.InputArchive
        {
            get { return get_InputArchive(); }
            set { set_InputArchive(value); }
        }

        IFileArchive IPageLayerFactory.OutputArchive
        {
            get { return get_OutputArchive(); }
            set { set_OutputArchive(value); }
        }
    }
}
