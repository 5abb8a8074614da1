/*
 * Lets a frame's helper components find each other: each component keeps the argument array it was
 * handed, and GetComponent<T> returns the first entry of type T in that array, or default when
 * none matches.
 */
using System.Linq;
using Prism.Mvvm;
using System.Windows;
using AlriVik.Frame.ViewModel;
namespace ZALRIZA.AppBase.DataView
{
    public abstract class DataViewComponent : BindableBase, IDataViewComponent
    {
        public abstract void ComponentInit(params object[] args);
        public object[] _args { get; set; }
        public FrameViewCore Frame { get; set; }
        public T GetComponent<T>() => IDataViewComponentEx.GetComponent<T>(this);
    }
    public static class IDataViewComponentEx
    {
        public static T GetComponent<T>(this IDataViewComponent @this) => _getComponent<T>(@this);
        public static bool TryGetComponent<T>(this IDataViewComponent @this, out T com) => (com = _getComponent<T>(@this)) != null;

        private static T _getComponent<T>(this IDataViewComponent @this)
        {
            // OfType skips nulls and entries of other types; _args must already be set, as
            // FrameViewCore.UseComponent does, or OfType throws on the null array.
            var controls = @this._args.OfType<T>();
            return controls.FirstOrDefault();
        }
    }
}
