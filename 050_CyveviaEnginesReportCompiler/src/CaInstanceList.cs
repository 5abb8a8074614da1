namespace Cyvevia.Engines.ReportCompiler
{
    /// <summary>
    /// A cursor over the instances of a repeating CA section. DataAPI holds the position per
    /// provider id, so two lists on the same id share one cursor.
    /// </summary>
    class CaInstanceList:CompilerListInterface
    {
        private long wpDataId;
        private string address;

        /*
        * Constructor
        */
        public CaInstanceList(long wpDataId, string address)
        {
            this.wpDataId = wpDataId;
            this.address = address;
            CaCompilerAddress.DataAPI.beginSectionCA(wpDataId, this.address);
        }

        /*
        * Move to first instance
        */
        public virtual void first() { }

        /*
        * Move to last instance
        */
        public virtual void last() { }

        /*
        * Move to next instance
        */
        public virtual void next()
        {
            CaCompilerAddress.DataAPI.nextCA(wpDataId);
        }

        /*
        * Move to previous instance
        */
        public virtual void previous() { }

        /*
        * Check for end of list
        */
        public virtual bool eol()
        {
            var res = CaCompilerAddress.DataAPI.eolCA(wpDataId);
            if (res)
            {
                // The section is closed the first time eol reports true. A loop must call eol
                // before stopping, or the section stays open.
                CaCompilerAddress.DataAPI.endSectionCA(wpDataId);
            }
            return res;
        }

        /*
        * Check for beginning of list
        */
        public virtual bool bol() { return false; }
    }
}
