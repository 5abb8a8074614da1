using System.IO;
namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    /// <summary>
    /// the implementation of pseudo-transient printing where the streams are written in memory 
    /// instead of to the storage like they should be
    /// in order to be able to archive the memory efficient printing
    /// </summary>
    public class AjOutputWriteHelper
    {
        public BinaryWriter OldWriter
        {
            get; set;
        }

        public BinaryWriter PushWriter(BinaryWriter currentWriter)
        {
            MemoryStream transientStream = new MemoryStream();
            BinaryWriter transientWriter = new BinaryWriter(transientStream);
            OldWriter = currentWriter;
            return transientWriter;
        }

        public BinaryWriter PopWriter(BinaryWriter currentWriter)
        {
            // Copies from the start of the buffer, then closes the in-memory writer and hands back
            // the writer to continue with.
            byte[] buffer = new byte[4096];
            currentWriter.BaseStream.Position = 0;
            int count;
            while ((count = currentWriter.BaseStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                OldWriter.BaseStream.Write(buffer, 0, count);
            }
            currentWriter.Close();
            var retVal = OldWriter;
            OldWriter = null;
            return retVal;
        }
    }
}
