/*
 * Checks the user field registry and field data. Fields are kept sorted by description, and a
 * description that differs only in case is refused with EListError. GetFieldIndex returns the
 * position of the first field in that order whose HandlesData accepts the data, or -1.
 * TUserFieldData.Assign copies the values, and GetDefaultData blanks them. The first test clears
 * the shared instance before and after use, so its fields do not carry over into other tests.
 */
using Borland.Vcl;
using NjXMLAddressManagerUnit;
using UserFieldManagerUnit;
using UserFieldUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class UserFieldManagerTests
    {
        /// <summary>
        /// A field type as the parts that register them write one (003's account fields, 043's row
        /// fields): it claims data whose address text starts with its prefix.
        /// </summary>
        class PrefixField : TUserField
        {
            readonly string Prefix;

            public PrefixField(string aDescription, string aPrefix) : base(aDescription, aDescription + " field")
            {
                Prefix = aPrefix;
            }

            /// <summary>
            /// Data without an address is never claimed.
            /// </summary>
            public override bool HandlesData(TUserFieldData aFieldData)
            {
                return aFieldData.Address != null && aFieldData.Address.ToString().StartsWith(Prefix);
            }
        }

        static TUserFieldData Data(string Address)
        {
            TUserFieldData D = new TUserFieldData();
            D.Address = new TXMLAddress(Address);
            return D;
        }

        [Fact]
        public void RegisteredFieldsAreKeptInDescriptionOrderAndFoundByTheirData()
        {
            TUserFieldManager Manager = TUserFieldManager.GetInstance();
            // The instance is shared, so fields left by earlier use are cleared first.
            Manager.ClearFields();
            Manager.AddField(new PrefixField("rows", "row:"));
            Manager.AddField(new PrefixField("Accounts", "acc:"));

            Assert.Same(Manager, TUserFieldManager.GetInstance());
            Assert.Equal(2, Manager.Count);
            // "Accounts" sorts before "rows" even though it was added later.
            Assert.Equal("Accounts", Manager[0].Description);
            Assert.Equal("rows", Manager[1].Description);
            Assert.Equal(1, Manager.GetFieldIndex(Data("row:12")));
            Assert.Equal(-1, Manager.GetFieldIndex(Data("note:1")));
            Manager.ClearFields();
        }

        [Fact]
        public void ADescriptionCanBeRegisteredOnlyOnceAndTheFirstHandlerInOrderWins()
        {
            // A separate instance keeps this case apart from the shared one.
            TUserFieldManager Manager = new TUserFieldManager();
            Manager.AddField(new PrefixField("B wide", "a"));
            Manager.AddField(new PrefixField("A narrow", "acc:"));

            // "a NARROW" matches "A narrow" once case is ignored, so it is refused.
            Assert.Throws<EListError>(() => Manager.AddField(new PrefixField("a NARROW", "x")));
            // "acc:1" starts with both prefixes, so "A narrow", which sorts first, wins at index
            // 0.
            Assert.Equal(0, Manager.GetFieldIndex(Data("acc:1")));
            Assert.Equal(1, Manager.GetFieldIndex(Data("a")));
            // Data with no address gives -1.
            Assert.Equal(-1, Manager.GetFieldIndex(new TUserFieldData()));
        }

        [Fact]
        public void DefaultDataIsBlankAndAssignCopiesTheAddress()
        {
            TUserFieldData Source = Data("acc:7");
            Source.DisplayText = "Cash";
            Source.FieldFormat = "#,##0";
            Source.TreatAsLabel = true;

            TUserFieldData Copy = new TUserFieldData();
            Copy.Assign(Source);
            Assert.Equal("acc:7", Copy.Address.ToString());
            // Assigning to data without an address gives it a new address object with the same
            // text.
            Assert.NotSame(Source.Address, Copy.Address);
            Assert.Equal("Cash", Copy.DisplayText);
            Assert.True(Copy.TreatAsLabel);

            TXMLAddress Kept = Copy.Address;
            Copy.Assign(Data("row:1"));
            // When the target already has an address, Assign keeps that object and overwrites its
            // text.
            Assert.Same(Kept, Copy.Address);
            Assert.Equal("row:1", Copy.Address.ToString());

            // GetDefaultData clears the address and resets the text, format and label flag.
            new PrefixField("Accounts", "acc:").GetDefaultData(Source);
            Assert.Null(Source.Address);
            Assert.Equal("", Source.DisplayText);
            Assert.Equal("", Source.FieldFormat);
            Assert.False(Source.TreatAsLabel);
        }
    }
}
