/*
 * Wraps a file-list frame in a windowed control so it can be placed on a form as one component.
 * The constructor creates the frame with this control as owner, and Init docks it to fill the
 * control. Nearly every property, event and method then forwards to the frame or its ListView, so
 * the list state lives in the frame rather than here. Focus given to the control is passed on to
 * the list view. CreateDefaultFileInfo builds one file entry from a search record plus the storage
 * manager's metadata, setting description, read and lock flags by archive status.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace FileListFrameComponents
{
	public class TFileListFrameComponent : TWinControl
	{
		/// <summary>
		/// Created in the constructor; every forwarding member dereferences it with no null check,
		/// and only WMSetFocus tests it first.
		/// </summary>
		internal FileListFrameUnit.TFileListFrame FFrame;

		/// <summary>
		/// Copies the frame's bounds first so the control starts at the frame's size, then parents
		/// the frame here and docks it with alClient so it tracks the control's size; the frame
		/// itself is taken out of the tab order.
		/// </summary>
		internal void Init()
		{
			base.BoundsRect = this.FFrame.BoundsRect;
			this.FFrame.Parent = this;
			this.FFrame.Align = TAlign.alClient;
			this.FFrame.TabStop = false;
		}

		/// <summary>
		/// Handles WM_SETFOCUS (message 7): after the default handling, focus is handed to the list
		/// view, but only when neither this control nor the frame is being destroyed, the frame
		/// exists and the list view is visible.
		/// </summary>
		[MessageMethod(7)]
		public virtual void WMSetFocus(ref TWMSetFocus Message)
		{
			base.WMSetFocus(ref Message);
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
			{
				if (this.FFrame != null == true)
				{
					if ((TComponentHelper.get_ComponentState(this.FFrame) & TComponentState.csDestroying) == 0)
					{
						if (this.FFrame.ListView.Visible == true)
						{
							this.FFrame.ListView.SetFocus();
						}
					}
				}
			}
		}

		internal string GetPath()
		{
			string result = default;
			result = this.FFrame.Path;
			return result;
		}

		internal void SetPath([In] string Value)
		{
			this.FFrame.Path = Value;
		}

		internal bool GetAutomaticUpdate()
		{
			bool result = default;
			result = this.FFrame.AutomaticUpdate;
			return result;
		}

		internal void SetAutomaticUpdate([In] bool Value)
		{
			this.FFrame.AutomaticUpdate = Value;
		}

		internal string GetMask()
		{
			string result = default;
			result = this.FFrame.Mask;
			return result;
		}

		internal void SetMask([In] string Value)
		{
			this.FFrame.Mask = Value;
		}

		internal bool GetSubDirs()
		{
			bool result = default;
			result = this.FFrame.SubDirs;
			return result;
		}

		internal void SetSubDirs([In] bool Value)
		{
			this.FFrame.SubDirs = Value;
		}

		internal bool GetShowFileStatus()
		{
			bool result = default;
			result = this.FFrame.ShowFileStatus;
			return result;
		}

		internal void SetShowFileStatus([In] bool Value)
		{
			this.FFrame.ShowFileStatus = Value;
		}

		internal FileListFrameUnit.TOnCreateFileInfoEvent GetOnCreateFileInfo()
		{
			FileListFrameUnit.TOnCreateFileInfoEvent result = default;
			result = this.FFrame.OnCreateFileInfo;
			return result;
		}

		internal void SetOnCreateFileInfo([In] FileListFrameUnit.TOnCreateFileInfoEvent Value)
		{
			this.FFrame.OnCreateFileInfo = Value;
		}

		/// <summary>
		/// Click and double-click handlers are read from and stored on the frame's ListView, not on
		/// the frame, so they fire for clicks on the list itself.
		/// </summary>
		internal TNotifyEvent GetOnDblClick()
		{
			TNotifyEvent result = default;
			result = this.FFrame.ListView.OnDblClick;
			return result;
		}

		internal void SetOnDblClick([In] TNotifyEvent Value)
		{
			this.FFrame.ListView.OnDblClick = Value;
		}

		internal TNotifyEvent GetOnClick()
		{
			TNotifyEvent result = default;
			result = this.FFrame.ListView.OnClick;
			return result;
		}

		internal void SetOnClick([In] TNotifyEvent Value)
		{
			this.FFrame.ListView.OnClick = Value;
		}

		/// <summary>
		/// Count and indexed entries come straight from the frame; any range check on Index is the
		/// frame indexer's.
		/// </summary>
		internal int GetFileInfoCount()
		{
			int result = default;
			result = this.FFrame.FileInfoCount;
			return result;
		}

		internal FileListFrameUnit.TFileInfo GetFileInfo([In] int Index)
		{
			FileListFrameUnit.TFileInfo result = default;
			result = this.FFrame[Index];
			return result;
		}

		internal void SetShowFileDescription([In] bool Value)
		{
			this.FFrame.ShowFileDescription = Value;
		}

		internal bool GetShowFileDescription()
		{
			bool result = default;
			result = this.FFrame.ShowFileDescription;
			return result;
		}

		/// <summary>
		/// Under enabled themes csOpaque is removed and csParentBackground added so the parent's
		/// themed background shows through. The frame must exist before Init runs, since Init reads
		/// and changes it.
		/// </summary>
		public TFileListFrameComponent(Component aOwner) : base(aOwner)
		{
			base.ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csOpaque | TControlStyle.csDoubleClicks;
			if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled == true)
			{
				base.ControlStyle = (base.ControlStyle | TControlStyle.csParentBackground) & ~TControlStyle.csOpaque;
			}
			this.FFrame = new FileListFrameUnit.TFileListFrame(this);
			this.Init();
		}

		/// <summary>
		/// Passes an empty column array, which replaces any columns stored by an earlier call.
		/// </summary>
		public void UpdateFileList()
		{
			this.UpdateFileList(new FileListFrameHelpClasses.TFileListColumn[0]);
		}

		/// <summary>
		/// Columns are stored on the frame before the refresh is started, so that refresh runs with
		/// this call's columns.
		/// </summary>
		public void UpdateFileList([In] FileListFrameHelpClasses.TFileListColumn[] ArrayOfColumns)
		{
			this.FFrame.ArrayOfColumns = ArrayOfColumns;
			this.FFrame.UpdateFileList();
		}

		public string GetSelectedFile()
		{
			string result = default;
			result = this.FFrame.GetSelectedFile();
			return result;
		}

		public FileListFrameUnit.TFileInfo GetSelectedFileInfo()
		{
			FileListFrameUnit.TFileInfo result = default;
			result = this.FFrame.GetSelectedFileInfo();
			return result;
		}

		public void SelectedFileInfoChanged()
		{
			this.FFrame.SelectedFileInfoChanged();
		}

		public void DeleteSelectedFileInfo()
		{
			this.FFrame.DeleteSelectedFileInfo();
		}

		public bool IsFileSelected()
		{
			bool result = default;
			result = this.FFrame.IsFileSelected();
			return result;
		}

		public void RemoveSelection()
		{
			this.FFrame.RemoveSelection();
		}

		public void SearchList([In] string SearchKey)
		{
			this.FFrame.SearchList(SearchKey);
		}

		/// <summary>
		/// Creates an entry for Path and SearchRec and sets it from the metadata the storage
		/// manager reports. It returns null for any status not handled below and when the lookup or
		/// the setup throws: the entry and metadata are freed and the exception is swallowed.
		/// ArchiveStatus stays at its default if GetFileMetaData throws.
		/// </summary>
		public FileListFrameUnit.TFileInfo CreateDefaultFileInfo([In] string Path, [In] TSearchRec SearchRec, out StorageTypes.TArchiveStatus ArchiveStatus)
		{
			StorageTypes.TStorageMetaData MetaData = default;
			FileListFrameUnit.TFileInfo result = default;
			FileListFrameUnit.TFileInfo fileInfo = new FileListFrameUnit.TFileInfo(Path, SearchRec);
			MetaData = new StorageTypes.TStorageMetaData();
			ArchiveStatus = default(StorageTypes.TArchiveStatus);
			try
			{
				ArchiveStatus = StorageManagerUnit.TStorageManager.GetFileMetaData(fileInfo.FilePath, MetaData, null);
				switch (ArchiveStatus)
				{
					// Unhandled status: FreeAndNil clears the reference, so the as-cast yields
					// null and null is returned; the metadata is freed because no entry takes it.
					default:
						{
							object infoObject = fileInfo;
							SysUtils.FreeAndNil(ref infoObject);
							fileInfo = infoObject as FileListFrameUnit.TFileInfo;
							MetaData.Free();
							break;
						}

					// Readable and not in use; the metadata object is handed to the entry instead
					// of being freed here.
					case StorageTypes.TArchiveStatus.asOk:
						{
							fileInfo.Description = MetaData.Description;
							fileInfo.OkToRead = true;
							fileInfo.InUse = false;
							fileInfo.ImageState = FileListFrameUnit.TFileInfoImageState.fiisNotLocked;
							fileInfo.MetaData = MetaData;
							break;
						}

					// Write-denied and read-only files can still be read with their stored
					// description but are flagged in use; the image stays not-locked.
					case StorageTypes.TArchiveStatus.asWriteDenied:
					case StorageTypes.TArchiveStatus.asReadOnly:
						{
							fileInfo.Description = MetaData.Description;
							fileInfo.OkToRead = true;
							fileInfo.InUse = true;
							fileInfo.ImageState = FileListFrameUnit.TFileInfoImageState.fiisNotLocked;
							fileInfo.MetaData = MetaData;
							break;
						}

					// The metadata description is not used; a fixed string from StorageStrings is
					// shown, reading is disallowed and the image shows in-use.
					case StorageTypes.TArchiveStatus.asLocked:
						{
							fileInfo.InUse = true;
							fileInfo.Description = StorageStrings.Units.StorageStrings.StorageStrings_FileOpenDescriptionStr;
							fileInfo.OkToRead = false;
							fileInfo.ImageState = FileListFrameUnit.TFileInfoImageState.fiisInUse;
							fileInfo.MetaData = MetaData;
							break;
						}
				}
			}
			catch (Exception)
			{
				// Both objects are freed and the entry reference ends up null, so the caller gets
				// null rather than a half-filled entry.
				MetaData.Free();
				object infoObject = fileInfo;
				SysUtils.FreeAndNil(ref infoObject);
				fileInfo = infoObject as FileListFrameUnit.TFileInfo;
			}
			result = fileInfo;
			return result;
		}

		/// <summary>
		/// Hidden from design-time property lists; it is read-only.
		/// </summary>
		[Browsable(false)]
		public int FileInfoCount
		{
			get
			{
				int result = default;
				result = this.GetFileInfoCount();
				return result;
			}
		}

		/// <summary>
		/// IndexerName exposes this indexer under the name FileInfo.
		/// </summary>
		[IndexerName("FileInfo")]
		[Browsable(false)]
		public FileListFrameUnit.TFileInfo this [[In] int Index]
		{
			get
			{
				FileListFrameUnit.TFileInfo result = default;
				result = this.GetFileInfo(Index);
				return result;
			}
		}

		/// <summary>
		/// Re-declared with Browsable(true) and a default of 0 so it is listed in the designer; get
		/// and set go straight to the base control.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TAlign Align
		{
			get
			{
				TAlign result = default;
				result = base.Align;
				return result;
			}
			set
			{
				base.Align = value;
			}
		}

		/// <summary>
		/// Anchors is exposed through explicit accessor methods; stored_Anchors defers to the base
		/// to decide whether the value is stored.
		/// </summary>
		[SpecialName]
		public TAnchors get_Anchors()
		{
			TAnchors result = default;
			result = base.Anchors;
			return result;
		}

		[SpecialName]
		public void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}

		public bool stored_Anchors()
		{
			bool result = default;
			result = base.stored_Anchors();
			return result;
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool AutomaticUpdate
		{
			get
			{
				bool result = default;
				result = this.GetAutomaticUpdate();
				return result;
			}
			[param: In]
			set
			{
				this.SetAutomaticUpdate(value);
			}
		}

		[Browsable(true)]
		public string Path
		{
			get
			{
				string result = default;
				result = this.GetPath();
				return result;
			}
			[param: In]
			set
			{
				this.SetPath(value);
			}
		}

		[Browsable(true)]
		public string Mask
		{
			get
			{
				string result = default;
				result = this.GetMask();
				return result;
			}
			[param: In]
			set
			{
				this.SetMask(value);
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool SubDirs
		{
			get
			{
				bool result = default;
				result = this.GetSubDirs();
				return result;
			}
			[param: In]
			set
			{
				this.SetSubDirs(value);
			}
		}

		/// <summary>
		/// Unlike the other Boolean properties here, whose default is 0, this one is declared with
		/// a default of -1.
		/// </summary>
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool ShowFileDescription
		{
			get
			{
				bool result = default;
				result = this.GetShowFileDescription();
				return result;
			}
			[param: In]
			set
			{
				this.SetShowFileDescription(value);
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool ShowFileStatus
		{
			get
			{
				bool result = default;
				result = this.GetShowFileStatus();
				return result;
			}
			[param: In]
			set
			{
				this.SetShowFileStatus(value);
			}
		}

		/// <summary>
		/// Accessors are synchronized on the instance and go through GetOnClick/SetOnClick to the
		/// list view.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			TNotifyEvent result = default;
			result = this.GetOnClick();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick([In] TNotifyEvent Value)
		{
			this.SetOnClick(Value);
		}

		/// <summary>
		/// add stores the handler on the list view in place of any earlier one, since a single
		/// TNotifyEvent is kept; remove has an empty body, so a handler stays until another is
		/// added.
		/// </summary>
		public event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnClick(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent result = default;
			result = this.GetOnDblClick();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick([In] TNotifyEvent Value)
		{
			this.SetOnDblClick(Value);
		}

		/// <summary>
		/// Same single-handler behaviour as OnClick: add replaces the list view's double-click
		/// handler and remove has an empty body.
		/// </summary>
		public event TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnDblClick(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public FileListFrameUnit.TOnCreateFileInfoEvent get_OnCreateFileInfo()
		{
			FileListFrameUnit.TOnCreateFileInfoEvent result = default;
			result = this.GetOnCreateFileInfo();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCreateFileInfo([In] FileListFrameUnit.TOnCreateFileInfoEvent Value)
		{
			this.SetOnCreateFileInfo(Value);
		}

		/// <summary>
		/// add replaces the frame's single OnCreateFileInfo handler; remove has an empty body.
		/// </summary>
		public event FileListFrameUnit.TOnCreateFileInfoEvent OnCreateFileInfo
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnCreateFileInfo(value);
			}
			remove
			{
			}
		}
	}
}
