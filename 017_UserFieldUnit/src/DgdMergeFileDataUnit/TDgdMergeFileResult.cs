/*
 * Remembers a version string for each node id and later writes those versions back onto matching
 * nodes of a stream's tree. AddOldVersion fills a name=value string list that is created on first
 * use. RestoreVersions walks that list in list order and looks each id up from the stream's root
 * node data. Dispose frees the list once.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using DgdHistoryUnit;
using MergeFileDataUnit;
using DGDStreamUnit;
using TreeNodeDataUnit;


namespace DgdMergeFileDataUnit
{
    [Borland.Delphi.TUnitNameAttribute(@"DgdMergeFileDataUnit")]
    public partial class TDgdMergeFileResult : TMergeFileResult, System.IDisposable
    {
        
        internal TStringList FOldNodeVersions;
        
        protected internal bool Disposed_ = false;
        
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                if ((this.FOldNodeVersions != null))
                {
                    this.FOldNodeVersions.Free();
                }
                this.Disposed_ = true;
            }
        }
        
        public void AddOldVersion(string aNodeId, string aVersion)
        {
            if ((this.FOldNodeVersions == null))
            {
                this.FOldNodeVersions = new TStringList();
            }
            // Setting an id that is already present replaces its version rather than adding a
            // second entry.
            this.FOldNodeVersions.set_Values(aNodeId, aVersion);
        }
        
        public void RestoreVersions(TDGDStream aDgdStream)
        {
            int i = 0;
            TTreeNodeData nodeData;
            if ((this.FOldNodeVersions != null))
            {
                i = 0;
                int stop = this.FOldNodeVersions.Count - 1;
                if (stop >= i) {
                    stop++;
                    do {
                        // Ids with no matching node are skipped silently, and nothing is restored
                        // if no version was ever added.
                        nodeData = ((TTreeNodeData)(aDgdStream.RootTreeNodeData)).FindNodeById(this.FOldNodeVersions.get_Names(i));
                        if ((nodeData != null))
                        {
                            nodeData.SetVersion(this.FOldNodeVersions.get_ValueFromIndex(i));
                        }
                        i++;
                    } while (i != stop);
                }
            }
        }
        
    }    // TDgdMergeFileResult
    
}
