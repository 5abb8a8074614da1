/*
 * Checks two settings made at start: the model reader's filter, which skips models of classes the
 * program does not register, and the log's active and buffer switches. Both are static, so each
 * test sets them back in finally to keep them from reaching other tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Borland.Vcl;
using LogNetUnit;
using MvModelUnit;
using WeltaTix.Classes;
using Xunit;

namespace WeltaTix.Tests
{
    public class StartJobsTests
    {
        // A model file as TModelManager.SaveToFile writes it, with the class of one child renamed to a class this
        // program does not register (a file from another program version).
        static string FileWithUnknownChildClass()
        {
            // The file is written through the model manager so that it has the same layout a real
            // save gives.
            TModelManager M = new TModelManager(null);
            TMd Root = new TMd("root");
            Root.AddModel(new TStrMd("name", "Acme"), false);
            Root.AddModel(new TIntMd("newer", 7), false);
            M.Model = Root;
            string FileName = Path.GetTempFileName();
            M.SaveToFile("9.1", FileName);
            XmlDocument X = new XmlDocument();
            X.Load(FileName);
            // Finds the md element whose id child is "newer" and rewrites its cs child, the stored
            // class name.
            foreach (XmlElement Md in X.GetElementsByTagName("md"))
                if (Md["id"] != null && Md["id"].InnerText == "newer")
                    Md["cs"].InnerText = "TMdOfALaterVersion";
            X.Save(FileName);
            return FileName;
        }

        static TModelManager Load(string FileName)
        {
            TModelManager L = new TModelManager(null);
            // The using block closes the file once the stream is loaded.
            using (FileStream F = File.OpenRead(FileName))
                L.LoadFromStream("9.2", new TStream(F));
            return L;
        }

        [Fact]
        public void WithTheStartsReadFilterAModelOfAnUnknownClassIsSkippedAndTheRestLoads()
        {
            string FileName = FileWithUnknownChildClass();
            try
            {
                TModelManager.ReadMdFilter = null;
                // Without a filter, the unknown class makes loading throw.
                Assert.ThrowsAny<Exception>(() => Load(FileName));

                // as App.init() sets it
                TModelManager.ReadMdFilter = new ReadMvClassFilter();
                TModelManager L = Load(FileName);
                Assert.Equal("Acme", ((TStrMd)L.GetModelWithAddress("/root/name")).Value);
                // Only the string child is left; the renamed one was skipped.
                Assert.Equal(1, L.Model.ModelCount());
            }
            finally
            {
                TModelManager.ReadMdFilter = null;
                File.Delete(FileName);
            }
        }

        /// <summary>
        /// Only WriteLine is recorded, so each log message counts as one line.
        /// </summary>
        class Lines : TraceListener
        {
            public readonly List<string> Written = new List<string>();
            public override void Write(string message) { }
            public override void WriteLine(string message) { Written.Add(message); }
        }

        [Fact]
        public void LogDropsMessagesWhileInactiveAndHoldsBufferedOnesUntilFlushed()
        {
            Lines Listener = new Lines();
            Trace.Listeners.Add(Listener);
            try
            {
                Log.LogActive = false;
                // While the log is inactive this message is dropped, so nothing is written.
                Log.Msg("{1}", TLogLevel.llInfo, TLogType.ltBothLogs, "dropped");
                Log.LogActive = true;
                Log.UseBuffer = true;
                Log.Msg("{2}", TLogLevel.llInfo, TLogType.ltBothLogs, "first");
                Log.Msg("{3}", TLogLevel.llInfo, TLogType.ltBothLogs, "second");
                // With buffering on, messages wait in the buffer until it is flushed.
                Assert.Empty(Listener.Written);

                Log.FlushBuffer();
                Assert.Equal(2, Listener.Written.Count);
                // The lines carry a prefix from the log, so only their endings are compared, and
                // they come out in the order they were logged.
                Assert.EndsWith("first", Listener.Written[0]);
                Assert.EndsWith("second", Listener.Written[1]);

                Log.UseBuffer = false;
                Log.Msg("{4}", TLogLevel.llInfo, TLogType.ltBothLogs, "direct");
                // Without buffering, a message is written at once as the next line.
                Assert.EndsWith("direct", Listener.Written[2]);
            }
            finally
            {
                Trace.Listeners.Remove(Listener);
                // Leaves the log inactive and unbuffered for any later test.
                Log.LogActive = false;
                Log.UseBuffer = false;
            }
        }
    }
}
