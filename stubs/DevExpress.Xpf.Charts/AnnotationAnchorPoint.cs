// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.AnnotationAnchorPoint.
using System.ComponentModel;
using System.Windows;
namespace DevExpress.Xpf.Charts {
    public abstract class AnnotationAnchorPoint : ChartDependencyObject, INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
        protected static void NotifyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            AnnotationAnchorPoint anchorPoint = d as AnnotationAnchorPoint;
            if (anchorPoint != null)
                anchorPoint.NotifyPropertyChanged(e.Property.Name);
        }
        protected void NotifyPropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        internal abstract bool IsValid { get; }
        protected internal abstract AnnotationLayout CalculateAnnotationLayout(Annotation annotation, double angle, double connectorLength);
        protected internal abstract Point ConvertToPoint();
        internal virtual void CompleteDeserializing(Diagram diagram) {
        }
    }
}
