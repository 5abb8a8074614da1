/*
 * Shows a breadcrumb trail that switches between a crumb view and an editable path view, driven by
 * keyboard focus entering or leaving the path-box template part. When BreadCrumbs changes, the
 * first node is wrapped in a BreadCrumbRootNode and the adjusted array is published through the
 * read-only SourceInfo. CollapsedCrumbsCount then decides which of the following nodes are handed
 * to that root node's CollapsedNodes. sourceLocker ties the two change handlers together, and
 * right mouse presses are swallowed across the whole control.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.Native;

using DevExpress.Xpf.Dialogs.Helpers;

namespace DevExpress.Xpf.Dialogs.Controls {
    /// <summary>
    /// Either part may be missing from a template: GetTemplateChild then yields null and the Do
    /// calls below skip the focus subscriptions, so State is no longer switched by focus.
    /// </summary>
    [global::System.Windows.TemplatePart(Name = PART_BreadCrumbPathBox, Type = typeof(BreadCrumbPathBox))]
    [global::System.Windows.TemplatePart(Name = PART_BreadCrumbsContainer, Type = typeof(BreadCrumbCrumbsContainer))]
    public class BreadCrumbCrumbsBox : System.Windows.Controls.Control {

        private const string PART_BreadCrumbPathBox = "PART_BreadCrumbPathBox";
        private const string PART_BreadCrumbsContainer = "PART_BreadCrumbsContainer";

        /// <summary>
        /// The public field exposes State for reading and binding, while writes go through
        /// StatePropertyKey, as the State setter does.
        /// </summary>
        public static readonly DependencyProperty StateProperty;
        private static readonly DependencyPropertyKey StatePropertyKey;
        public static readonly DependencyProperty BreadCrumbsProperty;
            public static readonly DependencyProperty CollapsedCrumbsCountProperty;
            public static readonly DependencyProperty SourceInfoProperty;
            private static readonly DependencyPropertyKey SourceInfoPropertyKey;
            /// <summary>
            /// Created in the constructor and shared by OnBreadCrumbsChanged (DoLockedAction) and
            /// OnCollapsedCrumbsCountChanged (DoIfNotLocked).
            /// </summary>
            private DialogLocker sourceLocker;

            /// <summary>
            /// The change callbacks receive old and new values but ignore them; each handler
            /// rereads the current properties instead.
            /// </summary>
            static BreadCrumbCrumbsBox() {
                DependencyPropertyRegistrator<BreadCrumbCrumbsBox>.New()
                .RegisterReadOnly(d => d.State, out StatePropertyKey, out StateProperty, BreadCrumbsBoxState.Crumbs)
                .Register(d => d.BreadCrumbs, out BreadCrumbsProperty, null, (BreadCrumbCrumbsBox d, IEnumerable<BreadCrumbNode> _, IEnumerable<BreadCrumbNode> __) => {
                    d.OnBreadCrumbsChanged();
                })
                .Register(d => d.CollapsedCrumbsCount, out CollapsedCrumbsCountProperty, 0, (BreadCrumbCrumbsBox d, int _, int __) => {
                    d.OnCollapsedCrumbsCountChanged();
                })
                .RegisterReadOnly(d => d.SourceInfo, out SourceInfoPropertyKey, out SourceInfoProperty, null)
                .OverrideDefaultStyleKey();
            }

            public BreadCrumbsBoxState State {
                get { return (BreadCrumbsBoxState)GetValue(StateProperty); }
                set { SetValue(StatePropertyKey, value); }
            }
            public IEnumerable<BreadCrumbNode> BreadCrumbs {
                get { return (IEnumerable<BreadCrumbNode>)GetValue(BreadCrumbsProperty); }
                set { SetValue(BreadCrumbsProperty, value); }
            }
            public int CollapsedCrumbsCount {
                get { return (int)GetValue(CollapsedCrumbsCountProperty); }
                set { SetValue(CollapsedCrumbsCountProperty, value); }
            }
            public IEnumerable<BreadCrumbNode> SourceInfo {
                get { return (IEnumerable<BreadCrumbNode>)GetValue(SourceInfoProperty); }
                set { SetValue(SourceInfoPropertyKey, value); }
            }
            /// <summary>
            /// Null until a template is applied, and stays null if the template lacks the part.
            /// </summary>
            protected BreadCrumbPathBox BreadCrumbsPathBox { get; private set; }
            protected BreadCrumbCrumbsContainer BreadCrumbsContainer { get; private set; }


            /// <summary>
            /// Marking the tunneling preview event handled keeps right-button presses from reaching
            /// the normal handlers of the control and of every element inside it.
            /// </summary>
            protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e) {
                e.Handled = true;
            }
            protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e) {                
                e.Handled = true;
            }

            /// <summary>
            /// Non-null only when BreadCrumbs holds at least two nodes; the count handler returns
            /// early otherwise.
            /// </summary>
            private BreadCrumbRootNode RootNode { get; set; }

            public BreadCrumbCrumbsBox() {
                sourceLocker = new DialogLocker();
            }
            /// <summary>
            /// Examples: BreadCrumbs [A, B, C] gives SourceInfo [Root(A), B, C]; [A] gives [A] with
            /// no root; null gives null. ToArray makes a copy, so replacing element 0 leaves the
            /// BreadCrumbs source untouched.
            /// </summary>
            private void OnBreadCrumbsChanged() {
                sourceLocker.DoLockedAction(() => {
                    CollapsedCrumbsCount = 0;
                });
                // MayBe.With yields null when BreadCrumbs is null, which the check below relies
                // on.
                BreadCrumbNode[] nodes = MayBe.With(BreadCrumbs, x => x.ToArray());
                if(nodes == null || nodes.Length == 1) {
                    RootNode = null;
                    SourceInfo = nodes;
                    return;
                }
                // A new root starts with an empty collapsed list; CollapsedCrumbsCount was reset
                // to 0 just above to match.
                RootNode = new BreadCrumbRootNode(nodes[0], EmptyArray<BreadCrumbNode>.Instance);
                nodes[0] = RootNode;
                SourceInfo = nodes;
            }
            /// <summary>
            /// Example: BreadCrumbs [A, B, C, D] with count 2 adds B, then inserts C in front,
            /// giving CollapsedNodes [C, B], nearest-to-root last.
            /// </summary>
            private void OnCollapsedCrumbsCountChanged() {
                sourceLocker.DoIfNotLocked(() => {
                    if(RootNode == null)
                        return;
                    // Re-enumerates BreadCrumbs, so element 0 is the original first node, not
                    // RootNode; the loop skips it anyway.
                    BreadCrumbNode[] nodes = BreadCrumbs.ToArray();

                    List<BreadCrumbNode> collapsedNodes = new List<BreadCrumbNode>();
                    // The count must be at most nodes.Length - 1, or nodes[i] throws
                    // IndexOutOfRangeException; zero or negative values give an empty list.
                    for(int i = 1; i <= CollapsedCrumbsCount; i++) {
                        collapsedNodes.Insert(0, nodes[i]);
                    }

                    RootNode.Do(x => x.CollapsedNodes = collapsedNodes);
                });
            }

            /// <summary>
            /// Handlers are removed from the old path box before the part is fetched again, so
            /// re-templating does not leave the old part still driving State. A part of the wrong
            /// type makes the cast throw InvalidCastException.
            /// </summary>
            public override void OnApplyTemplate() {
                UnsubscribeEvents();
                base.OnApplyTemplate();
                BreadCrumbsPathBox = (BreadCrumbPathBox)GetTemplateChild(PART_BreadCrumbPathBox);
                BreadCrumbsContainer = (BreadCrumbCrumbsContainer)GetTemplateChild(PART_BreadCrumbsContainer);
                SubscribeEvents();
            }

            private void SubscribeEvents() {
                BreadCrumbsPathBox.Do(x => x.PreviewGotKeyboardFocus += OnPathBoxGotFocus);
                BreadCrumbsPathBox.Do(x => x.PreviewLostKeyboardFocus += OnPathBoxLostFocus);
            }
            private void UnsubscribeEvents() {
                BreadCrumbsPathBox.Do(x => x.PreviewGotKeyboardFocus -= OnPathBoxGotFocus);
                BreadCrumbsPathBox.Do(x => x.PreviewLostKeyboardFocus -= OnPathBoxLostFocus);
            }

            /// <summary>
            /// Focus leaving the path box returns to crumbs; focus entering it switches to the
            /// editable path.
            /// </summary>
            private void OnPathBoxLostFocus(object sender, RoutedEventArgs e) {
                State = BreadCrumbsBoxState.Crumbs;
            }
            private void OnPathBoxGotFocus(object sender, RoutedEventArgs e) {
                State = BreadCrumbsBoxState.Path;
            }
        }
    }
