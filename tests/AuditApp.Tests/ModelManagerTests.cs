/*
 * Exercises TModelManager on a small tree built by NewManager: a root holding a string, a folder
 * with an integer, and a grid with a string column and a boolean column. Models are reached by
 * slash addresses, and grid cells are named column[row] with rows counted from 1. The tests cover
 * the XML file round trip and adding, moving, copying and deleting by address. They also cover
 * setting the held model again, observers on a single address, and copying a model by streaming.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Borland.Vcl;
using MvModelUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class ModelManagerTests
    {
        /// <summary>
        /// Keeps the address of each change message it is sent, so a test can see which changes
        /// reached this observer.
        /// </summary>
        class Recorder : IObserver
        {
            public readonly List<string> Heard = new List<string>();
            public void Changed(IObserverMessage Msg) { Heard.Add(Msg.GetAddress().GetAsString()); }
            public string GetObserverName() { return "recorder"; }
        }

        static TModelManager NewManager()
        {
            TModelManager M = new TModelManager(null);
            TMd Root = new TMd("root");
            Root.AddModel(new TStrMd("name", "Acme"), false);
            TMd Years = Root.AddModel(new TMd("years"), false);
            Years.AddModel(new TIntMd("y1", 2024), false);
            TGridMd Grid = (TGridMd)Root.AddModel(new TGridMd("grid"), false);
            // A column takes a template model, and its cells are models of the same type, which
            // the casts on GetCell rely on.
            Grid.AddModel(new TColMd("sru", new TStrMd("", "")), false);
            Grid.AddModel(new TColMd("parent", new TBoolMd("", false, true)), false);
            // AddRow makes row 0. GetCell takes the column first and then the row, both counted
            // from 0, so cell (0,0) is the address sru[1].
            Grid.AddRow();
            ((TStrMd)Grid.GetCell(0, 0)).Value = "7201";
            M.Model = Root;
            return M;
        }

        [Fact]
        public void SaveToFileWritesTheTreeAndLoadFromStreamReadsItBack()
        {
            // The temporary file is deleted in finally even when an assertion fails.
            string File_ = Path.GetTempFileName();
            try
            {
                TModelManager M = NewManager();
                // The first argument is written as app-version, while file-version is written as
                // 1.01 whatever is passed.
                M.SaveToFile("9.1", File_);

                XmlDocument X = new XmlDocument();
                X.Load(File_);
                Assert.Equal("xml-model-manager", X.DocumentElement.Name);
                Assert.Equal("1.01", X.DocumentElement["file-version"].InnerText);
                Assert.Equal("9.1", X.DocumentElement["app-version"].InnerText);

                TModelManager L = new TModelManager(null);
                string Loaded = null;
                // OnManagerLoaded reports the version found in the file, not the one passed to
                // LoadFromStream: 9.1 is written, 9.2 is passed, and 9.1 is heard.
                L.OnManagerLoaded += (S, App, FileApp) => Loaded = FileApp;
                using (FileStream F = File.OpenRead(File_))
                    L.LoadFromStream("9.2", new TStream(F));
                Assert.Equal("9.1", Loaded);
                Assert.Equal("Acme", ((TStrMd)L.GetModelWithAddress("/root/name")).Value);
                Assert.Equal(2024, ((TIntMd)L.GetModelWithAddress("/root/years/y1")).Value);
                Assert.Equal("7201", ((TStrMd)L.GetModelWithAddress("/root/grid/sru[1]")).Value);
                // The boolean cell loads as Defined, not just with its value.
                Assert.True(((TBoolMd)L.GetModelWithAddress("/root/grid/parent[1]")).Defined);
            }
            finally
            {
                File.Delete(File_);
            }
        }

        [Fact]
        public void AddDeleteMoveAndCopyModelChangeTheTree()
        {
            TModelManager M = NewManager();
            // AddModel places the new model under the folder at the address, and its id becomes
            // the last segment of its address.
            M.AddModel(new TAddress("/root/years"), new TIntMd("y2", 2025));
            Assert.Equal(2025, ((TIntMd)M.GetModelWithAddress("/root/years/y2")).Value);

            // MoveModel takes the new parent's address, so y2 leaves years and is found at
            // /root/y2.
            M.MoveModel(new TAddress("/root/years/y2"), new TAddress("/root"));
            Assert.Null(M.GetModelWithAddress("/root/years/y2"));
            Assert.Equal(2025, ((TIntMd)M.GetModelWithAddress("/root/y2")).Value);

            // CopyModel takes the full new address, new id included, and leaves the source in
            // place.
            M.CopyModel(new TAddress("/root/name"), new TAddress("/root/years/copy"));
            Assert.Equal("Acme", ((TStrMd)M.GetModelWithAddress("/root/years/copy")).Value);
            Assert.Equal("Acme", ((TStrMd)M.GetModelWithAddress("/root/name")).Value);

            M.DeleteModel("/root/name");
            Assert.False(M.ModelExists(new TAddress("/root/name")));
            // Adding under an address with no model throws a plain System.Exception.
            Assert.Throws<System.Exception>(() => M.AddModel(new TAddress("/root/nothing"), new TMd("x")));
        }

        [Fact]
        public void SettingTheModelItHoldsKeepsItsChildren()
        {
            TModelManager M = NewManager();
            // Assigning the model the manager already holds must not drop its children.
            M.Model = M.Model;
            Assert.Equal("Acme", ((TStrMd)M.GetModelWithAddress("/root/name")).Value);
        }

        [Fact]
        public void CopyModelToAnIndexedAddressThrowsAndLeavesTheCellAlone()
        {
            TModelManager M = NewManager();
            // An indexed address cannot be a copy target, and the cell keeps its value after the
            // throw.
            Assert.Throws<System.Exception>(() => M.CopyModel(new TAddress("/root/name"), new TAddress("/root/grid/sru[1]")));
            Assert.Equal("7201", ((TStrMd)M.GetModelWithAddress("/root/grid/sru[1]")).Value);
        }

        [Fact]
        public void ObserverOnAnAddressHearsOfAChangeThere()
        {
            TModelManager M = NewManager();
            Recorder R = new Recorder();
            Recorder Other = new Recorder();
            // Each observer watches one address, so a change to name must reach R and not the
            // observer on y1.
            M.RegisterObserverToModel(new TAddress("/root/name"), R);
            M.RegisterObserverToModel(new TAddress("/root/years/y1"), Other);
            ((TStrMd)M.GetModelWithAddress("/root/name")).Value = "Beta";
            Assert.Equal(new[] { "/root/name" }, R.Heard);
            Assert.Empty(Other.Heard);
            // Changing a model through its own Value also sets the manager's Changed flag.
            Assert.True(M.Changed);
        }

        [Fact]
        public void DuplicateByStreamingCopiesAModel()
        {
            TModelManager M = NewManager();
            TMd Years = M.GetModelWithAddress("/root/years");
            // The copy is a separate instance that takes the new id and carries the children.
            TMd Copy = TModelManager.DuplicateByStreaming(null, Years, "years2");
            Assert.NotSame(Years, Copy);
            Assert.Equal("years2", Copy.Id);
            Assert.Equal(2024, ((TIntMd)Copy.FindModel("y1")).Value);
        }
    }
}
