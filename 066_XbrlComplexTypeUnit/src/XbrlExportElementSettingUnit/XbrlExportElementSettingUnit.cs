/*
 * Declares constructors for export element settings, their child list, dimensions, dimension lists
 * and dimension members. A setting can be built from an export kind, from an XML node with its
 * primary item, from a unique id, a reference name or a caption, or from presentation rows with a
 * taxonomy. Most overloads end in a one-value enum tag that has a default. Each tag is its own
 * type, so overloads whose other arguments match still have distinct signatures.
 */
using System;
using Borland.Vcl;
using XbrlPackageTypes;
using XbrlPresentationTreeUnit;

namespace XbrlExportElementSettingUnit
{
    public partial class TXbrlExportElementSetting : TXbrlBaseObject, IXbrlExportElementSetting, IDisposable
    {
        /// <summary>
        /// Each of these one-value enums is the type of the trailing tag of one constructor below.
        /// The value passed doesn't matter; the type picks the overload.
        /// </summary>
        public enum TNodeKind { nkDefault }
        public enum TUniqueIdKind { ukDefault }
        public enum TRefNameKind { rkDefault }
        public enum TElementRowKind { ekDefault }
        public enum TTupleRowKind { tkDefault }
        public enum THypercubeRowKind { hkDefault }
        public enum TCaptionKind { ckDefault }

        internal TXbrlExportElementSetting(
            TXbrlExportElementKind aKind)
            : base()
        {
    
        }

        /// <summary>
        /// The XML node and the primary item are handed straight to Load.
        /// </summary>
        internal TXbrlExportElementSetting(
            Borland.Vcl.IXMLNode aNode,
            TXbrlExportElementSetting aPrimaryItem,
            TNodeKind aCreate = TNodeKind.nkDefault)
            : base()
        {
            // Load runs only after base() has finished, so the base object is already set up when
            // the node is read.
            Load(aNode, aPrimaryItem);
        }

        internal TXbrlExportElementSetting(
            int aUniqueId,
            TUniqueIdKind aCreate = TUniqueIdKind.ukDefault)
            : base()
        {

        }

        internal TXbrlExportElementSetting(
            string aRefName,
            TRefNameKind aCreate = TRefNameKind.rkDefault)
            : base()
        {

        }

        /// <summary>
        /// This overload and the tuple-row overload both take a TPresentationRow and an
        /// IXbrlTaxonomy. A call with only those two arguments is ambiguous, so pass
        /// TElementRowKind.ekDefault or TTupleRowKind.tkDefault.
        /// </summary>
        public TXbrlExportElementSetting(
            TPresentationRow ElementRow,
            IXbrlTaxonomy Taxonomy,
            TElementRowKind aCreate = TElementRowKind.ekDefault)
            : base()
        {

        }

        public TXbrlExportElementSetting(
            TPresentationRow TupleRow,
            IXbrlTaxonomy Taxonomy,
            TTupleRowKind aCreate = TTupleRowKind.tkDefault)
            : base()
        {

        }

        public TXbrlExportElementSetting(
            TPresentationRow ElementRow,
            TPresentationRow HypercubeRow,
            IXbrlTaxonomy Taxonomy,
            THypercubeRowKind aCreate = THypercubeRowKind.hkDefault)
            : base()
        {
            
        }

        /// <summary>
        /// A call with a single string matches both this overload and the reference-name overload,
        /// so it is ambiguous. Pass TCaptionKind.ckDefault or TRefNameKind.rkDefault to choose one.
        /// </summary>
        public TXbrlExportElementSetting(
            string aCaption,
            TCaptionKind aCreate = TCaptionKind.ckDefault)
            : base()
        {
            
        }
    }

    public partial class TXbrlExportElementSettingList : IDisposable
    {
        /// <summary>
        /// The list is built with the setting that owns it as its parent.
        /// </summary>
        public TXbrlExportElementSettingList(
      TXbrlExportElementSetting aParent)
            : base()
        {
            
        }
    }

    public partial class TDimensionList : IDisposable
    {
        public TDimensionList(
           )
            : base()
        {
            
        }
    }

    public partial class TDimension : IDisposable
    {
        /// <summary>
        /// These tags keep the node, string-pair and row-pair constructors of TDimension apart.
        /// </summary>
        public enum TNodeKind { nkDefault }
        public enum TCaptionKind { ckDefault }
        public enum TDimensionRowKind { dkDefault }

        public TDimension(
           Borland.Vcl.IXMLNode Node,
           TNodeKind aCreate = TNodeKind.nkDefault)
            : base()
        {
            
        }

        /// <summary>
        /// The first string is the dimension reference and the second is its caption. The row-pair
        /// overload below takes two TPresentationRow values instead.
        /// </summary>
        public TDimension(
           string aDimensionRef,
           string aCaption,
           TCaptionKind aCreate = TCaptionKind.ckDefault)
            : base()
        {
            
        }

        public TDimension(
          TPresentationRow ElementRow,
          TPresentationRow DimensionRow,
          TDimensionRowKind aCreate = TDimensionRowKind.dkDefault)
            : base()
        {
            
        }

        public TDimension(
            )
            : base()
        {

        }
    }

    public partial class TDimensionMemberList : IDisposable
    {
        public TDimensionMemberList(
           string aDimensionRef,
           string aCaption)
            : base()
        {
            
        }
    }

    public class TDimensionMember
    {
        /// <summary>
        /// The tag is optional, so a call with only a node still resolves to this constructor.
        /// </summary>
        public enum TNodeKind { nkDefault }

        public TDimensionMember(
           Borland.Vcl.IXMLNode Node,
           TNodeKind aCreate = TNodeKind.nkDefault)
            : base()
        {
            
        }

        public TDimensionMember(
           string aDimensionContentId,
           string aCaption)
            : base()
        {
            
        }

        public TDimensionMember(
            )
            : base()
        {
            
        }
    }
}
