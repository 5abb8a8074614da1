/*
 * Manages the overlay's adorner nodes against the text control's bookmarks: it closes the button
 * overlay, collects section names through an overload of GetAllSectionsWithWorkflows to build
 * variable nodes, and rebuilds node markers after the RTF has been reloaded. StartRebuildNodeInfos
 * walks adornerNodes twice. The first pass rewrites each bookmarked range as a fixed marker or as
 * an RTF document part; the second copies workflow variable values into combo-box nodes. Bookmarks
 * are the shared link: each rewrite removes one and re-adds it at the same start, and _model maps
 * node names to those bookmark names.
 */
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace WpTextControlView
{
    public partial class WpTextControlOverlayViewModel
    {
        /// <summary>
        /// Plain value holder for a start/end range within a numbered section; nothing here checks
        /// that StartPos is not greater than EndPos.
        /// </summary>
        public struct TSimpleTextPosition
        {
            public int StartPos;
            public int EndPos;
            public int SectionNr;

            public TSimpleTextPosition(int startPos, int endPos, int sectionNr)
            {
                StartPos = startPos;
                EndPos = endPos;
                SectionNr = sectionNr;
            }
        }

        // referenec to each node => will be disposed in disposeThis    
        private List<CyveviaAdornerNode> adornerNodes;

        /// <summary>
        /// Passes closeOverlays to the first ButtonForAdorner found on the decorator's child and
        /// stops, so later button adorners are not reached. Nothing happens when the adorner layer
        /// is not an AdornerDecorator or the child has no adorners.
        /// </summary>
        public void Close(bool closeOverlays)
        {
            AdornerDecorator adornerDecorator = _adornerLayer as AdornerDecorator;
            if (adornerDecorator != null)
            {
                System.Collections.IList childColl = adornerDecorator.AdornerLayer.GetAdorners(adornerDecorator.Child);
                if (childColl == null)
                    return;
                foreach (Adorner adorner in childColl)
                {
                    if (adorner is ButtonForAdorner)
                    {
                        (adorner as ButtonForAdorner).Close(closeOverlays);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Passes every section of the text control, together with the Y part of its page offset,
        /// to the per-section overload that fills asectionName.
        /// </summary>
        private void GetAllSectionsWithWorkflows(WordProcessorModelUnit.TWordProcessorModel aModel, List<string> asectionName)
        {
            foreach (TXTextControl.Section section in _textControlUserControl.TextControl.Sections)
            {
                System.Windows.Point dxDy = GetSectionPageOffset(section);
                GetAllSectionsWithWorkflows(aModel, asectionName, section, dxDy.Y);
            }
        }

        private void StartLoadModelMappings()
        {
            // Runs only with a model, a hosting control and a non-null field collection; otherwise
            // no nodes are created.
            if (_model != null && _textControlUserControl != null && _textControlUserControl.TextControl.WordProcessorFields != null)
            {
                List<string> snameList = new List<string>();

                GetAllSectionsWithWorkflows(_model, snameList);

                // create for each tag (bookmark) a variable node
                foreach (string sname in snameList)
                {
                    //create a variable node for each properties with an own guid name
                    PerformCreateOverlayVariableNodeFromModel(_model, sname);
                }
            }
        }

        /// <summary>
        /// Re-applies node markers and document parts to freshly loaded text, then syncs combo-box
        /// texts from the model's workflow variable list. Each bookmark that is found is removed,
        /// its text is replaced, and the bookmark is added again at its old start position.
        /// </summary>
        public void StartRebuildNodeInfos(WordProcessorModelUnit.TWordProcessorModel m)
        {
            this.SetModelOnAdornerNodes(m);

            if (_textControlUserControl != null)
            {
                List<string> snameList = new List<string>();

                foreach (CyveviaAdornerNode adornerNode in adornerNodes)
                {
                    string bookmarkName;
                    // Workflow nodes and variable nodes use different bookmark name mappings; the
                    // second pass below uses the variable mapping for every node.
                    if (adornerNode.VarKind == TCyveviaVarKind.Workflow)
                    {
                        bookmarkName = _model.NodeNameToWorkFlowBookmark(adornerNode.NodeName);
                    }
                    else
                    {
                        bookmarkName = _model.NodeNameToWfVarBookmark(adornerNode.NodeName);
                    }

                    int snr = _textControlUserControl.TextControl.Bookmarks.GetSectionNr(bookmarkName);

                    // A negative section number is taken as a bookmark that was not found.
                    if (snr >= 0)
                    {
                        TXTextControl.Section s = _textControlUserControl.TextControl.Sections[snr];

                        TXTextControl.TextPosition tpos = s.GetBookmarkTextPosition(bookmarkName);
                        if (tpos != null)
                        {
                            if (!adornerNode.VarProperty.IsOverlayType(TheOverlayType.IsDocPart))
                            {
                                // Non-doc-part nodes: the bookmarked text is replaced by the
                                // node's fixed marker. The bookmark is removed before the insert
                                // and re-added at the same start at the end of this block.
                                // Change tracking is off while the marker is written, so the
                                // rebuild leaves no revisions behind and keeps the users' own.
                                bool trackedChanges = _textControlUserControl.TextControl.TrackedChanges.Enabled;
                                _textControlUserControl.TextControl.TrackedChanges.Enabled = false;
                                _textControlUserControl.TextControl.Selection.SelectedText = string.Empty;
                                _textControlUserControl.TextControl.Bookmarks.Remove(bookmarkName);
                                _textControlUserControl.TextControl.Selection.Start = tpos.Start;
                                _textControlUserControl.TextControl.InputPosition.Clear();
                                _textControlUserControl.TextControl.Selection.Text = adornerNode.FixedTextMarker;
                                _textControlUserControl.TextControl.TrackedChanges.Enabled = trackedChanges;
                            }
                            else
                            {
                                PelviZo.TMEPCursor currentPartCursor;

                                // Workflow nodes carry their own cursor; other nodes get a fresh
                                // section cursor for the part document, with IncludeLatestReleased
                                // set.
                                if (adornerNode.VarKind == TCyveviaVarKind.Workflow)
                                {
                                    currentPartCursor = adornerNode.CyveviaCursor;
                                }
                                else
                                {
                                    currentPartCursor = _model.CreateSectionCursorForPartDoc(adornerNode.VarProperty.VarName);
                                    currentPartCursor.IncludeLatestReleased = true;
                                }
                                byte[] forPartFileByteArray;
                                // Without a cursor the RTF bytes come from _overlayPartArray,
                                // keyed by the variable name; otherwise the storage unit supplies
                                // the latest valid content for the cursor.
                                if (currentPartCursor == null)
                                {
                                    forPartFileByteArray = _overlayPartArray[adornerNode.VarProperty.VarName];
                                }
                                else
                                {
                                    forPartFileByteArray = _model.ModelManager.StorageUnit.GetLatestValidContent(currentPartCursor);
                                }
                                string fixedTextMnemonic = adornerNode.FixedTextMarker;
                                // The marker is framed by line breaks: a marker "M" becomes CR LF,
                                // "M", CR LF.
                                string newText = "\r\n" + fixedTextMnemonic + "\r\n";

                                var currentTextControl = _textControlUserControl.TextControl;
                                bool trackedChanges = currentTextControl.TrackedChanges.Enabled;
                                _textControlUserControl.TextControl.Selection.SelectedText = string.Empty;
                                _textControlUserControl.TextControl.Bookmarks.Remove(bookmarkName);
                                _textControlUserControl.TextControl.Selection.Start = tpos.Start;
                                _textControlUserControl.TextControl.InputPosition.Clear();

                                // With change tracking on and a marker starting with '\x00AB', the
                                // framed marker and the RTF are inserted as separate steps. User
                                // name and change type are set before each step, and the document
                                // part spans from the position after the marker insert to the
                                // position after the RTF load. This branch reads
                                // currentPartCursor.UserName, so it needs a cursor, and indexing
                                // the first character needs a non-empty marker in every doc-part
                                // case.
                                if (fixedTextMnemonic[0] == '\x00AB' && trackedChanges)
                                {
                                    currentTextControl.TrackedChanges.UserName = currentPartCursor.UserName;
                                    currentTextControl.TrackedChanges.ChangeType = TXTextControl.TrackedChangeType.FormatChanged;
                                    _textControlUserControl.TextControl.Selection.Text = newText;
                                    TXTextControl.TextPosition docPartStart = currentTextControl.Selection.TextPosition;
                                    currentTextControl.TrackedChanges.UserName = currentPartCursor.UserName;
                                    currentTextControl.TrackedChanges.ChangeType = TXTextControl.TrackedChangeType.FormatChanged;
                                    _textControlUserControl.TextControl.Selection.LoadText(forPartFileByteArray, TXTextControl.StreamType.RichTextFormat);
                                    TXTextControl.TextPosition docPartEnd = currentTextControl.Selection.TextPosition;
                                    currentTextControl.TrackedChanges.UserName = currentPartCursor.UserName;
                                    currentTextControl.TrackedChanges.ChangeType = TXTextControl.TrackedChangeType.FormatChanged;
                                    currentTextControl.Selection.AddDocumentPart("1", "DocPart", docPartStart.Start, docPartEnd.Start);
                                }
                                else
                                {
                                    // Otherwise only the RTF is loaded, and the part spans from
                                    // the bookmark start to the selection position after loading;
                                    // the framed marker text is not inserted on this path.
                                    _textControlUserControl.TextControl.Selection.LoadText(forPartFileByteArray, TXTextControl.StreamType.RichTextFormat);
                                    currentTextControl.Selection.AddDocumentPart("1", "DocPart", tpos.Start, _textControlUserControl.TextControl.Selection.TextPosition.Start);
                                }
                            }
                            // The bookmark is restored at its old start so that later rebuilds and
                            // GetSectionNr can find it again.
                            _textControlUserControl.TextControl.Bookmarks.Add(bookmarkName, tpos.Start, 5);
                        }
                    }
                    else
                    {
                        // The first node whose bookmark is missing ends this pass, so nodes after
                        // it are not rewritten.
                        snameList.Add(bookmarkName);
                        break; // leave loop here because all all modelnodes will be created again
                    }
                }

                foreach (CyveviaAdornerNode adornerNode in adornerNodes)
                {
                    string bookmarkName = _model.NodeNameToWfVarBookmark(adornerNode.NodeName);

                    int snr = _textControlUserControl.TextControl.Bookmarks.GetSectionNr(bookmarkName);

                    if (snr >= 0)
                    {   // yes it is a workflow because IndexOf(WorkFlowVarPrefix + workflowName) >= 0
                        // Bookmarked nodes that are not combo boxes are skipped.
                        if (!(adornerNode is CyveviaAdornerComboBoxNode))
                            continue;

                        CyveviaAdornerComboBoxNode cyveviaAdornerComboBoxNode = adornerNode as CyveviaAdornerComboBoxNode;

                        // The text is assigned only when it differs, so combo boxes whose value is
                        // unchanged are not touched.
                        if (cyveviaAdornerComboBoxNode.TextContent != _model.WorkFlowVarList.List[bookmarkName])
                        {
                            cyveviaAdornerComboBoxNode.TextContent = _model.WorkFlowVarList.List[bookmarkName];
                        }
                    }
                }

                _textControlUserControl.TextControl.ScrollPosition = _textControlUserControl.TextControl.ScrollPosition; // fix for _TX-2292   
            }
        }
    }
}
