/*
 * Keeps the manager's renderers in a list made on first use, starting with a preview generator
 * built with this manager, and lets callers reach them by index or find one by class.
 */
using System;
using System.Collections.Generic;

namespace ReportGeneratorManagerUnit
{
    /// <summary>The manager's renderers: the preview generator, made with the manager.</summary>
    public partial class TReportGeneratorManager
    {
        List<IReportRenderer> FRenderers;

        List<IReportRenderer> Renderers
        {
            get
            {
                if (FRenderers == null)
                    FRenderers = new List<IReportRenderer> { new PreviewGeneratorUnit.TPreviewGenerator(this) };
                return FRenderers;
            }
        }

        public int RendererCount
        {
            get { return Renderers.Count; }
        }

        public IReportRenderer this[int Index]
        {
            get { return Renderers[Index]; }
        }

        /// <summary>The renderer of the class (nil when the manager has none).</summary>
        public IReportRenderer GetRenderer(Type aRendererClass)
        {
            // The class is tested against what GetAsObject returns, not against the renderer
            // reference; the first match in list order wins, and null comes back when none
            // matches.
            foreach (IReportRenderer Renderer in Renderers)
                if (aRendererClass.IsInstanceOfType(Renderer.GetAsObject()))
                    return Renderer;
            return null;
        }
    }
}
