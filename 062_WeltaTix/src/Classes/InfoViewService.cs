/*
 * Shared holder, with change notification, for whether the info view is visible and for which
 * IInfoView is current.
 */
using System;

namespace WeltaTix.Classes
{
  public class InfoViewService : BaseNotifyChange
  {
    public delegate void InfoViewServiceVisibleChangedHandler(bool isPreVisibleChange);
    public event InfoViewServiceVisibleChangedHandler InfoViewServiceVisibleChangedEvent;
    private bool isVisible;
    private WeltaTix.Interface.IInfoView infoView;
    private static InfoViewService instance;

    private InfoViewService()
    {
      // The view starts out visible, with no IInfoView set.
      isVisible = true;
      infoView = null;
    }

    public bool IsVisible
    {
      get { return isVisible; }
      set
      {
        // Only a real change does anything. Handlers get true before the value changes and false
        // after PropertyChanged has been raised, so they can act on both sides of the change.
        if (!isVisible.Equals(value))
        {
          if (InfoViewServiceVisibleChangedEvent != null)
            InfoViewServiceVisibleChangedEvent(true);

          isVisible = value;
          this.NotifyChanged("IsVisible");

          if (InfoViewServiceVisibleChangedEvent != null)
            InfoViewServiceVisibleChangedEvent(false);
        }
      }
    }

    public WeltaTix.Interface.IInfoView InfoView
    {
      get { return infoView; }
      set
      {
        if (infoView != value)
        {
          infoView = value;
          this.NotifyChanged("InfoView");
        }
      }
    }

    /// <summary>
    /// The getter creates the instance on first use. After the setter stores null, the next get
    /// builds a fresh instance, which has none of the old subscribers.
    /// </summary>
    public static InfoViewService Instance
    {
      get
      {
        if (instance == null)
          instance = new InfoViewService();
        return instance;
      }
      set
      {
        instance = value;
      }
    }
  }
}
