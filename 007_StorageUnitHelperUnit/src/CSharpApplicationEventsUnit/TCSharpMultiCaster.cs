/*
 * Keeps one lazily created shared instance holding a list of TCSharpApplicationEvents objects and
 * forwards each idle notification to them in list order. Stop and Start form a nesting counter:
 * idle dispatch is skipped while Stop calls outnumber Start calls, and extra Start calls never
 * push it below zero. Dispose frees the list and clears the shared instance, so a later
 * GetInstance builds a new one.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Vcl;

namespace CSharpApplicationEventsUnit
{
    public class TCSharpMultiCaster : IDisposable { /* Delphi.TObject */
      internal static TCSharpMultiCaster FInstance;
      internal TComponentList FEventObjects;

      internal int FStopCount;

      protected internal bool Disposed_;

      public static TCSharpMultiCaster GetInstance()
      {
        if (FInstance == null)
        {
          FInstance = new TCSharpMultiCaster();
        }
        return FInstance;
      }

      public TCSharpMultiCaster()
      {
        FEventObjects = new TComponentList(false);
      }

      public virtual void Dispose()
      {
        if (!Disposed_)
        {
          FEventObjects.Free();
          FInstance = null;
          Disposed_ = true;
        }
      }

      public void IdleDispatcher(object sender, EventArgs e)
      {
        if (FStopCount <= 0)
        {
          // All handlers share this flag by reference, so one can change what later ones see; its
          // final value is not read.
          bool done = true;
          int count = FEventObjects.Count;
          for (int i = 0; i < count; i++)
          {
            ((TCSharpApplicationEvents)FEventObjects[i]).DoOnIdle(ref done);
          }
        }
      }

      public void Start()
      {
        if (FStopCount > 0)
        {
          FStopCount--;
        }
      }

      public void Stop()
      {
        FStopCount++;
      }
    }
}
