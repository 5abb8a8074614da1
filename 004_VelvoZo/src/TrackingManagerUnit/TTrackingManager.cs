/*
 * Records usage events and asks the user's consent to record them. Tracking decides whether
 * tracking is on; it shows the confirmation dialog when forced or when a stored retry date has
 * passed, and saves the answer under the Usage Tracking settings. Add calls Tracking, builds a
 * one-event tracking document, and writes it to the temp file named by the shared FInstance. A new
 * file is written whole; in an existing file the event is spliced in before the last tag.
 */
namespace TrackingManagerUnit {
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using CYVEVIASettingsUnit;
using TrackingXml;
using TrackingConfirmationFormUnit;


[Borland.Delphi.TUnitNameAttribute("TrackingManagerUnit")]
public abstract partial class TTrackingManager {
	[global::System.Runtime.InteropServices.ComVisible(false)]
	[global::System.CLSCompliant(false)]
	public partial class TTrackingManagerClass : Borland.Delphi.__na21253d601aa31a4612b438b {
		public TTrackingManagerClass() {
			FInstanceTypeHandle = typeof ( TTrackingManager ).TypeHandle;
		}
		static TTrackingManagerClass() {
			Instance = new TrackingManagerUnit.TTrackingManager.TTrackingManagerClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( TrackingManagerUnit.TTrackingManager ).TypeHandle );
		}
		/// <summary>
		/// This method is virtual, so a subclass metaclass can hand Tracking a different
		/// confirmation form class.
		/// </summary>
		protected internal virtual TrackingConfirmationFormUnit.TTrackingConfirmationForm.TTrackingConfirmationFormClass GetConfirmationFormClass () {
			TrackingConfirmationFormUnit.TTrackingConfirmationForm.TTrackingConfirmationFormClass Result = TrackingConfirmationFormUnit.TTrackingConfirmationForm.TTrackingConfirmationFormClass.Instance;
			return Result;
		}
		public virtual void Init () {
			TTrackingManager.Init (this );
		}
		public virtual void Add (string AModule, string AAction, string ADetails) {
			TTrackingEventXml TrackingEvent;
			TFileStream AStream;
			TrackingXml.TTrackingXml Tracking;
			string TempFile, LXml;
			char C = '\0';
			// Nothing is written when tracking is off or paused. Passing false means the dialog
			// appears only under Tracking's own date rules.
			if ( this.Tracking (false) && !TTrackingManager.IsPaused (this ) ) {
				Tracking = new TrackingXml.TTrackingXml(null);
				try {
					Tracking.System = TTrackingManager.FInstance.GetSystemName ();
					TrackingEvent = Tracking.Add ();
					TrackingEvent.Timestamp = Borland.Vcl.Units.SysUtils.Now ();
					TrackingEvent.Module = AModule;
					TrackingEvent.Action = AAction;
					TrackingEvent.Details = ADetails;
					TempFile = TTrackingManager.FInstance.GetTempFile ();
					// An empty temp file name skips all file work, but the in-memory document is
					// still freed in the finally block.
					if ( Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747 (TempFile, "" ) != 0 ) {
						try {
							Borland.Vcl.Units.SysUtils.ForceDirectories (Borland.Vcl.Units.SysUtils.ExtractFilePath (TempFile ) );
							if ( ! Borland.Vcl.Units.SysUtils.FileExists (TempFile ) ) {
								Tracking.SaveToFile (TempFile );
							}
							else {
								AStream = new TFileStream(TempFile, ((ushort)2));
								try {
									AStream.Seek (0L, TSeekOrigin.soEnd );
									// Scans backward one byte at a time: the read moves forward
									// one byte, the first seek undoes it, and the second seek
									// steps back. The loop therefore stops with Position on the
									// last '<'. For a 500-byte file whose last '<' is at offset
									// 488, it stops at 488. If the file has no '<', or is empty,
									// it stops at 0 and the event goes at the start.
									while ( AStream.Position > 0L ) {
										AStream.Read (ref C , 1 );
										AStream.Seek (- 1L, TSeekOrigin.soCurrent );
										if ( C == '<' ) {
											break;
										}
										AStream.Seek (- 1L, TSeekOrigin.soCurrent );
									}
									LXml = TrackingEvent.Xml;
									// The event goes in before the closing root tag found above.
									byte[] Tail = new byte[AStream.Size - AStream.Position];
									// The tail from the last '<' to the end is saved, and the
									// UTF-8 event bytes overwrite its place. The tail is then
									// written back after them. In the example, the 12 tail bytes
									// move to 488 plus the event's byte length.
									long TailPos = AStream.Position;
									AStream.ReadBuffer(Tail, Tail.Length);
									AStream.Position = TailPos;
									byte[] Event = System.Text.Encoding.UTF8.GetBytes(LXml);
									AStream.WriteBuffer(Event, Event.Length);
									AStream.WriteBuffer(Tail, Tail.Length);
								}
								finally {
									AStream.Free ();
								}
							}
						}
						catch ( System.Exception ex ) {
							// Non-Exception throws are unwrapped. The exception is stored into,
							// and then cleared from, a Borland.Delphi.Units.System field, so file
							// errors never leave Add.
							object ExceptObject = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (ex as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : ex;
							Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = ExceptObject;
							Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
						}
					}
				}
				finally {
					Tracking.Free ();
				}
			}
		}
		public virtual bool Tracking ([global::System.Runtime.InteropServices.DefaultParameterValue(false)] bool ForceDialog) {
			TMEPSettings Settings = TMEPSettings.GetInstance ();
			bool Result = TTrackingManager.IsTrackingEnabled (Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc (TTrackingManager.FInstance ) as TTrackingManager.TTrackingManagerClass );
			// The dialog shows when forced. Otherwise it shows only when SkipTracking is false,
			// tracking is not yet enabled, Dont Show is unset, and the stored Next Date is before
			// today. The 0.0 default lets that last test pass on a first run.
			if ( ForceDialog || ( ! TTrackingManager.FInstance.SkipTracking () && ! Result && !Settings.ReadBool ("Usage Tracking", "Dont Show", false, false ) && ((TDateTime)(Settings.ReadFloat ("Usage Tracking", "Next Date", 0.0, false ) )) < Borland.Vcl.Units.SysUtils.Date () ) ) {
				bool DontShow = false;
				Result = TTrackingConfirmationForm.ShowDlg ((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc (TTrackingManager.FInstance ) as TTrackingManager.TTrackingManagerClass ).GetConfirmationFormClass (), ref DontShow );
				TTrackingManager.SetTrackingEnabled (Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc (TTrackingManager.FInstance ) as TTrackingManager.TTrackingManagerClass, Result );
				if ( ! Result ) {
					// Declining postpones the prompt. If the user declines on day D, Next Date
					// becomes D+30, and the strict comparison above brings the dialog back from
					// D+31. Accepting stores 0.0, but the enabled result then suppresses the
					// dialog anyway.
					Settings.WriteFloat ("Usage Tracking", "Next Date", (double)(Borland.Vcl.Units.SysUtils.Date () + 30 ), false );
				}
				else {
					Settings.WriteFloat ("Usage Tracking", "Next Date", (double)(0.0 ), false );
				}
				Settings.WriteBool ("Usage Tracking", "Dont Show", DontShow, false );
			}
			return Result;
		}
		public virtual object __n44d8890f883820620ec58307/* Create */ () {
			object Result = null;
			return Result;
		}
	}
} /* TTrackingManager */

} /* namespace TrackingManagerUnit */
