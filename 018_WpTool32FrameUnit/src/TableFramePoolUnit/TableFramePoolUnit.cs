/*
 * Keeps one shared pool of TXmlTable32Frame objects, so callers can borrow a frame with a working
 * connection instead of building a new one each time. GetInstance creates the pool on first use.
 * GetFrame and ReleaseFrame lend and return frames while holding the pool's critical section, and
 * each frame sits in a TItem that records whether it is lent out. The static Clear frees idle
 * items; once no items remain it frees the pool and resets the instance to null, so the next
 * GetInstance builds a fresh pool.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
namespace TableFramePoolUnit {  // of std unit TableFramePoolUnit
  using XmlTable32FrameUnit;
  [Borland.Delphi.TUnitName("TableFramePoolUnit")]
  public class TTableFramePool : IDisposable {  // unit TableFramePoolUnit
    #region delphi to c# runtime bridge
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }
    
    public object FieldAddress([In] string AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    static TTableFramePool() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TableFramePoolUnit.Units.TableFramePoolUnit).TypeHandle);
    }
    #endregion
    
    /// <summary>
    /// The shared pool. It is null until the first GetInstance call, and null again after Clear
    /// frees an emptied pool.
    /// </summary>
    internal static TTableFramePool FInstance = null;
    
    /// <summary>
    /// Holds TItem entries. GetFrame, ReleaseFrame and Clear read or change it only while FCritical
    /// is held.
    /// </summary>
    internal TObjectList FList = null;
    
    internal TCriticalSection FCritical = null;
    
    protected internal bool Disposed_ = false;
    
    public TTableFramePool()
    {
      FCritical = new TCriticalSection();
      FList = new TObjectList();
    }
    
    public virtual void Dispose()
    {
      if (!Disposed_) {
        FList.Free();
        FCritical.Free();
        Disposed_ = true;
      }
    }
    
    public static TTableFramePool GetInstance()
    {
      TTableFramePool Result = default(TTableFramePool);
      if (FInstance == null) {
        FInstance = new TTableFramePool();
      }
      Result = FInstance;
      return Result;
    }
    
    /// <summary>
    /// Returns the first idle frame whose IsConnectionOk check passes, or else a newly created
    /// frame. An idle item is marked Used before the check, so an item that fails the check stays
    /// marked Used and later calls skip it until ReleaseFrame is called for its frame.
    /// </summary>
    public TXmlTable32Frame GetFrame()
    {
      TXmlTable32Frame Result = default(TXmlTable32Frame);
      FCritical.Enter();
      try {
        TItem Item = default(TItem);
        // Pascal-style counted loop: with Count 3, to becomes 3 after the increment and i runs 0,
        // 1, 2; with Count 0 the loop is skipped.
        var to = FList.Count - 1;
        var isDescending = 0 > to;
        int i = 0;
        if (!isDescending) {
          to++;
          do {
            Item = ((TItem)(FList[i]));
            if (!Item.Used) {
              Item.Used = true;
              if (Item.Frame.IsConnectionOk()) {
                Result =  Item.Frame;
                // Returning inside the try block still runs the finally block, so the lock is
                // released.
                return Result;
              }
            }
          }while (!(++i == to));
        }
        // No reusable frame was found, so a new item is created; the TItem constructor builds and
        // initialises its frame.
        Item = new TItem();
        Item.Used = true;
        FList.Add(Item);
        Result =  Item.Frame;
      } finally {
        FCritical.Leave();
      }
      return Result;
    }
    
    /// <summary>
    /// Marks each item that holds aFrame as idle and resets its frame. A frame that is not in the
    /// pool is ignored.
    /// </summary>
    public void ReleaseFrame(TXmlTable32Frame aFrame)
    {
      FCritical.Enter();
      try {
        TItem Item = default(TItem);
        var to = FList.Count - 1;
        var isDescending = 0 > to;
        int i = 0;
        if (!isDescending) {
          to++;
          do {
            Item = ((TItem)(FList[i]));
            if (Equals(Item.Frame, aFrame) == true) {
              Item.Used = false;
              Item.Frame.Reset();
            }
          }while (!(++i == to));
        }
      } finally {
        FCritical.Leave();
      }
    }
    
    public static void Clear()
    {
      if (FInstance != null) {
        FInstance.FCritical.Enter();
        try {
          TItem Item = default(TItem);
          // Walks from the last index down to 0, so removing an item only shifts entries that were
          // already visited; with Count 3, i runs 2, 1, 0.
          var @fr = FInstance.FList.Count-1;
          var to = 0;
          if( @fr >= @to) {
            int i = @fr;
            do {
              Item = ((TItem)(FInstance.FList[i]));
              if (!Item.Used) {
                // Extract takes the item out of the list, then the item is freed explicitly, which
                // also frees its frame.
                FInstance.FList.Extract(Item);
                
                Item.Free();
                
              }
            }while (!(i-- == to));
          }
        } finally {
          FInstance.FCritical.Leave();
        }
        // The pool itself is freed only when no lent-out item remains. FreeAndNil sets the local
        // copy to null, so FInstance ends up null.
        if (FInstance.FList.Count == 0) {
          object Instance = FInstance;
          Borland.Vcl.Units.SysUtils.FreeAndNil(ref Instance);
          FInstance =  Instance as TTableFramePool;
          
        }
      }
    }
  internal class TItem : IDisposable {
    public TXmlTable32Frame Frame = null;
    
    public bool Used = false;
    
    protected internal bool Disposed_ = false;
    
    public TItem()
    {
      // Each item owns one frame, created with no owner and with communication initialised at
      // construction.
      Frame = new TXmlTable32Frame(null);
      Frame.InitCommunication(true);
    }
    
    public virtual void Dispose()
    {
      if (!Disposed_) {
        Frame.Free();
        Disposed_ = true;
      }
    }
    
    #region delphi to c# runtime bridge
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }
    
    public object FieldAddress([In] string AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    static TItem() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TableFramePoolUnit.Units.TableFramePoolUnit).TypeHandle);
    }
    #endregion
  };  // TTableFramePool.TItem
  };  // TTableFramePool
}
