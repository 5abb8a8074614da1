/*
 * Round-trips the data of a DomKnow engine through XmlStorage: one engine is filled and exported
 * as root XML, then a fresh engine imports it and each field is read back through the engine's
 * data callback. Helpers build the same one-form engine every time and set and read values by path
 * string, so tests compare engines that share a layout but no state. Further tests cover a version
 * mismatch, importing into the next free instance, repeated export, a failed import and reading a
 * single field.
 */
using System;
using Cyvevia.Engines.Delf.Base;
using Xunit;

namespace Cyvevia.Engines.Delf.Base.Tests
{
    public class XmlStorageTests
    {
        /// <summary>
        /// One form B1 with a page group sid1 holding five typed fields, plus an endless group E1
        /// with a string field and the row count field; add returns the new node's index, which
        /// serves as the parent for later adds.
        /// </summary>
        private static DomKnow NewEngine()
        {
            DomKnow engine = new DomKnow("pkg");
            Form form = new Form("B1", 3);
            int page = form.add(new Group("sid1", Group.TagPage));
            form.add(new Attr("f1 value", Base.Type.typeInt), page);
            form.add(new Attr("f2 value", Base.Type.typeString), page);
            form.add(new Attr("f3 value", Base.Type.typeDouble), page);
            form.add(new Attr("f5 value", Base.Type.typeDate), page);
            form.add(new Attr("f6 value", Base.Type.typeSsn), page);
            int endless = form.add(new Group("E1", Group.TagEndless), page);
            form.add(new Attr("f4 value", Base.Type.typeString), endless);
            form.add(new Attr(Form.RowCountName, Base.Type.typeInt), endless);
            engine.addForm(form);
            return engine;
        }

        private static void Set(DomKnow engine, string path, Value value)
        {
            // The path gives the root number, form name, form instance, group and field name, and
            // an endless group is followed by a row number, as in E1 1 f4 value.
            SectionEnv found = engine.findPath(path);
            ((Attr)found.section).setValue(found.env, value, true);
        }

        private static BParam Get(DomKnow engine, string path)
        {
            Path p = new Path(engine, path);
            // Builds a call argument with code 301 for the path's metadata and lets the attribute
            // fill it; the first parameter then holds the value.
            BArg arg = new BArg(engine, 301, p.meta());
            ((Attr)((Form)engine.subNode[p.Form]).node[p.Attr]).cmDCBGetData2(arg);
            return arg.params_Renamed[0];
        }

        private static string FilledRootXml()
        {
            DomKnow engine = NewEngine();
            // Creates instance 0 of form B1 under root 5, which must exist before any value can be
            // set in it.
            engine.createForm(5, "B1", 0);
            Set(engine, "5 B1 0 sid1 f1 value", new ValueInt(42));
            Set(engine, "5 B1 0 sid1 f2 value", new ValueString("text"));
            Set(engine, "5 B1 0 sid1 f3 value", new ValueDouble(1234.5));
            Set(engine, "5 B1 0 sid1 f5 value", new ValueDate("2020-01-05"));
            Set(engine, "5 B1 0 sid1 f6 value", new ValueSsn("556677-8899"));
            Set(engine, "5 B1 0 sid1 E1 1 f4 value", new ValueString("row1"));
            string xml = null;
            new XmlStorage(engine).GetRootAsXml(5, "2020", ref xml);
            return xml;
        }

        [Fact]
        public void GetRootAsXml_ThenWriteXmlToRoot_RestoresTheValues()
        {
            string xml = FilledRootXml();
            DomKnow engine = NewEngine();
            string version = "2020";

            Assert.True(new XmlStorage(engine).WriteXmlToRoot(5, xml, ref version));

            Assert.Equal(42, BParam.getValueInt(Get(engine, "5 B1 0 sid1 f1 value")));
            Assert.Equal("text", BParam.getValueString(Get(engine, "5 B1 0 sid1 f2 value")));
            Assert.Equal(1234.5, BParam.getValueDouble(Get(engine, "5 B1 0 sid1 f3 value")));
            // Dates and SSNs read back in encoded form, wrapped in double angle brackets.
            Assert.Equal("<<2020-01-05>>", BParam.getValueEncoded(Get(engine, "5 B1 0 sid1 f5 value")));
            Assert.Equal("<<556677-8899>>", BParam.getValueEncoded(Get(engine, "5 B1 0 sid1 f6 value")));
            Assert.Equal("row1", BParam.getValueString(Get(engine, "5 B1 0 sid1 E1 1 f4 value")));
            // Writing row 1 of E1 leaves the row count at 2.
            Assert.Equal(2, BParam.getValueInt(Get(engine, "5 B1 0 sid1 E1 RowCount")));
            // Imported values come back locked.
            Assert.Equal(1, BParam.getLocked(Get(engine, "5 B1 0 sid1 f1 value")));
        }

        [Fact]
        public void WriteXmlToRoot_OtherVersionWithoutConversion_Fails()
        {
            string version = "2021";

            bool ok = new XmlStorage(NewEngine()).WriteXmlToRoot(5, FilledRootXml(), ref version);

            Assert.False(ok);
            // The failed import hands back the version found in the XML through the ref parameter.
            Assert.Equal("2020", version);
        }

        [Fact]
        public void WriteOneFormXmlToRoot_TakenInstance_MovesToTheNextOne()
        {
            DomKnow engine = NewEngine();
            engine.createForm(5, "B1", 0);
            string version = "2020";
            int instance = 0;

            // Instance 0 already exists, so the form goes into instance 1, which the ref instance
            // then reports.
            Assert.True(new XmlStorage(engine).WriteOneFormXmlToRoot(5, FilledRootXml(), "1", ref instance, ref version));

            Assert.Equal(1, instance);
            Assert.Equal("text", BParam.getValueString(Get(engine, "5 B1 1 sid1 f2 value")));
        }

        [Fact]
        public void GetRootAsXml_CalledAgainOnTheSameStorage_GivesTheSameXml()
        {
            DomKnow engine = NewEngine();
            engine.createForm(5, "B1", 0);
            Set(engine, "5 B1 0 sid1 f2 value", new ValueString("text"));
            XmlStorage storage = new XmlStorage(engine);
            string first = null;
            string second = null;

            Assert.True(storage.GetRootAsXml(5, "2020", ref first));
            Assert.True(storage.GetRootAsXml(5, "2020", ref second));

            // Export must leave the storage unchanged, so a second call returns the same text.
            Assert.Equal(first, second);
        }

        [Fact]
        public void WriteXmlToRoot_AfterOneFormRead_ReadsEveryInstance()
        {
            DomKnow engine = NewEngine();
            engine.createForm(5, "B1", 0);
            XmlStorage storage = new XmlStorage(engine);
            string version = "2020";
            int instance = 0;
            Assert.True(storage.WriteOneFormXmlToRoot(5, FilledRootXml(), "1", ref instance, ref version));

            // A one-form import done first must not stop a later full import on the same storage
            // from filling instance 0.
            Assert.True(storage.WriteXmlToRoot(5, FilledRootXml(), ref version));

            Assert.Equal("text", BParam.getValueString(Get(engine, "5 B1 0 sid1 f2 value")));
        }

        [Fact]
        public void WriteXmlToRoot_UnreadableNumber_LeavesEvaluationOn()
        {
            DomKnow engine = NewEngine();
            string version = "2020";

            // A number that cannot be parsed makes the import throw, yet the engine's evaluation
            // must not stay stopped afterwards.
            Assert.ThrowsAny<Exception>(() => new XmlStorage(engine).WriteXmlToRoot(5, FilledRootXml().Replace("1234.5", "12x"), ref version));

            Assert.False(engine.evalStopped);
        }

        [Fact]
        public void ReadOneField_FindsTheStoredValue()
        {
            FilePath path = new FilePath("5 B1 0 sid1 f2 value");

            BArg result = new XmlStorage(NewEngine()).ReadOneField(5, FilledRootXml(), path);

            Assert.Equal("text", BParam.getValueString(result.params_Renamed[0]));
            // A path naming a field the form lacks returns the shared FAIL object rather than
            // null.
            Assert.Same(BArg.FAIL, new XmlStorage(NewEngine()).ReadOneField(5, FilledRootXml(), new FilePath("5 B1 0 sid1 f9 value")));
        }

        [Fact]
        public void DcDateStrFormatToDate_ReadsYearMonthDay()
        {
            Assert.Equal(new DateTime(2020, 1, 5), DelfFormatting.DcDateStrFormatToDate("2020-01-05"));
            // A string without a day gives null, while a month out of range throws.
            Assert.Null(DelfFormatting.DcDateStrFormatToDate("2020-01"));
            Assert.Throws<Exception>(() => DelfFormatting.DcDateStrFormatToDate("2020-13-05"));
        }
    }
}
