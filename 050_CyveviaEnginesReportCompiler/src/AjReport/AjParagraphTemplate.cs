/*
 * A paragraph style whose settings each live in a nullable field that stays null until set. Every
 * getter returns its own value when set, otherwise asks the parent style's getter, which climbs
 * further up the same way. At the top of the chain it returns a fixed default: 0, a row space of
 * 1.0, false, an empty string or an empty list. A value set on a style therefore applies to it and
 * to every descendant that does not set its own.
 */
using System.Collections;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    /// <summary>
    /// A paragraph style: the font of AjFontTemplate plus justification, indents, spacing, row
    /// space, page break and keep flags, master page and tab stops. A value not set here is taken
    /// from the parent paragraph style.
    /// </summary>
    public class AjParagraphTemplate : AjFontTemplate
    {
        /// <summary>
        /// May be null for a root style; the same object is also passed to the base constructor as
        /// the font parent.
        /// </summary>
        private readonly AjParagraphTemplate parentParagraphTemplate;
        private int? justify;
        private double? indentLeftCm;
        private double? indentSpecialCm;
        private double? indentRightCm;
        private int? spaceAbovePt;
        private int? spaceUnderPt;
        private double? rowSpace;
        private bool? useExactRowSpace;
        private int? hardPageBreakBeforeObject;
        private int? keepWithNext;
        private int? keepTogether;
        private string masterPageStyle;
        /// <summary>
        /// Stays null until the first setTabDefinition, so an unset style keeps inheriting its
        /// parent's tab stops.
        /// </summary>
        private ArrayList tabDefinitions;

        public AjParagraphTemplate(AjParagraphTemplate parentTemplate, string templateName)
            : base(parentTemplate, templateName)
        {
            parentParagraphTemplate = parentTemplate;
        }

        private AjParagraphTemplate Parent
        {
            get { return parentParagraphTemplate; }
        }

        /// <summary>0 left, 1 center, 2 right, 3 block.</summary>
        public virtual int Justify
        {
            // Example: the child leaves justify unset and its parent holds 2, so the child returns
            // 2 (right). With no style in the chain setting it, the result is 0 (left).
            get { return justify ?? (Parent != null ? Parent.Justify : 0); }
            set { justify = value; }
        }

        public virtual double IndentLeftCm
        {
            get { return indentLeftCm ?? (Parent != null ? Parent.IndentLeftCm : 0); }
            set { indentLeftCm = value; }
        }

        /// <summary>Extra indent of the first row (negative for a hanging indent).</summary>
        public virtual double IndentSpecialCm
        {
            get { return indentSpecialCm ?? (Parent != null ? Parent.IndentSpecialCm : 0); }
            set { indentSpecialCm = value; }
        }

        public virtual double IndentRightCm
        {
            get { return indentRightCm ?? (Parent != null ? Parent.IndentRightCm : 0); }
            set { indentRightCm = value; }
        }

        public virtual int SpaceAbovePt
        {
            get { return spaceAbovePt ?? (Parent != null ? Parent.SpaceAbovePt : 0); }
            set { spaceAbovePt = value; }
        }

        public virtual int SpaceUnderPt
        {
            get { return spaceUnderPt ?? (Parent != null ? Parent.SpaceUnderPt : 0); }
            set { spaceUnderPt = value; }
        }

        /// <summary>A factor of the font height, or points when UseExactRowSpace is set.</summary>
        public virtual double RowSpace
        {
            // The root default is 1.0, so an unset chain gives plain single spacing measured
            // against the font height.
            get { return rowSpace ?? (Parent != null ? Parent.RowSpace : 1.0); }
            set { rowSpace = value; }
        }

        public virtual bool UseExactRowSpace
        {
            // True only if the nearest style in the chain that sets the flag sets it to true.
            get { return useExactRowSpace ?? (Parent != null && Parent.UseExactRowSpace); }
            set { useExactRowSpace = value; }
        }

        public virtual int HardPageBreakBeforeObject
        {
            get { return hardPageBreakBeforeObject ?? (Parent != null ? Parent.HardPageBreakBeforeObject : 0); }
            set { hardPageBreakBeforeObject = value; }
        }

        public virtual int KeepWithNext
        {
            get { return keepWithNext ?? (Parent != null ? Parent.KeepWithNext : 0); }
            set { keepWithNext = value; }
        }

        public virtual int KeepTogether
        {
            get { return keepTogether ?? (Parent != null ? Parent.KeepTogether : 0); }
            set { keepTogether = value; }
        }

        public virtual string MasterPageStyle
        {
            // The root default is an empty string, never null.
            get { return masterPageStyle ?? (Parent != null ? Parent.MasterPageStyle : ""); }
            set { masterPageStyle = value; }
        }

        public virtual void setTabDefinition(int tabType, double positionCm)
        {
            // Created on first use, so only styles that add tab stops own a list.
            if (tabDefinitions == null)
                tabDefinitions = new ArrayList();
            tabDefinitions.Add(new AjTabDefinition(tabType, positionCm));
        }

        /// <summary>The tab stops of this style, or of its parent when it sets none.</summary>
        public virtual ArrayList TabDefinitions
        {
            // Lists are never merged: one tab stop on a child hides all of its parent's stops. At
            // the root a new empty list is made on each call and not stored, so items added to it
            // are lost.
            get { return tabDefinitions ?? (Parent != null ? Parent.TabDefinitions : new ArrayList()); }
        }
    }
}
