/*
 * Prism region behavior that fills a region with MEF-exported views whose registration metadata
 * names that region. The same lookup runs from two entry points, when the behavior attaches to a
 * region and whenever MEF satisfies or recomposes the imports, and it skips views the region
 * already holds.
 */
using System;
using System.ComponentModel.Composition;
using Prism.Regions;
using AlriVik.Infrastucture.Interface;

namespace AlriVik.Infrastucture.Common
{
    [Export(typeof(AutoPopulateExportedViewsBehavior))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AutoPopulateExportedViewsBehavior : RegionBehavior, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// AllowRecomposition lets this array be replaced when exports change; each Lazy creates
        /// its view only when Value is read.
        /// </summary>
        [ImportMany(AllowRecomposition = true)] public Lazy<object, IViewRegionRegistration>[] RegisteredViews { get; set; }


        protected override void OnAttach()
        {
            AddRegisteredViews();
        }

        public void OnImportsSatisfied()
        {
            AddRegisteredViews();
        }

        private void AddRegisteredViews()
        {
            // Imports can be satisfied before the behavior is attached, while Region is still
            // null; the later OnAttach call then adds the views.
            if (Region != null)
            {
                foreach (Lazy<object, IViewRegionRegistration> viewRegistration in RegisteredViews)
                {
                    if (viewRegistration.Metadata.RegionName == Region.Name)
                    {
                        // Only matching registrations create their view; Lazy returns the same
                        // instance on later reads, which lets the Contains check stop duplicates.
                        object view = viewRegistration.Value;
                        if (!Region.Views.Contains(view))
                        {
                            Region.Add(view);
                        }
                    }
                }
            }
        }
    }
}
