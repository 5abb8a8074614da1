/*
 * Implements the view command interface by forwarding editing, formatting, file, table,
 * header/footer and navigation commands to the text control of the WpUserControl passed to the
 * constructor. Many commands first call CanEdit and do nothing unless the control is enabled and
 * not read-only. Header and footer editing prefers the first-page variant when the caret's page
 * matches the section start. ExportEmf adds a watermark to each page, renders the page to an
 * enhanced metafile and writes its raw bits through GDI into a temporary file, returning the file
 * paths. In draft mode it initialises the watermark before the loop and finalises it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO;
using TXTextControl;
using TXTextControl.WPF;

using WPViewUnit;
using WordProcessorTypes;
using WordProcessorModelUnit;


namespace WpTextControlView
{
  /// <summary>
  /// IWPViewCommands interface implementation for TXTextCOntrol implementation
  /// </summary>
  public class WpTxtControlCommands : IWPViewCommands
  {
    const int MM_ANISOTROPIC = 8;
    const StreamType DefaultExportTypes = StreamType.CascadingStyleSheet | StreamType.AdobePDF | StreamType.AdobePDFA;
    const StreamType DefaultSaveTypes = StreamType.PlainAnsiText | StreamType.PlainText | StreamType.HTMLFormat | StreamType.RichTextFormat |
      StreamType.InternalFormat | StreamType.XMLFormat | StreamType.InternalUnicodeFormat | StreamType.WordprocessingML | StreamType.SpreadsheetML;
    const StreamType DefaultInsertTypes = StreamType.PlainAnsiText | StreamType.PlainText | StreamType.HTMLFormat | StreamType.RichTextFormat |
      StreamType.InternalFormat | StreamType.XMLFormat | StreamType.InternalUnicodeFormat | StreamType.WordprocessingML | StreamType.SpreadsheetML;
    /// <summary>
    /// Unlike the save and insert sets, this load set also admits PDF and PDF/A. OpenFile can
    /// therefore read PDFs that InsertFile and SaveFile do not offer.
    /// </summary>
    const StreamType DefaultLoadTypes = StreamType.PlainAnsiText | StreamType.PlainText | StreamType.HTMLFormat | StreamType.RichTextFormat |
      StreamType.InternalFormat | StreamType.XMLFormat | StreamType.InternalUnicodeFormat | StreamType.AdobePDF | StreamType.WordprocessingML |
      StreamType.AdobePDFA | StreamType.SpreadsheetML;

    /// <summary>
    /// Flags for the last argument of GdipEmfToWmfBits. Only the default value is passed below.
    /// </summary>
    [Flags]
    enum EmfToWmfBitsFlags
    {
      EmfToWmfBitsFlagsDefault = 0x00000000,
      EmfToWmfBitsFlagsEmbedEmf = 0x00000001,
      EmfToWmfBitsFlagsIncludePlaceable = 0x00000002,
      EmfToWmfBitsFlagsNoXORClip = 0x00000004
    };

    // storage for the wpUserControl   
    private WpUserControl wpUserControl;

    // also store the textcontrol
    private TXTextControl.WPF.TextControl _textControl;

    /// <summary>
    /// Handles are declared as int here, so SaveMetafile narrows the metafile handle with ToInt32
    /// before calling.
    /// </summary>
    [DllImport("gdi32", EntryPoint = "GetEnhMetaFileBits")]
    public static extern int GetEnhMetaFileBits(int hemf, int cbBuffer, byte[] lpbBuffer);

    [DllImport("gdi32", EntryPoint = "GetMetaFileBitsEx")]
    public static extern int GetMetaFileBitsEx(int hMF, int nSize, byte[] lpvData);

    /// <summary>
    /// MakeMetafileStream calls this twice: once with a null buffer to learn the size, then again
    /// to fill the buffer with WMF bytes.
    /// </summary>
    [DllImport("gdiplus.dll")]
    private static extern uint GdipEmfToWmfBits(IntPtr _hEmf, uint _bufferSize, byte[] _buffer, int _mappingMode, EmfToWmfBitsFlags _flags);

    [DllImport("gdi32.dll")]
    private static extern IntPtr SetMetaFileBitsEx(uint _bufferSize, byte[] _buffer);

    [DllImport("gdi32.dll")]
    private static extern IntPtr CopyMetaFile(IntPtr hWmf, string filename);

    [DllImport("gdi32.dll")]
    private static extern bool DeleteMetaFile(IntPtr hWmf);

    [DllImport("gdi32.dll")]
    private static extern bool DeleteEnhMetaFile(IntPtr hEmf);

    /// <summary>
    /// Creates the requested header or footer in the current section if it does not exist yet, then
    /// activates it. Any exception is ignored, so nothing happens on failure.
    /// </summary>
    private void GoToHeaderFooter(HeaderFooterType hfType)
    {
      try
      {
        if (_textControl.Sections.GetItem().HeadersAndFooters.GetItem(hfType) == null)
        {
          _textControl.Sections.GetItem().HeadersAndFooters.Add(hfType);
        }

        _textControl.Sections.GetItem().HeadersAndFooters.GetItem(hfType).Activate();
      }
      catch { }
    }

    // internal function to show or create a header or footer
    private void EditHeaderFooter(HeaderFooterType hfType)
    {
      // Header maps to FirstHeader and Footer to FirstFooter. Any other type throws before the
      // text control is touched.
      HeaderFooterType hfType2;

      switch (hfType)
      {
        case HeaderFooterType.Header: hfType2 = HeaderFooterType.FirstHeader;
          break;
        case HeaderFooterType.Footer: hfType2 = HeaderFooterType.FirstFooter;
          break;
        default:
          throw new System.Exception("Use only TXTextControl.HeaderFooterType.Header or TXTextControl.HeaderFooterType.Footer.");
      }

      try
      {
        // When the section's Start equals the input position's page and the first-page variant
        // exists, that variant is activated. Otherwise GoToHeaderFooter handles the regular one,
        // creating it if needed. An exception during this check is shown to the user and ends the
        // call.
        if (_textControl.Sections.GetItem().Start == _textControl.InputPosition.Page)
        {
          if (_textControl.Sections.GetItem().HeadersAndFooters.GetItem(hfType2) != null)
          {
            _textControl.Sections.GetItem().HeadersAndFooters.GetItem(hfType2).Activate();
            return;
          }
        }           
      }
      catch (System.Exception exp)
      {
        MessageBox.Show(exp.Message, "");
        return;
      }

      GoToHeaderFooter(hfType);
    }

    /// <summary>
    /// Uses the same mapping and the same page test as EditHeaderFooter. It removes the first-page
    /// variant when that test holds and the variant exists, otherwise the regular header or footer.
    /// Errors are ignored.
    /// </summary>
    private void RemoveHF(HeaderFooterType hfType)
    {
      HeaderFooterType hfType2;

      switch (hfType)
      {
        case HeaderFooterType.Header: hfType2 = HeaderFooterType.FirstHeader;
          break;
        case HeaderFooterType.Footer: hfType2 = HeaderFooterType.FirstFooter;
          break;
        default:
          throw new System.Exception("Use only TXTextControl.HeaderFooterType.Header or TXTextControl.HeaderFooterType.Footer.");
      }

      try
      {
        if (_textControl.Sections.GetItem().Start == _textControl.InputPosition.Page &&
          _textControl.Sections.GetItem().HeadersAndFooters.GetItem(hfType2) != null)
        {
          _textControl.Sections.GetItem().HeadersAndFooters.Remove(hfType2);
          return;
        }

        _textControl.Sections.GetItem().HeadersAndFooters.Remove(hfType);
      }
      catch { }
    }

    /// <summary>
    /// WpTxtControlCommands constructor supplying the user control that owns
    /// the underlying textcontrol
    /// </summary>
    /// <param name="owner"></param>
    public WpTxtControlCommands(System.Windows.Controls.UserControl owner)
    {
      // The owner must be a WpUserControl; any other UserControl makes this cast throw. The text
      // control is cached once and used by every command.
      wpUserControl = (WpUserControl)owner;
      _textControl = wpUserControl.TextControl;
    }

    // can edit function
    private bool CanEdit()
    {
      // Editing is allowed only when the control is enabled and its edit mode is anything other
      // than ReadOnly.
      return _textControl.IsEnabled && (!(_textControl.EditMode == EditMode.ReadOnly));
    }

    public void Cut()
    {
      if (CanEdit())
      {
        _textControl.Cut();
      }
    }

    public void Copy()
    {
      // Copy is not gated by CanEdit, so text can still be copied from a read-only or disabled
      // document.
      _textControl.Copy();
    }

    public void Paste()
    {
      if (CanEdit())
      {
        _textControl.Paste();
      }
    }

    public void Delete()
    {
      if (CanEdit())
      {
        _textControl.Clear();
      }
    }

    public void ShowPreviewDialog()
    {
      if (CanEdit())
      {
        WpPrintPreview ppv = new WpPrintPreview();
        ppv.TextControl = _textControl;
        ppv.ShowDialog();
      }
    }

    public void Insert()
    {
      if (CanEdit())
      {
        // alternate insertion modes
        if (_textControl.InsertionMode.Equals(InsertionMode.Insert))
          _textControl.InsertionMode = InsertionMode.Overwrite;
        else
          _textControl.InsertionMode = InsertionMode.Insert;
      }
    }

    public bool CanUndo()
    {
      return _textControl.CanUndo;
    }

    public void Undo()
    {
      _textControl.Undo();
    }

    public void New()
    {
      _textControl.ResetContents();
    }

    public void OpenFile()
    {
      if (CanEdit())
      {
        LoadSettings loadSettings = new LoadSettings();
        // These field formats are recognised while loading, both here and in InsertFile.
        loadSettings.ApplicationFieldFormat = ApplicationFieldFormat.MSWord |
          ApplicationFieldFormat.Heiler | ApplicationFieldFormat.MSWordTXFormFields;

        _textControl.Load(DefaultLoadTypes, loadSettings);
      }
    }

    public void InsertFile()
    {
      if (CanEdit())
      {
        LoadSettings loadSettings = new LoadSettings();
        loadSettings.ApplicationFieldFormat = ApplicationFieldFormat.MSWord |
          ApplicationFieldFormat.Heiler | ApplicationFieldFormat.MSWordTXFormFields;

        // Loads into the current selection instead of replacing the whole document.
        _textControl.Selection.Load(DefaultInsertTypes, loadSettings);
      }
    }

    public void SaveFile()
    {
      SaveSettings saveSettings = new SaveSettings();
      _textControl.Save(DefaultSaveTypes, saveSettings);
    }

    public void OpenGraphic()
    {
      if (CanEdit())
      {
        TXTextControl.Image image = new TXTextControl.Image();
        _textControl.Images.Add(image, TXTextControl.HorizontalAlignment.Left, -1, ImageInsertionMode.NewSpan);
      }
    }

    public void ExportToPdf()
    {
      SaveSettings SaveSettings = new SaveSettings();
      _textControl.Save(StreamType.AdobePDF, SaveSettings);
    }

    public void ToggleBold()
    {
      if (CanEdit())
      {
        // toggle bold
        _textControl.Selection.Bold = !_textControl.Selection.Bold;
      }
    }

    public void ToggleItalic()
    {
      if (CanEdit())
      {
        // toggle italic
        _textControl.Selection.Italic = !_textControl.Selection.Italic;
      }
    }

    public void ToggleUnderlined()
    {
      if (CanEdit())
      {
        // cycle through underline modes
        if (_textControl.Selection.Underline.Equals(FontUnderlineStyle.Dash2))
          _textControl.Selection.Underline = FontUnderlineStyle.ThickWavy;
        else
          _textControl.Selection.Underline = FontUnderlineStyle.Dash2;
      }
    }

    public void ToggleStrikeOut()
    {
      if (CanEdit())
      {
        // toggle strikeout
        _textControl.Selection.Strikeout = !_textControl.Selection.Strikeout;
      }
    }

    public void Find()
    {
      _textControl.Find();
    }

    public void Replace()
    {
      _textControl.Replace();
    }

    public void FindNext()
    {
    }

    public void Repaginate()
    {
    }

    // internal function to save a metafile to disk, used by the ExportEmf functions
    private static void SaveMetafile(Metafile mf, string filename)
    {
      int hEnhMetafile = mf.GetHenhmetafile().ToInt32(); // the metafile handle

      // Passing a null buffer with size 0 returns the number of bytes needed. The second call then
      // copies that many bytes.
      int bufferSize = GetEnhMetaFileBits(hEnhMetafile, 0, null); // get the buffer size first
      byte[] buffer = new byte[bufferSize]; // then create a buffer

      int bitsCopied = GetEnhMetaFileBits(hEnhMetafile, bufferSize, buffer);
      // The handle is deleted before the result is checked, so it is released even when the copy
      // fails.
      DeleteEnhMetaFile(new IntPtr(hEnhMetafile));

      // A result of zero or less means nothing was copied. The exception is thrown before the
      // target file is opened.
      if (bitsCopied <= 0)
      {
        throw new System.SystemException("SaveMetafile.GetEnhMetaFileBits"); // raise an exception on fail
      }

      // FileMode.Create truncates the existing file, such as the empty temporary file created by
      // ExportEmf, before the bits are written.
      System.IO.FileStream f = new System.IO.FileStream(filename, System.IO.FileMode.Create);
      f.Write(buffer, 0, bufferSize);
      f.Close();
      f.Dispose();
    }

    // Retired function to save a metafile using win32 api
    private static FileStream MakeMetafileStream(Metafile metafile,
      string filename)
    {
      IntPtr hEmf = metafile.GetHenhmetafile();
      // Converts the enhanced metafile to WMF bytes in anisotropic mapping mode. SetMetaFileBitsEx
      // turns those bytes into a WMF handle, and CopyMetaFile writes it to a temporary file. Both
      // handles are deleted before those bytes are copied into filename.
      uint bufferSize = GdipEmfToWmfBits(hEmf, 0, null, MM_ANISOTROPIC, EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);
      byte[] buffer = new byte[bufferSize];
      GdipEmfToWmfBits(hEmf, bufferSize, buffer, MM_ANISOTROPIC, EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);
      IntPtr hWmf = SetMetaFileBitsEx(bufferSize, buffer);
      string tempFileName = Path.GetTempFileName();
      CopyMetaFile(hWmf, tempFileName);
      DeleteMetaFile(hWmf);
      DeleteEnhMetaFile(hEmf);

      FileStream f = new FileStream(filename, FileMode.Create);
      byte[] bytesInStream = File.ReadAllBytes(tempFileName);
      int length = bytesInStream.Length;
      f.Write(bytesInStream, 0, length);
      f.Close();
      f.Dispose();
      return f;
    }

    // Export to a list of metafiles
    public System.Collections.Generic.List<string> ExportEmf()
    {
      List<string> result = new List<string>();

      // Built from the model's watermark text and the draft option. In non-draft mode it is still
      // applied to each page, but Init and Finalize are skipped.
      WpWatermark wp = new WpWatermark((wpUserControl.GetModel() as TWordProcessorModel).Watermark.Text, wpUserControl.Options.IsDraft);

      // The finally block below pairs this initialisation with FinalizeWatermark, even when
      // exporting a page throws.
      if (wpUserControl.Options.IsDraft)
        wpUserControl.InitWatermark();
      try
      {
        string tempFileName = "";

        // get all the pages and export each scaled
        foreach (TXTextControl.Page pg in _textControl.GetPages())
        {
          // The watermark is added before the page image is taken, so it appears in the exported
          // metafile.
          wp.AddWatermarkToPage(_textControl, pg);

          Metafile mf = pg.GetImage(TXTextControl.Page.PageContent.All);
          // Each page gets its own temporary file, and the returned list keeps page order. For
          // example, a three-page document yields three paths.
          tempFileName = Path.GetTempFileName();

          SaveMetafile(mf, tempFileName);

          mf.Dispose();

          result.Add(tempFileName);
        }
      }
      finally
      {
        if (wpUserControl.Options.IsDraft)
          wpUserControl.FinalizeWatermark(wp);
      }
      return result;
    }

    public void GotoPage()
    {
      // If the page collection cannot be read, the error is shown and no dialog opens.
      TXTextControl.PageCollection pages = null;
      try
      {
        pages = _textControl.GetPages();
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(ex.Message, "");
        return;
      }

      WpGoTo wpGoTo = new WpGoTo();

      // These maxima let the dialog clamp what the user types.
      wpGoTo.MaxPages = _textControl.Pages;
      wpGoTo.MaxSections = _textControl.Sections.Count;

      //show dialog and take input
      if (wpGoTo.ShowDialog().Equals(false))
        return;

      if (wpGoTo.IsSection)
      {
        // The selection start is set one below the chosen section's Start value.
        // Sections.GetItem() then refers to the section at that new position and is used for
        // scrolling.
        _textControl.Selection.Start = _textControl.Sections[wpGoTo.Number].Start - 1;

        // When the section's Start lies within the character count, the view scrolls to that
        // character's top. Otherwise it scrolls to the top of the line at index Lines.Count.
        if (_textControl.Sections.GetItem().Start <= _textControl.TextChars.Count)
        {
          _textControl.ScrollLocation = new System.Windows.Point(_textControl.ScrollLocation.X, _textControl.TextChars[_textControl.Sections.GetItem().Start].Bounds.Top);
        }
        else
        {
          _textControl.ScrollLocation = new System.Windows.Point(_textControl.ScrollLocation.X, _textControl.Lines[_textControl.Lines.Count].TextBounds.Top);
        }
      }
      else
      {
        // Page navigation works the same way: the caret goes one below the page's Start, and
        // pages.GetItem() then gives the page whose top is scrolled to.
        _textControl.Selection.Start = pages[wpGoTo.Number].Start - 1;
        _textControl.ScrollLocation = new System.Windows.Point(_textControl.ScrollLocation.X, pages.GetItem().Bounds.Top);
      }
    }

    public void ShowFontSettings()
    {
      if (CanEdit())
      {
        _textControl.FontDialog();
      }
    }

    public void ShowParagraphSettings()
    {
      if (CanEdit())
      {
        _textControl.ParagraphFormatDialog();
      }
    }

    public void ShowTabSettings()
    {
      if (CanEdit())
      {
        _textControl.TabDialog();
      }
    }

    public void ToggleHardPageBreak()
    {
      if (CanEdit())
      {
        InsertPageBreak();
      }
    }

    private void InsertPageBreak()
    {
      // Writes a form-feed character in place of the current selection. The view then scrolls to
      // the caret's vertical position with the horizontal scroll reset to 0.
      _textControl.Selection.Text = "\x000c";
      _textControl.ScrollLocation = new System.Windows.Point(0, _textControl.InputPosition.Location.Y);
    }

    public void SelectAll()
    {
      if (CanEdit())
      {
        _textControl.SelectAll();
      }
    }

    public void ShowPrinterMarginSettings()
    {
      if (CanEdit())
      {
        // Opens the section format dialog on its Size tab.
        _textControl.SectionFormatDialog(SectionDialogTab.Size);
      }
    }

    public void ShowDocumentInfo()
    {
    }

    public void InsertField(TSelectFieldCallback SelectFieldCallback)
    {
    }

    public void ToggleHeaderFooter()
    {
      if (CanEdit())
      {
      }
    }

    public void ShowHeader()
    {
      if (CanEdit())
      {
        EditHeaderFooter(HeaderFooterType.Header);
      }
    }

    public void ShowFooter()
    {
      if (CanEdit())
      {
        EditHeaderFooter(HeaderFooterType.Footer);
      }
    }

    public void InsertRow()
    {
      if (CanEdit())
      {
        if (InTable())
        {
          // Adds exactly one row after the row at the caret. InsertRowAbove adds one before it.
          _textControl.Tables.GetItem().Rows.Add(TableAddPosition.After, 1);
        }
      }
    }

    public void InsertRowAbove()
    {
      if (CanEdit())
      {
        if (InTable())
        {
          _textControl.Tables.GetItem().Rows.Add(TableAddPosition.Before, 1);
        }
      }
    }

    public void DeleteRow()
    {
      if (CanEdit())
      {
        if (InTable())
        {
          _textControl.Tables.GetItem().Rows.Remove();
        }
      }
    }

    /// <summary>
    /// Returns false whenever CanEdit fails, even with the caret inside a table, so the row
    /// commands stay inert for read-only documents.
    /// </summary>
    public bool InTable()
    {
      bool result = false;
      if (CanEdit())
      {
          result = _textControl.Tables.GetItem() != null;
      }
      return result;
    }

    public void ShowTableSettings()
    {
      if (CanEdit())
      {
        // Exceptions raised by the table format dialog are swallowed, leaving the document
        // unchanged from the caller's view.
        try
        {
          _textControl.TableFormatDialog();
        }
        catch
        {
        }
      }
    }

    public void InsertTable()
    {
      if (CanEdit())
      {
        WpInsertTable wt = new WpInsertTable();
        // The insert-table dialog receives this text control so that it can add the table itself.
        wt.TextControlMain = _textControl;
        wt.ShowDialog();
      }
    }

    public void ShowPageNoSettings()
    {
    }

    public void ShowTextLogoSettings()
    {
    }

    public void ShowTitleSettings()
    {
    }

    public void InsertTextLogo()
    {
      if (CanEdit())
      {
      }
    }

    // print document
    public bool PrintDoc()
    {
      return false;
    }

    // print document dialog
    public void PrintDocDlg()
    {
      _textControl.Print("", true);
    }

    // start export document
    public void StartDocumentExport()
    {
    }

    // add document
    public bool AddDocumentForExport(object aModel)
    {
      return false;
    }

    public bool EndDocumentExport(string fileName)
    {
      return false;
    }

    // Insert text
    public void InsertText(string aText)
    {
      if (CanEdit())
      {
        // Assigning Selection.Text replaces any selected text, or inserts at the caret when
        // nothing is selected.
        _textControl.Selection.Text = aText;
      }
    }

    // insert picture
    public void InsertPicture(string aLongName, System.Drawing.Image image)
    {
      if (CanEdit())
      {
        TXTextControl.Image txtImage = new TXTextControl.Image(image);

        // The picture is inserted at the input position's text position. The name argument is not
        // passed to the control.
        _textControl.Images.Add(txtImage, _textControl.InputPosition.TextPosition);
      }
    }

    // insert picture
    public void InsertPicture(string aLongName, Borland.Vcl.TBitmap image)
    {
      if (CanEdit())
      {
        Borland.Vcl.TStream strm = new Borland.Vcl.TMemoryStream();
        image.SaveToStream(strm);
        // The stream is rewound to 0 after writing, so Image.FromStream reads the bitmap from its
        // start.
        strm.Position = 0;

        System.Drawing.Image tempImage = System.Drawing.Image.FromStream((System.IO.Stream)strm);
        TXTextControl.Image txtImage = new TXTextControl.Image(tempImage);

        _textControl.Images.Add(txtImage, _textControl.InputPosition.TextPosition);
      }
    }

    // replace old text logo and page no
    public void ReplaceOldDocumentTextLogoAndPageNo(WPProVar.TCyveviaTextLogo textLogo,
      WPProVar.TCyveviaPageNo PageNo)
    {
    }



    // show control characters as is
    public bool ShowControlCharacters
    {
      get
      {
        return _textControl.ControlChars;
      }

      set
      {
        _textControl.ControlChars = value;
      }
    }

    // show preview
    public bool ShowPreview
    {
      get
      {
        return false;
      }

      set
      {
      }
    }

    // show header footer
    public bool ShowHeaderFooter
    {
      get
      {
        return false;
      }

      set
      {
      }
    }

    // set or get read only property
    public bool ReadOnly
    {
      get
      {
        // Only ReadOnly counts as read-only here. Setting false always switches to Edit mode,
        // whatever the previous mode was.
        return _textControl.EditMode.Equals(EditMode.ReadOnly);
      }

      set
      {
        if (value)
          _textControl.EditMode = EditMode.ReadOnly;
        else
          _textControl.EditMode = EditMode.Edit;
      }
    }

    public object GetInstance()
    {
      return this;
    }

    public void GotoBookmark(string bookmark)
    {
    }

    // convert table to text
    public void TableToText()
    {
      if (CanEdit())
      {
        // Converts the table at the caret to text, using a tab character to separate cells.
        wpUserControl.ConvertTableToText(_textControl.Tables.GetItem(), "\x0009");
      }
    }
  }
}
