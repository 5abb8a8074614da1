/*
 * Records usage events and asks the user for consent to do so. Add builds a one-event TTrackingXml
 * and stores it in the instance's temp file only when Tracking(false) reports that tracking is on
 * and IsPaused reports false. When the file exists, the event is spliced in before the file's last
 * tag instead of rewriting the document. Tracking reads the enabled flag and shows the consent
 * dialog when forced or when a reminder is due, then writes the answer, the next reminder date and
 * the "Dont Show" choice to settings. GetConfirmationFormClass is virtual, so the dialog form can
 * differ per class object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TrackingManagerUnit
{
    [Borland.Delphi.TUnitName("TrackingManagerUnit")]
    public abstract partial class TTrackingManager
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTTrackingManager : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public MetaTTrackingManager()
            {
                FInstanceTypeHandle = typeof(TTrackingManager).TypeHandle;
            }

            static MetaTTrackingManager()
            {
                // ClassDef is assigned before TTrackingManager's static constructor is forced to
                // run.
                ClassDef = new TTrackingManager.MetaTTrackingManager();
                RuntimeHelpers.RunClassConstructor(typeof(TTrackingManager).TypeHandle);
            }

            /// <summary>
            /// Returns the base confirmation form's class object; Tracking passes the result to
            /// ShowDlg.
            /// </summary>
            protected internal virtual TrackingConfirmationFormUnit.TTrackingConfirmationForm.MetaTTrackingConfirmationForm GetConfirmationFormClass()
            {
                TrackingConfirmationFormUnit.TTrackingConfirmationForm.MetaTTrackingConfirmationForm Result = TrackingConfirmationFormUnit.TTrackingConfirmationForm.MetaTTrackingConfirmationForm.ClassDef;
                return Result;
            }

            public virtual void Init()
            {
            }

            public virtual void Add(string AModule, string AAction, string ADetails)
            {
                if (Tracking(false) && !IsPaused(this))
                {
                    // The document is ownerless and freed in the outer finally, including on an
                    // early exit or a failed write.
                    TrackingXml.TTrackingXml Tracking_info = new TrackingXml.TTrackingXml(null);
                    try
                    {
                        Tracking_info.System = FInstance.GetSystemName();
                        Tracking_info.Id = FInstance.GetId();
                        TrackingXml.TTrackingEventXml Tracking_event = Tracking_info.Add();
                        Tracking_event.Timestamp = Borland.Vcl.Units.SysUtils.Now();
                        Tracking_event.Module = AModule;
                        Tracking_event.Action = AAction;
                        Tracking_event.Details = ADetails;
                        string Temp = FInstance.GetTempFile();
                        // With no temp file name the event is built and then discarded.
                        if (!string.IsNullOrEmpty(Temp))
                        {
                            try
                            {
                                // Creates any missing directories on the temp file's path before
                                // the file is opened or created.
                                Borland.Vcl.Units.SysUtils.ForceDirectories(Borland.Vcl.Units.SysUtils.ExtractFilePath(Temp));
                                if (!Borland.Vcl.Units.SysUtils.FileExists(Temp))
                                {
                                    Tracking_info.SaveToFile(Temp);
                                }
                                else
                                {
                                    // Opened with mode 2 for both reading and writing, since the
                                    // tail is read back and then overwritten in place.
                                    var TempFile = new Borland.Vcl.TFileStream(Temp, 2);
                                    try
                                    {
                                        char Token = '\0';
                                        TempFile.Seek(0L, Borland.Vcl.TSeekOrigin.soEnd);
                                        // Scans backwards one unit at a time: each Read moves
                                        // forward by one, the first Seek undoes that, and the
                                        // second steps left, so the loop stops with Position on
                                        // the last '<' or at 0 if none is found.
                                        while (TempFile.Position > 0L)
                                        {
                                            TempFile.Read(ref Token, 1);
                                            TempFile.Seek(-1L, Borland.Vcl.TSeekOrigin.soCurrent);
                                            if (Token == '<')
                                            {
                                                break;
                                            }
                                            TempFile.Seek(-1L, Borland.Vcl.TSeekOrigin.soCurrent);
                                        }
                                        string Event = Tracking_event.Xml;
                                        // Example: a file ending in "...</Events>" gives InsertAt
                                        // at that '<' and Tail "</Events>", so writing Event +
                                        // Tail at InsertAt places the new event just before the
                                        // closing tag; with no '<' the event is written at offset
                                        // 0, ahead of the whole file's content.
                                        long InsertAt = TempFile.Position;
                                        string Tail = string.Empty;
                                        while (TempFile.Read(ref Token, 1) == 1)
                                        {
                                            Tail += Token;
                                        }
                                        // Event and tail are encoded together and written in one
                                        // call, so the tail moves to its new offset.
                                        byte[] Buffer = System.Text.Encoding.UTF8.GetBytes(Event + Tail);
                                        TempFile.Seek(InsertAt, Borland.Vcl.TSeekOrigin.soBeginning);
                                        TempFile.Write(Buffer, Buffer.Length);
                                    }
                                    finally
                                    {
                                        TempFile.Free();
                                    }
                                }
                            }
                            catch (Exception __ex)
                            {
                                // Any file error is dropped, so a failed write loses only this
                                // event and never reaches the caller.
                                object E = __ex is RuntimeWrappedException ? ((RuntimeWrappedException) __ex).WrappedException : __ex;
                                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
                                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                            }
                        }
                    }
                    finally { Tracking_info.Free(); }
                }
            }

            public virtual bool Tracking([DefaultParameterValue(false)] bool ForceDialog)
            {
                var Settings = CYVEVIASettingsUnit.TMEPSettings.GetInstance();
                // The starting answer is the stored enabled flag for the class object taken from
                // FInstance.
                bool Result = IsTrackingEnabled(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FInstance) as TTrackingManager.MetaTTrackingManager);
                // ForceDialog shows the dialog even when tracking is already on or "Dont Show" is
                // set; otherwise all four conditions must hold, including a Next Date strictly
                // before today, where the default 0.0 is always before.
                if (ForceDialog || !FInstance.SkipTracking() && !Result && !Settings.ReadBool("Usage Tracking", "Dont Show", false, false) && Settings.ReadFloat("Usage Tracking", "Next Date", 0.0, false) < Borland.Vcl.Units.SysUtils.Date())
                {
                    bool B = false;
                    // B is the dialog's "don't show again" choice, written to settings below.
                    Result = TrackingConfirmationFormUnit.TTrackingConfirmationForm.ShowDlg((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FInstance) as TTrackingManager.MetaTTrackingManager).GetConfirmationFormClass(), ref B);
                    SetTrackingEnabled(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FInstance) as TTrackingManager.MetaTTrackingManager, Result);
                    if (!Result)
                    {
                        // A refusal postpones the next prompt by 30 days, e.g. a refusal today
                        // suppresses the dialog until today + 30 has passed.
                        Settings.WriteFloat("Usage Tracking", "Next Date", Borland.Vcl.Units.SysUtils.Date() + 30, false);
                    }
                    else
                    {
                        // Accepting resets Next Date to 0.0, so if tracking is later turned off
                        // the prompt is due again at once.
                        Settings.WriteFloat("Usage Tracking", "Next Date", 0.0, false);
                    }

                    Settings.WriteBool("Usage Tracking", "Dont Show", B, false);
                }
                return Result;
            }

            /// <summary>
            /// TTrackingManager is abstract, so this factory returns null rather than an instance.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = null;
                return Result;
            }
        }
    }
}
