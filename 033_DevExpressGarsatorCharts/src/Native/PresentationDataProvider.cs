/*
 * Supplies crosshair code with a series point and a marker item for either a series element or an
 * indicator element. Each GetProvider overload lazily creates one shared provider of its kind,
 * binds it to the given element and returns it, so the returned object reflects only the latest
 * call of that overload. Series elements yield their point and a marker styled with the series'
 * legend marker line style, while indicator elements yield no point and a marker styled with the
 * indicator's line style.
 */
using DevExpress.Charts.Native;
using System.Windows.Media;

namespace DevExpress.Xpf.Charts.Native {
	public abstract class PresentationDataProvider {
		/// <summary>
		/// This instance is shared by all callers and is rebound on every GetProvider call, so a
		/// caller must finish with it before the next call.
		/// </summary>
		static SeriesPresentationDataProvider seriesPresentationDataProvider;
		static IndicatorPresentationDataProvider indicatorPresentationDataProvider;

		public abstract SeriesPoint SeriesPoint { get; }

		public abstract CrosshairMarkerItem CreateMarkerItem(Brush markerStroke, Brush markerFill);

		public static PresentationDataProvider GetProvider(CrosshairElement seriesElement) {
			if (seriesPresentationDataProvider == null)
				seriesPresentationDataProvider = new SeriesPresentationDataProvider();
			seriesPresentationDataProvider.SetCrosshairElement(seriesElement);
			return seriesPresentationDataProvider;
		}

		public static PresentationDataProvider GetProvider(CrosshairIndicatorElement indicatorElement) {
			if (indicatorPresentationDataProvider == null)
				indicatorPresentationDataProvider = new IndicatorPresentationDataProvider();
			indicatorPresentationDataProvider.SetCrosshairElement(indicatorElement);
			return indicatorPresentationDataProvider;
		}
	}

	public class SeriesPresentationDataProvider : PresentationDataProvider {
		CrosshairElement element;

		public override SeriesPoint SeriesPoint { 
			get { return DevExpress.Xpf.Charts.SeriesPoint.GetSeriesPoint(element.RefinedPoint.SeriesPoint); } 
		}
		public void SetCrosshairElement(CrosshairElement element) {
			this.element = element;
		}
		public override CrosshairMarkerItem CreateMarkerItem(Brush markerStroke, Brush markerFill) {
			Series series = (Series)element.RefinedSeries.Series;
			return new  CrosshairMarkerItem(series, markerStroke, markerFill, series.LegendMarkerLineStyle);
		}
	}

	public class IndicatorPresentationDataProvider : PresentationDataProvider {
		CrosshairIndicatorElement element;

		public override SeriesPoint SeriesPoint {
			// Indicator elements carry no series point, so callers always receive null here.
			get { return null; }
		}

		public void SetCrosshairElement(CrosshairIndicatorElement element) {
			this.element = element;
		}
		public override CrosshairMarkerItem CreateMarkerItem(Brush markerStroke, Brush markerFill) {
			Indicator indicator = element.IndicatorPoint.Indicator;
			return new CrosshairMarkerItem(indicator, markerStroke, markerFill, indicator.LineStyle);
		}
	}
}
