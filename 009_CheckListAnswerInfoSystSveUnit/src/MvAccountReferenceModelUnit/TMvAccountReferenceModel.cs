using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;

namespace MvAccountReferenceModelUnit
{
    /// <summary>
    /// The account references of a year ("account-references" under the year): the references the user noted to accounts
    /// (a work paper's reference and the account it points to), kept as "account|reference" lines.
    /// </summary>
    [Borland.Delphi.TUnitName("MvAccountReferenceModelUnit")]
    public partial class TMvAccountReferenceModel : TMd
    {
        public const string cId = "account-references";

        internal readonly List<string> FList = new List<string>();

        protected TMvAccountReferenceModel() : base()
        {
        }

        public TMvAccountReferenceModel(string Id) : base(Id)
        {
        }

        /// <summary>The references ("account|reference").</summary>
        public List<string> List
        {
            get { return FList; }
        }

        /// <summary>The class reference of TMvAccountReferenceModel (its class methods take it as Self).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class id : TMd.Meta
        {
            public static readonly id brq = new id();

            public id() : base(typeof(TMvAccountReferenceModel).TypeHandle)
            {
            }
        }

        /// <summary>The current year's account references; nil when the file has none.</summary>
        public static TMvAccountReferenceModel GetReferenceModel(id Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return AppStorageUnit.ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(1) + "/" + cId) as TMvAccountReferenceModel;
        }

        /// <summary>A new financial year: the references go on into the new year (unless the year's conversion task empties them).</summary>
        public static void YearConvert(id Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
        }

        protected internal override void WriteData(IXMLNode Node, TWriteXmlParam Param)
        {
            foreach (string Reference in FList)
                AppendTextNode(TMd.Meta.Instance, Node, "reference", Reference);
        }

        protected internal override void ReadData(IXMLNode Node, [In] string FileVersion)
        {
            FList.Clear();
            IXMLNodeList Nodes = Node.GetChildNodes();
            for (int I = 0; I < Nodes.GetCount(); I++)
                if (Nodes.Get(I).GetNodeName() == "reference")
                    FList.Add(Nodes.Get(I).GetText());
        }
    }
}
