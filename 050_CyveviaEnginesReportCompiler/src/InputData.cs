using System;
using System.Xml;
using System.IO;

namespace Cyvevia.Engines.ReportCompiler
{
  /// <summary>
  // A class providing flexible ways to input Xml and schema information.
  /// </summary>
  internal class InputData : IDisposable
  {
    #region Properties

    /// <summary>
    /// At most one of the four forms is non-null, chosen by the constructor used; a null argument
    /// leaves all four null.
    /// </summary>
    private string xmlString;
    internal virtual string XmlString { get { return xmlString; } }

    private FileInfo xmlFile;
    internal virtual FileInfo XmlFile { get { return xmlFile; } }

    private Stream xmlStream;
    internal virtual Stream XmlStream { get { return xmlStream; } }

    private Uri xmlUrl;
    internal virtual Uri XmlUrl { get { return xmlUrl; } }

    #endregion
    #region Constructors

    /// <summary>
    /// Constructor using an Xml string.
    /// </summary>
    /// <param name="xmlString">The Xml String</param>
    public InputData(string xmlString)
    {
      this.xmlString = xmlString;

      this.xmlFile = null;
      this.xmlStream = null;
      this.xmlUrl = null;
    }

    /// <summary>
    /// Constructor using an Xml file.
    /// </summary>
    /// <param name="xmlFile">The Xml file</param>
    public InputData(FileInfo xmlFile)
    {
      this.xmlFile = xmlFile;

      this.xmlString = null;
      this.xmlStream = null;
      this.xmlUrl = null;
    }

    /// <summary>
    /// Constructor using a stream reading into the Xml file.
    /// </summary>
    /// <param name="xmlStream">The Stream of the Xml file</param>
    public InputData(Stream xmlStream)
    {
      this.xmlStream = xmlStream;

      this.xmlString = null;
      this.xmlFile = null;
      this.xmlUrl = null;
    }

    /// <summary>
    /// Constructor using the Url of the Xml file.
    /// </summary>
    /// <param name="xmlUrl">The Url of the Xml file</param>
    public InputData(Uri xmlUrl)
    {
      this.xmlUrl = xmlUrl;

      this.xmlString = null;
      this.xmlFile = null;
      this.xmlStream = null;
    }

    #endregion
    #region IDisposable Members

    private bool disposed = false;

    /// <summary>
    /// See <see cref="IDisposable"/>
    /// </summary>
    public void Dispose()
    {
      // Do not change this code. Put cleanup code in
      // Dispose(Boolean disposing)
      // below.
      Dispose(true);
      // Cleanup is already done, so the finalizer need not run.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// See <see cref="IDisposable"/>
    /// </summary>
    /// <param name="disposing">Whether its disposing</param>
    protected virtual void Dispose(bool disposing)
    {
      if (!this.disposed)
      {
        // Managed references are touched only on an explicit Dispose; from the finalizer they may
        // already have been finalized.
        if (disposing)
        {
          this.xmlString = null;
          this.xmlFile = null;
          // Disposing this object also closes the stream the caller passed in.
          if (this.xmlStream != null) this.xmlStream.Dispose();
          this.xmlUrl = null;
        }

        // Set on both paths, so any later call does nothing.
        disposed = true;
      }
    }

    /// <summary>
    /// See <see cref="IDisposable"/>
    /// </summary>
    ~InputData()
    {
      // False keeps the finalizer away from the stream.
      Dispose(false);
    }
    #endregion
  }
}
