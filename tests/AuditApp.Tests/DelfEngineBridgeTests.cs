/*
 * Tests the engine interface that TDelfInterface exposes, by calling ExecuteDcCommand with message
 * objects. The constructor loads a package with one form, a page, a field and its string value and
 * creates instance 1; Dispose unloads it, and xUnit runs both around each test. One test sets a
 * value by command and checks the attribute, its lock and the observer call; the other converts a
 * path to a string and back and checks the codes returned for an unknown path and command.
 */
using System;
using System.Collections.Generic;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using DelfAddressUnit;
using DelfAttributeObserverUnit;
using DelfAttributesUnit;
using DelfFormsUnit;
using DelfInterfaceUnit;
using DelfTypesUnit;
using Xunit;
using DelfType = Cyvevia.Engines.Delf.Base.Type;

namespace AuditApp.Tests
{
    /// <summary>The C# engine's bridge (TDelfInterface's engine interface): commands into the engine and what the engine tells the host.</summary>
    public class DelfEngineBridgeTests : IDisposable
    {
        const string Pkg = "BridgePkg";
        const int Root = 2;

        public DelfEngineBridgeTests()
        {
            DomKnow Engine = new DomKnow(Pkg);
            Form F = new Form("B1", 5);
            int Page = F.add(new Group("sid1", Group.TagPage));
            F.add(new Attr("value", DelfType.typeString), F.add(new Group("f1", Group.TagField), Page));
            Engine.addForm(F);
            EngineApi.LoadPackage(Engine);
            Assert.True(TDelfForms.CreateForm(Pkg, Root, "1", 1));
        }

        public void Dispose()
        {
            EngineApi.UnloadPackage(Pkg);
        }

        static IDelfAddress Value()
        {
            // Address of the value attribute of field f1 on page sid1 in instance 1 of form "1"; a
            // fresh one is built at each use.
            return TDelfAddressFactory.New(Pkg, Root, "1", 1, "sid1", "", "", -1, "f1", "value", true);
        }

        [Fact]
        public void A_value_sent_to_the_engine_is_set_and_the_engine_tells_the_observers_of_its_attribute()
        {
            List<object> Changed = new List<object>();
            TDelfAttributeObserver Observer = new TDelfAttributeObserver();
            Observer.OnChange = Sender => Changed.Add(Sender);
            // The observer watches the same path and is expected to get the given label as its
            // sender when the attribute changes.
            Observer.AddObserver(Value().BinPath.Clone(), "f1 label", false);
            try
            {
                TBinMsgArgObj Msg = new TBinMsgArgObj();
                Msg.Command = 317;
                Msg.BinPath = Value().BinPath.Clone();
                // The message carries one parameter whose meta path is the value's path, holding
                // the new text and the lock flag.
                TBinParamObj Param = Msg.BinDataList.AddNew();
                Param.Meta = new TMetaObj();
                Param.Meta.BinPath = Value().BinPath.Clone();
                Param.AsString = "typed";
                Param.ValueLocked = true;

                // With 0 returned the engine is expected to have stored the text (read back with
                // quotes trimmed), locked the attribute and called the observer exactly once.
                Assert.Equal(0, TDelfInterface.GetInstance().EngineInterface.ExecuteDcCommand(317, Msg));
                Assert.Equal("typed", TDelfAttributes.GetEncodedAttribute(Value()).Trim('"'));
                Assert.True(TDelfAttributes.IsLocked(Value()));
                Assert.Equal(new object[] { "f1 label" }, Changed.ToArray());
            }
            finally
            {
                Observer.Free();
            }
        }

        [Fact]
        public void Paths_turn_between_their_string_and_binary_forms_and_an_unknown_one_is_refused()
        {
            TStrToBinMsgArgObj Msg = new TStrToBinMsgArgObj();
            Msg.Package = Pkg;
            Msg.BinParam.Meta.BinPath = Value().BinPath.Clone();
            Assert.Equal(0, TDelfInterface.GetInstance().EngineInterface.ExecuteDcCommand(500, Msg));
            // Command 500 fills StrPath from the binary path: root, form name, instance, page,
            // field and attribute, separated by spaces; 501 below does the reverse.
            Assert.Equal(Root + " B1 1 sid1 f1 value", Msg.StrPath);

            TStrToBinMsgArgObj Back = new TStrToBinMsgArgObj();
            Back.Package = Pkg;
            Back.StrPath = Msg.StrPath;
            Assert.Equal(0, TDelfInterface.GetInstance().EngineInterface.ExecuteDcCommand(501, Back));
            Assert.Equal(Value().BinPath.Attribute, Back.BinParam.Meta.BinPath.Attribute);
            Assert.Equal(Pkg, Back.BinParam.Meta.BinPath.Package);

            TStrToBinMsgArgObj Unknown = new TStrToBinMsgArgObj();
            Unknown.Package = Pkg;
            Unknown.StrPath = Root + " B1 1 sid1 nofield value";
            // A path naming a field the form lacks gives 1 and sets Command to -1; command 100
            // with an empty message gives 3.
            Assert.Equal(1, TDelfInterface.GetInstance().EngineInterface.ExecuteDcCommand(501, Unknown));
            Assert.Equal(-1, Unknown.Command);
            Assert.Equal(3, TDelfInterface.GetInstance().EngineInterface.ExecuteDcCommand(100, new TBinMsgArgObj()));
        }
    }
}
