/*
 * Lists the files that match one or more semicolon-separated masks under a path, optionally
 * walking subfolders, in a list view. Each row shows the file's description, name, folder and
 * date, plus configurable metadata columns. UpdateFileList drives a listing: GetDirs collects the
 * folders, ScanFilesInDir fills the sorted FFileInfoList for each folder and mask, and
 * GenerateListViewItems then builds one row per entry. During the scan a centred panel shows
 * counts, and the message loop is pumped from time to time so the Cancel button can set
 * FTerminateListing, which the scan loops check. Each row's Data points at its TFileInfo, and
 * selection, search and delete all work through that link.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace FileListFrameUnit
{
	[TUnitNameAttribute("FileListFrameUnit")]
	public class TFileListFrame : TFrame
	{
		public TListView ListView;
		public TPanel UpdateMsgPanel;
		public TSpeedButton CancelSpeedButton;
		public TImageList ImageList1;
		/// <summary>
		/// Number of fixed columns (description, file name, path, date) ahead of the configurable
		/// ones; list-view column ID 4 + n belongs to FArrayOfColumns[n].
		/// </summary>
		internal const byte PredefinedColumnsCount = (byte)4;
		/// <summary>
		/// True until the first GenerateListViewItems call, which is the only time the extra
		/// columns are added and moved into place.
		/// </summary>
		internal bool FDoThis;
		/// <summary>
		/// Holds the current listing ordered by SortFileInfo. After a refresh its count equals the
		/// list view's item count, which the selection methods rely on as an upper bound.
		/// </summary>
		internal SortedObjectListUnit.TSortedObjectList FFileInfoList;
		/// <summary>
		/// Cleared at the start of each UpdateFileList and set by Cancel or by an aborted scan. It
		/// is read each time the scan pumps messages.
		/// </summary>
		internal bool FTerminateListing;
		/// <summary>
		/// Column-sort state handed to ListViewSort on every header click.
		/// </summary>
		internal TFileListFrame.TSortData FSortData;
		internal TOnCreateFileInfoEvent FOnCreateFileInfo;
		internal string FPath;
		/// <summary>
		/// When true, each change to Path, Mask or SubDirs reruns UpdateFileList at once, so
		/// setting all three costs three scans.
		/// </summary>
		internal bool FAutomaticUpdate;
		internal string FMask;
		internal bool FSubDirs;
		internal bool FShowFileStatus;
		/// <summary>
		/// Configurable columns shown after the fixed four. Each row gets one cell per entry, so
		/// the length should match the columns created on the first listing.
		/// </summary>
		internal FileListFrameHelpClasses.TFileListColumn[] FArrayOfColumns;
		internal bool FShowFileDescription;
		public void CancelSpeedButtonClick(object Sender)
		{
			// Only raises the flag; the running scan stops the next time it pumps messages and
			// reads FTerminateListing.
			this.FTerminateListing = true;
		}

		/// <summary>
		/// Works out which column to sort by and in which direction, then re-sorts the rows through
		/// ListViewSort with FSortData as its data.
		/// </summary>
		public void ListViewColumnClick(object Sender, TListColumn Column)
		{
			// IDs 4 and above are configurable columns; ID 5, for example, selects
			// FArrayOfColumns[1].
			if (((TCollectionItem)Column).ID >= 4)
			{
				this.FSortData.FileListColumn = this.FArrayOfColumns[((TCollectionItem)Column).ID - (sbyte)4];
				this.FSortData.UseFileListColumn = true;
			}
			else
			{
				this.FSortData.UseFileListColumn = false;
			}
			// Clicking the current sort column again flips the direction; any other column starts
			// ascending. Index is compared rather than ID because extra columns may have been
			// moved.
			if (this.FSortData.ColumnIndex == ((TCollectionItem)Column).Index)
			{
				this.FSortData.AscendingSort = !this.FSortData.AscendingSort;
			}
			else
			{
				this.FSortData.ColumnId = ((TCollectionItem)Column).ID;
				this.FSortData.ColumnIndex = ((TCollectionItem)Column).Index;
				this.FSortData.AscendingSort = true;
			}
			((TCustomListView)this.ListView).CustomSort(new TLVCompareProc(FileListFrameUnit.Units.FileListFrameUnit.ListViewSort), this.FSortData);
		}

		/// <summary>
		/// Keeps the progress panel centred in the frame. Clamping to 0 stops it starting left of
		/// or above the frame when the frame is smaller than the panel.
		/// </summary>
		public void ListViewResize(object Sender)
		{
			((TControl)this.UpdateMsgPanel).Left = Borland.Vcl.Units.Math.Max((this.Width - ((TControl)this.UpdateMsgPanel).Width) / 2, 0);
			((TControl)this.UpdateMsgPanel).Top = Borland.Vcl.Units.Math.Max((this.Height - ((TControl)this.UpdateMsgPanel).Height) / 2, 0);
		}

		/// <summary>
		/// Orders entries case-insensitively by description, then path, then file name. Only
		/// entries equal on all three keys compare as 0.
		/// </summary>
		internal int SortFileInfo(object Obj1, object Obj2)
		{
			int Result;
			TFileInfo Info1;
			TFileInfo Info2;
			Info1 = ((TFileInfo)Obj1);
			Info2 = ((TFileInfo)Obj2);
			Result = Borland.Vcl.Units.SysUtils.AnsiCompareText(Info1.Description, Info2.Description);
			if (Result == 0)
			{
				Result = Borland.Vcl.Units.SysUtils.AnsiCompareText(Info1.Path, Info2.Path);
			}
			if (Result == 0)
			{
				Result = Borland.Vcl.Units.SysUtils.AnsiCompareText(Info1.FileName, Info2.FileName);
			}
			return Result;
		}

		/// <summary>
		/// Setters for Path, Mask and SubDirs store the value and relist immediately only when
		/// AutomaticUpdate is on.
		/// </summary>
		internal void SetPath(string Value)
		{
			this.FPath = Value;
			if (this.FAutomaticUpdate)
			{
				this.UpdateFileList();
			}
		}

		internal void SetMask(string Value)
		{
			this.FMask = Value;
			if (this.FAutomaticUpdate)
			{
				this.UpdateFileList();
			}
		}

		internal void SetSubDirs(bool Value)
		{
			this.FSubDirs = Value;
			if (this.FAutomaticUpdate)
			{
				this.UpdateFileList();
			}
		}

		/// <summary>
		/// Builds one row per FFileInfoList entry. On the first call it also creates the extra
		/// columns, and after the rows exist it moves them to their ColNo.
		/// </summary>
		internal void GenerateListViewItems()
		{
			int Loop;
			TListColumn Column;
			int SubItemCounter;
			int ColCount;
			int tempFor1;
			if (this.FDoThis)
			{
				// A null column array counts as zero extra columns here and in the other column
				// loops.
				ColCount = this.FArrayOfColumns != null ? this.FArrayOfColumns.Length : 0;
				tempFor1 = ColCount - 1;
				for (SubItemCounter = 0; SubItemCounter <= tempFor1; SubItemCounter++)
				{
					Column = this.ListView.Columns.Add();
					Column.Caption = this.FArrayOfColumns[SubItemCounter].Caption;
					Column.Width = (TWidth)this.FArrayOfColumns[SubItemCounter].Width;
				}
			}
			// Rows are added in FFileInfoList order, that is, by description, path and file name.
			tempFor1 = this.FFileInfoList.Count - 1;
			for (Loop = 0; Loop <= tempFor1; Loop++)
			{
				this.UpdateListItemFromFileInfo(this.ListView.Items.Add(), (TFileInfo)this.FFileInfoList.get_Items(Loop));
			}
			// Extra columns are moved to their configured ColNo only after the rows exist. Each is
			// found by its ID (4 + n), which stays when an earlier move shifts it.
			if (this.FDoThis)
			{
				ColCount = this.FArrayOfColumns != null ? this.FArrayOfColumns.Length : 0;
				tempFor1 = ColCount - 1;
				for (SubItemCounter = 0; SubItemCounter <= tempFor1; SubItemCounter++)
				{
					this.ListView.Columns.FindItemID(4 + SubItemCounter).Index = this.FArrayOfColumns[SubItemCounter].ColNo;
				}
			}
			// Cleared so later refreshes neither re-add nor re-position the extra columns.
			this.FDoThis = false;
		}

		/// <summary>
		/// Fills a row by appending cells: file name, formatted folder, date, then one cell per
		/// extra column. It appends rather than replaces, so a reused row must have its SubItems
		/// cleared first.
		/// </summary>
		internal void UpdateListItemFromFileInfo(TListItem ListItem, TFileInfo FileInfo)
		{
			string MetaData;
			ListItem.StateIndex = CalcImageIndex(FileInfo.ImageState);
			ListItem.Caption = FileInfo.Description;
			ListItem.SubItems.Add(FileInfo.FileName);
			ListItem.SubItems.Add(FormatPath(FileInfo.Path));
			// If DateToStr raises, an empty cell is added instead, so the metadata cells that
			// follow keep their column positions.
			try
			{
				ListItem.SubItems.Add(Borland.Vcl.Units.SysUtils.DateToStr(FileInfo.TimeStamp));
			}
			catch (Exception)
			{
				ListItem.SubItems.Add("");
			}
			int tempFor1 = (this.FArrayOfColumns != null ? this.FArrayOfColumns.Length : 0) - 1;
			int ColCounter;
			for (ColCounter = 0; ColCounter <= tempFor1; ColCounter++)
			{
				// Each extra column reads one metadata value by its tag and, if the column has a
				// formatter, shows the formatted text.
				MetaData = FileInfo.MetaData[this.FArrayOfColumns[ColCounter].MetaDataTag];
				if (this.FArrayOfColumns[ColCounter].FormatColumnProc != null)
				{
					MetaData = this.FArrayOfColumns[ColCounter].FormatColumnProc(MetaData);
				}
				ListItem.SubItems.Add(MetaData);
			}
			// Links the row to its TFileInfo; selection, search and delete read the entry back
			// from Data.
			ListItem.Data = FileInfo;
		}

		/// <summary>
		/// Creates an entry for one found file, either through OnCreateFileInfo or through the
		/// built-in status mapping, and adds it to FFileInfoList only when creation succeeded.
		/// Returns whether it was added.
		/// </summary>
		internal bool InsertFileInfo(string Path, TSearchRec SearchRec)
		{
			bool Result;
			TFileInfo TempFileInfo;
			StorageTypes.TStorageMetaData TempMetaData;
			if (this.OnCreateFileInfo != null)
			{
				TempFileInfo = this.OnCreateFileInfo(Path, SearchRec);
				Result = TempFileInfo != null;
			}
			else
			{
				StorageTypes.TArchiveStatus ArchiveStatus;
				TFileInfo temp1;
				temp1 = new TFileInfo(Path, SearchRec);
				TempFileInfo = temp1;
				TempMetaData = new StorageTypes.TStorageMetaData();
				try
				{
					// Status mapping: asOk gives a readable entry that is not in use.
					// asWriteDenied and asReadOnly give a readable entry that is in use. asLocked
					// gives an unreadable entry with a fixed description and the in-use image.
					ArchiveStatus = StorageManagerUnit.TStorageManager.GetFileMetaData(TempFileInfo.FilePath, TempMetaData, null);
					switch (ArchiveStatus)
					{
						case StorageTypes.TArchiveStatus.asOk:
						{
							TempFileInfo.Description = TempMetaData.Description;
							TempFileInfo.OkToRead = true;
							TempFileInfo.InUse = false;
							TempFileInfo.ImageState = TFileInfoImageState.fiisNotLocked;
							TempFileInfo.MetaData = TempMetaData;
						}
						break;
						case StorageTypes.TArchiveStatus.asWriteDenied:
						case StorageTypes.TArchiveStatus.asReadOnly:
						{
							TempFileInfo.Description = TempMetaData.Description;
							TempFileInfo.OkToRead = true;
							TempFileInfo.InUse = true;
							TempFileInfo.ImageState = TFileInfoImageState.fiisNotLocked;
							TempFileInfo.MetaData = TempMetaData;
						}
						break;
						case StorageTypes.TArchiveStatus.asLocked:
						{
							TempFileInfo.InUse = true;
							TempFileInfo.Description = StorageStrings.Units.StorageStrings.StorageStrings_FileOpenDescriptionStr;
							TempFileInfo.OkToRead = false;
							TempFileInfo.ImageState = TFileInfoImageState.fiisInUse;
							TempFileInfo.MetaData = TempMetaData;
						}
						break;
						// Any other status frees both objects, leaving TempFileInfo null, so the
						// file is not listed.
						default:
						{
							object temp2 = TempFileInfo;
							Borland.Vcl.Units.SysUtils.FreeAndNil(ref temp2);
							TempFileInfo = ((TFileInfo)temp2);
							TempMetaData.Free();
						}
						break;
					}
				}
				catch (Exception)
				{
					// An exception while reading metadata drops the file, the same as an unknown
					// status.
					TempMetaData.Free();
					object temp3 = TempFileInfo;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref temp3);
					TempFileInfo = ((TFileInfo)temp3);
				}
				Result = TempFileInfo != null;
			}
			if (Result)
			{
				this.FFileInfoList.Add(TempFileInfo);
			}
			return Result;
		}

		/// <summary>
		/// Shows folder and file totals once files are counted, or the folder total before any file
		/// is counted. It only updates at count 1 and at each multiple of 25, for example 1, 25 and
		/// 50, so repaints stay rare.
		/// </summary>
		internal void FileScandEvent(int FileCounter, int DirCounter)
		{
			if (FileCounter != 0)
			{
				if (FileCounter % 25 == 0 || FileCounter == 1)
				{
					this.UpdateMsgPanel.Caption = Borland.Vcl.Units.SysUtils.Format(StorageStrings.Units.StorageStrings.StorageStrings_FileAndFolderCountStr, new object[]{DirCounter, FileCounter});
					((TWinControl)this.UpdateMsgPanel).Repaint();
				}
			}
			else if (DirCounter % 25 == 0 || DirCounter == 1)
			{
				this.UpdateMsgPanel.Caption = Borland.Vcl.Units.SysUtils.Format(StorageStrings.Units.StorageStrings.StorageStrings_FolderCountStr, new object[]{DirCounter});
				((TWinControl)this.UpdateMsgPanel).Repaint();
			}
		}

		/// <summary>
		/// Pumps pending messages so a Cancel click can run, then reports whether listing should
		/// stop.
		/// </summary>
		internal bool CheckAbortEvent()
		{
			Borland.Vcl.Units.Forms.Application.ProcessMessages();
			bool Result = this.FTerminateListing;
			return Result;
		}

		/// <summary>
		/// Status icons come from ImageList1 through the state-image slot, indexed by
		/// CalcImageIndex; turning this off detaches the list.
		/// </summary>
		internal void SetShowFileStatus(bool Value)
		{
			this.FShowFileStatus = Value;
			if (this.FShowFileStatus)
			{
				this.ListView.StateImages = ImageList1;
			}
			else
			{
				this.ListView.StateImages = null;
			}
		}

		/// <summary>
		/// Depth-first walk that adds RootPath and every folder beneath it to DirList, counting
		/// each one in DirCounter, with the root counted as 1. RootPath must end with a path
		/// delimiter because names are appended to it directly. Returns false once Cancel is seen,
		/// and that unwinds every level of recursion.
		/// </summary>
		internal bool GetDirs(string RootPath, TStringList DirList, ref int DirCounter)
		{
			bool Result;
			bool Run;
			int Temp;
			TSearchRec SearchRec = default(TSearchRec);
			Result = true;
			if (DirList != null)
			{
				DirList.Add(RootPath);
				DirCounter++;
				Temp = DirCounter;
				if (Temp % 25 == 0 || Temp == 1)
				{
					UpdateMsgPanel.Caption = Borland.Vcl.Units.SysUtils.Format(StorageStrings.Units.StorageStrings.StorageStrings_FolderCountStr, new object[]{Temp});
					((TWinControl)this.UpdateMsgPanel).Repaint();
				}
				// FindFirst can also return plain files when only faDirectory is asked for, so the
				// attribute test below keeps folders only.
				Run = Borland.Vcl.Units.SysUtils.FindFirst(RootPath + "*.*", Borland.Vcl.Units.SysUtils.faDirectory, ref SearchRec) == 0;
				while (Run && Result)
				{
					// Skips . and .., which would otherwise make the walk recurse forever.
					if ("." != SearchRec.Name && ".." != SearchRec.Name && (SearchRec.Attr & Borland.Vcl.Units.SysUtils.faDirectory) == Borland.Vcl.Units.SysUtils.faDirectory)
					{
						Result = this.GetDirs(RootPath + SearchRec.Name + Borland.Vcl.Units.SysUtils.PathDelim, DirList, ref DirCounter);
						// Every 50th folder the message loop runs, so Cancel can stop the walk.
						if (DirCounter % 50 == 0 && Result)
						{
							Borland.Vcl.Units.Forms.Application.ProcessMessages();
							Result = !this.FTerminateListing;
						}
					}
					Run = Borland.Vcl.Units.SysUtils.FindNext(ref SearchRec) == 0;
				}
				// The loop simply exits on abort, so the handle is always closed here.
				Borland.Vcl.Units.SysUtils.FindClose(ref SearchRec);
			}
			return Result;
		}

		/// <summary>
		/// Scans files in one folder for one mask and adds each created entry to FFileInfoList,
		/// advancing FileCounter and the progress text. Returns false when Cancel was seen.
		/// TotalDirsCount is used only for the progress message.
		/// </summary>
		internal bool ScanFilesInDir(string SearchPath, string Mask, int TotalDirsCount, ref int FileCounter)
		{
			bool Result;
			bool Created;
			TFileInfo FileInfo;
			StorageTypes.TStorageMetaData TempMetaData;
			bool Run;
			bool AskUserResult;
			int Temp;
			TSearchRec SearchRec = default(TSearchRec);
			int DirLoop;
			TFileInfo TempFileInfo;
			Result = true;
			DirLoop = 0;
			// faDirectory is not requested, so each call covers only the files directly in
			// SearchPath; subfolders come from GetDirs.
			Run = Borland.Vcl.Units.SysUtils.FindFirst(SearchPath + Mask, Borland.Vcl.Units.SysUtils.faReadOnly + Borland.Vcl.Units.SysUtils.faArchive, ref SearchRec) == 0;
			try
			{
				while (Run)
				{
					// Creates the entry the same way as InsertFileInfo, through OnCreateFileInfo
					// or the built-in status mapping.
					if (this.OnCreateFileInfo != null)
					{
						FileInfo = this.OnCreateFileInfo(SearchPath, SearchRec);
						Created = FileInfo != null;
					}
					else
					{
						StorageTypes.TArchiveStatus ArchiveStatus;
						TFileInfo temp1;
						temp1 = new TFileInfo(SearchPath, SearchRec);
						TempFileInfo = temp1;
						TempMetaData = new StorageTypes.TStorageMetaData();
						try
						{
							ArchiveStatus = StorageManagerUnit.TStorageManager.GetFileMetaData(TempFileInfo.FilePath, TempMetaData, null);
							switch (ArchiveStatus)
							{
								case StorageTypes.TArchiveStatus.asOk:
								{
									TempFileInfo.Description = TempMetaData.Description;
									TempFileInfo.OkToRead = true;
									TempFileInfo.InUse = false;
									TempFileInfo.ImageState = TFileInfoImageState.fiisNotLocked;
									TempFileInfo.MetaData = TempMetaData;
								}
								break;
								case StorageTypes.TArchiveStatus.asWriteDenied:
								case StorageTypes.TArchiveStatus.asReadOnly:
								{
									TempFileInfo.Description = TempMetaData.Description;
									TempFileInfo.OkToRead = true;
									TempFileInfo.InUse = true;
									TempFileInfo.ImageState = TFileInfoImageState.fiisNotLocked;
									TempFileInfo.MetaData = TempMetaData;
								}
								break;
								case StorageTypes.TArchiveStatus.asLocked:
								{
									TempFileInfo.InUse = true;
									TempFileInfo.Description = StorageStrings.Units.StorageStrings.StorageStrings_FileOpenDescriptionStr;
									TempFileInfo.OkToRead = false;
									TempFileInfo.ImageState = TFileInfoImageState.fiisInUse;
									TempFileInfo.MetaData = TempMetaData;
								}
								break;
								default:
								{
									object temp2 = TempFileInfo;
									Borland.Vcl.Units.SysUtils.FreeAndNil(ref temp2);
									TempFileInfo = ((TFileInfo)temp2);
									TempMetaData.Free();
								}
								break;
							}
						}
						catch (Exception)
						{
							TempMetaData.Free();
							object temp3 = TempFileInfo;
							Borland.Vcl.Units.SysUtils.FreeAndNil(ref temp3);
							TempFileInfo = ((TFileInfo)temp3);
						}
						FileInfo = TempFileInfo;
						Created = FileInfo != null;
					}
					// Only created entries are stored and counted; skipped files do not advance
					// FileCounter.
					if (Created)
					{
						this.FFileInfoList.Add(FileInfo);
					}
					if (Created)
					{
						FileCounter++;
						Temp = FileCounter;
						if (Temp != 0)
						{
							if (Temp % 25 == 0 || Temp == 1)
							{
								UpdateMsgPanel.Caption = Borland.Vcl.Units.SysUtils.Format(StorageStrings.Units.StorageStrings.StorageStrings_FileAndFolderCountStr, new object[]{TotalDirsCount, Temp});
								((TWinControl)this.UpdateMsgPanel).Repaint();
							}
						}
						else if (TotalDirsCount % 25 == 0 || TotalDirsCount == 1)
						{
							UpdateMsgPanel.Caption = Borland.Vcl.Units.SysUtils.Format(StorageStrings.Units.StorageStrings.StorageStrings_FolderCountStr, new object[]{TotalDirsCount});
							((TWinControl)this.UpdateMsgPanel).Repaint();
						}
					}
					// DirLoop counts the entries visited in this call, created or not. Messages
					// are pumped on entries 0, 50, 100 and so on, and a Cancel ends the scan with
					// Result false.
					if (DirLoop % 50 == 0)
					{
						Borland.Vcl.Units.Forms.Application.ProcessMessages();
						AskUserResult = !this.FTerminateListing;
						Result = AskUserResult;
						if (!Result)
						{
							break;
						}
					}
					DirLoop++;
					Run = Borland.Vcl.Units.SysUtils.FindNext(ref SearchRec) == 0;
				}
			}
			finally
			{
				// Closes the search handle on the break and on exceptions too.
				Borland.Vcl.Units.SysUtils.FindClose(ref SearchRec);
			}
			return Result;
		}

		/// <summary>
		/// Index refers to the sorted list, not the list view, whose order can differ after a
		/// column sort.
		/// </summary>
		internal TFileInfo GetFileInfo(int Index)
		{
			TFileInfo Result;
			Result = ((TFileInfo)this.FFileInfoList.get_Items(Index));
			return Result;
		}

		internal int GetFileInfoCount()
		{
			int Result;
			Result = this.FFileInfoList.Count;
			return Result;
		}

		internal void SetShowFileDescription(bool Value)
		{
			if (this.FShowFileDescription != Value)
			{
				this.FShowFileDescription = Value;
				if (this.FShowFileDescription)
				{
					this.ListView.Columns.get_Items(0).Width = (TWidth)160;
				}
				else
				{
					this.ListView.Columns.get_Items(0).Width = (TWidth)0;
				}
			}
		}

		/// <summary>
		/// Sets up the sorted entry list and the initial flags; the progress panel stays hidden
		/// until a listing runs.
		/// </summary>
		public TFileListFrame(Component AOwner) : base(AOwner)
		{
			this.FFileInfoList = new SortedObjectListUnit.TSortedObjectList(new SortedObjectListUnit.TCompareEvent(SortFileInfo));
			// With dupIgnore, an entry that SortFileInfo finds equal to one already stored counts
			// as a duplicate.
			this.FFileInfoList.Duplicates = TDuplicates.dupIgnore;
			this.FDoThis = true;
			this.FShowFileDescription = true;
			this.UpdateMsgPanel.Visible = false;
			((TWinControl)this.UpdateMsgPanel).DoubleBuffered = true;
		}

		/// <summary>
		/// The Disposed_ check makes a second call do nothing, so the list is freed only once.
		/// </summary>
		public override void Destroy()
		{
			if (!this.Disposed_)
			{
				this.FFileInfoList.Free();
				base.Destroy();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Clears the old listing, gathers folders, scans every folder with every mask, and then
		/// builds the rows. The cursor push, BeginUpdate and panel display are each undone in the
		/// outer finally, even after an exception.
		/// </summary>
		public void UpdateFileList()
		{
			TStringList FileMasks;
			TStringList DirMasks;
			int Loop;
			int DirLoop;
			int DirCount;
			int FileCounter;
			// Does nothing while bit 16 of ComponentState is set.
			if (((int)TComponentHelper.get_ComponentState(this) & 16) == 0)
			{
				this.UpdateMsgPanel.Visible = true;
				ScreenCursorStackUnit.TScreenCursorStack.PushScreenCursor(Borland.Vcl.Units.Controls.crHourGlass);
				this.ListView.Items.Clear();
				this.FFileInfoList.Clear();
				Loop = 0;
				FileCounter = 0;
				this.FTerminateListing = false;
				// Matched by EndUpdate in the outer finally, so the list view is never left
				// locked.
				this.ListView.Items.BeginUpdate();
				FileMasks = new TStringList();
				try
				{
					FileMasks.Delimiter = ';';
					// For example, Mask "*.a;*.b" yields two masks, and each is scanned in every
					// folder.
					FileMasks.DelimitedText = this.FMask;
					DirMasks = new TStringList();
					try
					{
						if (this.FSubDirs)
						{
							// Loop ends up holding the folder count, which is passed to each scan
							// as TotalDirsCount for its progress text.
							this.FTerminateListing = !this.GetDirs(Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(this.FPath), DirMasks, ref Loop);
						}
						else
						{
							DirMasks.Add(Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(this.FPath));
						}
						if (!this.FTerminateListing)
						{
							int tempFor1 = DirMasks.Count - 1;
							// The inner break only leaves the mask loop; the FTerminateListing
							// condition here ends the folder loop.
							for (DirCount = 0; DirCount <= tempFor1 && !this.FTerminateListing; DirCount++)
							{
								int tempFor2 = FileMasks.Count - 1;
								for (DirLoop = 0; DirLoop <= tempFor2; DirLoop++)
								{
									if (!this.ScanFilesInDir(DirMasks.get_Strings(DirCount), FileMasks.get_Strings(DirLoop), Loop, ref FileCounter))
									{
										this.FTerminateListing = true;
										break;
									}
								}
							}
						}
					}
					finally
					{
						DirMasks.Free();
					}
					// Rows are built even after a cancel, so the files found so far are still
					// shown.
					this.GenerateListViewItems();
				}
				finally
				{
					FileMasks.Free();
					// Selecting the first row means any non-empty listing starts with a selection.
					if (this.ListView.Items.Count != 0)
					{
						this.ListView.Items[0].Selected = true;
					}
					this.ListView.Items.EndUpdate();
					this.UpdateMsgPanel.Visible = false;
					ScreenCursorStackUnit.TScreenCursorStack.PopScreenCursor();
				}
			}
		}

		/// <summary>
		/// Returns the full file path of the selected entry, or an empty string when no valid row
		/// is selected.
		/// </summary>
		public string GetSelectedFile()
		{
			string Result;
			TFileInfo Temp;
			Temp = this.GetSelectedFileInfo();
			if (Temp != null)
			{
				Result = Temp.FilePath;
			}
			else
			{
				Result = "";
			}
			return Result;
		}

		public TFileInfo GetSelectedFileInfo()
		{
			TFileInfo Result;
			// Index is checked against both -1 and the entry count before Data is read.
			if (((TCustomListControl)this.ListView).ItemIndex > -1 && ((TCustomListControl)this.ListView).ItemIndex < this.FFileInfoList.Count)
			{
				Result = ((TFileInfo)this.ListView.Items[((TCustomListControl)this.ListView).ItemIndex].Data);
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		public bool IsFileSelected()
		{
			bool Result;
			int Temp;
			if (((TCustomListControl)this.ListView).ItemIndex > -1 && ((TCustomListControl)this.ListView).ItemIndex < this.FFileInfoList.Count)
			{
				Temp = 1;
			}
			else
			{
				Temp = 0;
			}
			Result = Temp != 0;
			return Result;
		}

		public void RemoveSelection()
		{
			((TCustomListView)this.ListView).Selected = null;
		}

		/// <summary>
		/// Redraws the selected row from its TFileInfo, for use after that entry has changed;
		/// SubItems are cleared first because UpdateListItemFromFileInfo appends.
		/// </summary>
		public void SelectedFileInfoChanged()
		{
			TListItem ListItem;
			TFileInfo FileInfo;
			if (((TCustomListControl)this.ListView).ItemIndex > -1 && ((TCustomListControl)this.ListView).ItemIndex < this.FFileInfoList.Count)
			{
				ListItem = ListView.Items[((TCustomListControl)this.ListView).ItemIndex];
				FileInfo = ((TFileInfo)ListItem.Data);
				ListItem.SubItems.Clear();
				this.UpdateListItemFromFileInfo(ListItem, FileInfo);
			}
		}

		/// <summary>
		/// Removes the entry from FFileInfoList, taking it from the row's Data rather than by Index
		/// because the two orders can differ, and then deletes the row so the counts stay equal.
		/// </summary>
		public void DeleteSelectedFileInfo()
		{
			int Index;
			Index = ((TCustomListControl)this.ListView).ItemIndex;
			if (Index > -1 && Index < this.FFileInfoList.Count)
			{
				TFileInfo FileInfo;
				FileInfo = ((TFileInfo)this.ListView.Items[Index].Data);
				this.FFileInfoList.Remove(FileInfo);
				this.ListView.Items.Delete(Index);
			}
		}

		/// <summary>
		/// Case-insensitive search that starts after the current selection and selects, scrolls to
		/// and focuses the first match. With no match it offers to wrap to the top or shows a
		/// not-found warning.
		/// </summary>
		public void SearchList(string SearchKey)
		{
			int Loop;
			bool Found;
			string SrchKey;
			Found = false;
			SrchKey = Borland.Vcl.Units.SysUtils.AnsiUpperCase(SearchKey);
			if (((TCustomListView)this.ListView).Selected != null)
			{
				Loop = ((TCustomListView)this.ListView).Selected.Index + 1;
			}
			else
			{
				Loop = 0;
			}
			// Stops at the first match because Found ends the loop.
			while (!Found && Loop < ListView.Items.Count)
			{
				if (Is_Searched(this, Loop, SrchKey))
				{
					Found = true;
					((TCustomListControl)this.ListView).ItemIndex = Loop;
					((TCustomListView)this.ListView).ItemFocused = ListView.Items[Loop];
					ListView.Items[Loop].MakeVisible(false);
					ListView.Items[Loop].Selected = true;
					((TWinControl)this.ListView).SetFocus();
				}
				Loop++;
			}
			if (!Found)
			{
				// Nothing found after a non-top position: if the user agrees, the search restarts
				// from the row after the selection as it stands after ItemIndex is set to 0.
				if (((TCustomListControl)this.ListView).ItemIndex > 0)
				{
					if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(4200, StorageStrings.Units.StorageStrings.StorageStrings_FileListSearchStr, CYVEVIAMessagesUnit.TAskMsgBtn.ambBtnYesNo) == CYVEVIAMessagesUnit.TAskMsgResult.amrYes)
					{
						((TCustomListControl)this.ListView).ItemIndex = 0;
						this.SearchList(SearchKey);
					}
				}
				else
				{
					// Otherwise it warns only when the selected row itself does not match either,
					// then moves to the first row.
					if (!Is_Searched(this, SrchKey))
					{
						CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgWarning, 4201, Borland.Vcl.Units.SysUtils.Format(StorageStrings.Units.StorageStrings.StorageStrings_FileListSearchNotFoundStr, new object[]{SearchKey}), "", "");
						if (this.ListView.Items.Count > 0)
						{
							((TCustomListControl)this.ListView).ItemIndex = 0;
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies the built-in creation and status mapping publicly and also returns the archive
		/// status. A null result means this logic would skip the file.
		/// </summary>
		public TFileInfo CreateDefaultFileInfo(string Path, TSearchRec SearchRec, out StorageTypes.TArchiveStatus ArchiveStatus)
		{
			TFileInfo Result;
			TFileInfo TempFileInfo;
			StorageTypes.TStorageMetaData TempMetaData;
			TFileInfo temp1;
			// Defaulted first so the out parameter has a value even if GetFileMetaData raises.
			ArchiveStatus = default(StorageTypes.TArchiveStatus);
			temp1 = new TFileInfo(Path, SearchRec);
			TempFileInfo = temp1;
			TempMetaData = new StorageTypes.TStorageMetaData();
			try
			{
				ArchiveStatus = StorageManagerUnit.TStorageManager.GetFileMetaData(TempFileInfo.FilePath, TempMetaData, null);
				switch (ArchiveStatus)
				{
					case StorageTypes.TArchiveStatus.asOk:
					{
						TempFileInfo.Description = TempMetaData.Description;
						TempFileInfo.OkToRead = true;
						TempFileInfo.InUse = false;
						TempFileInfo.ImageState = TFileInfoImageState.fiisNotLocked;
						TempFileInfo.MetaData = TempMetaData;
					}
					break;
					case StorageTypes.TArchiveStatus.asWriteDenied:
					case StorageTypes.TArchiveStatus.asReadOnly:
					{
						TempFileInfo.Description = TempMetaData.Description;
						TempFileInfo.OkToRead = true;
						TempFileInfo.InUse = true;
						TempFileInfo.ImageState = TFileInfoImageState.fiisNotLocked;
						TempFileInfo.MetaData = TempMetaData;
					}
					break;
					case StorageTypes.TArchiveStatus.asLocked:
					{
						TempFileInfo.InUse = true;
						TempFileInfo.Description = StorageStrings.Units.StorageStrings.StorageStrings_FileOpenDescriptionStr;
						TempFileInfo.OkToRead = false;
						TempFileInfo.ImageState = TFileInfoImageState.fiisInUse;
						TempFileInfo.MetaData = TempMetaData;
					}
					break;
					default:
					{
						object temp2 = TempFileInfo;
						Borland.Vcl.Units.SysUtils.FreeAndNil(ref temp2);
						TempFileInfo = ((TFileInfo)temp2);
						TempMetaData.Free();
					}
					break;
				}
			}
			catch (Exception)
			{
				TempMetaData.Free();
				object temp3 = TempFileInfo;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref temp3);
				TempFileInfo = ((TFileInfo)temp3);
			}
			Result = TempFileInfo;
			return Result;
		}

		/// <summary>
		/// Setting this does not start a scan by itself; only the later setters react to it.
		/// </summary>
		[Browsable(false)]
		public bool AutomaticUpdate
		{
			get
			{
				bool Result;
				Result = this.FAutomaticUpdate;
				return Result;
			}
			set
			{
				this.FAutomaticUpdate = value;
			}
		}

		[Browsable(false)]
		public string Path
		{
			get
			{
				string Result;
				Result = this.FPath;
				return Result;
			}
			set
			{
				this.SetPath(value);
			}
		}

		[Browsable(false)]
		public string Mask
		{
			get
			{
				string Result;
				Result = this.FMask;
				return Result;
			}
			set
			{
				this.SetMask(value);
			}
		}

		[Browsable(false)]
		public bool SubDirs
		{
			get
			{
				bool Result;
				Result = this.FSubDirs;
				return Result;
			}
			set
			{
				this.SetSubDirs(value);
			}
		}

		[Browsable(false)]
		public bool ShowFileStatus
		{
			get
			{
				bool Result;
				Result = this.FShowFileStatus;
				return Result;
			}
			set
			{
				this.SetShowFileStatus(value);
			}
		}

		[Browsable(false)]
		public bool ShowFileDescription
		{
			get
			{
				bool Result;
				Result = this.FShowFileDescription;
				return Result;
			}
			set
			{
				this.SetShowFileDescription(value);
			}
		}

		[Browsable(false)]
		public TOnCreateFileInfoEvent OnCreateFileInfo
		{
			// Synchronized makes the get and set accessors lock on the frame instance.
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TOnCreateFileInfoEvent Result;
				Result = this.FOnCreateFileInfo;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.FOnCreateFileInfo = value;
			}
		}

		[Browsable(false)]
		public int FileInfoCount
		{
			get
			{
				int Result;
				Result = this.GetFileInfoCount();
				return Result;
			}
		}

		/// <summary>
		/// Indexes FFileInfoList in sorted order, which is not necessarily the row order.
		/// </summary>
		[IndexerName("FileInfo")]
		[Browsable(false)]
		public TFileInfo this[int Index]
		{
			get
			{
				TFileInfo Result;
				Result = this.GetFileInfo(Index);
				return Result;
			}
		}

		/// <summary>
		/// Columns are created from this array only on the first listing, so it should be assigned
		/// before that.
		/// </summary>
		[Browsable(false)]
		public FileListFrameHelpClasses.TFileListColumn[] ArrayOfColumns
		{
			get
			{
				FileListFrameHelpClasses.TFileListColumn[] Result;
				Result = this.FArrayOfColumns;
				return Result;
			}
			set
			{
				this.FArrayOfColumns = value;
			}
		}
		/// <summary>
		/// Forces the static initializer of FileListFrameUnit.Units.FileListFrameUnit to run before
		/// this type is used.
		/// </summary>
		static TFileListFrame()
		{
			RuntimeHelpers.RunClassConstructor(typeof(FileListFrameUnit.Units.FileListFrameUnit).TypeHandle);
		}

		/// <summary>
		/// Checks whether the key occurs anywhere in the upper-cased file name and description
		/// joined together, so a match can span the join; key "REP" matches "Report.doc".
		/// </summary>
		private static bool Is_Searched(TFileListFrame Self, int Index, string SearchStr)
		{
			bool Result;
			TFileInfo FileInfo;
			string ItemStr;
			FileInfo = ((TFileInfo)Self.ListView.Items[Index].Data);
			ItemStr = Borland.Vcl.Units.SysUtils.AnsiUpperCase(FileInfo.FileName + FileInfo.Description);
			Result = Borland.Delphi.Units.System.Pos(SearchStr, ItemStr) > 0;
			return Result;
		}

		/// <summary>
		/// True only when a row is selected and that row matches the key.
		/// </summary>
		private static bool Is_Searched(TFileListFrame Self, string SearchStr)
		{
			bool Result;
			int Temp;
			if (((TCustomListView)Self.ListView).Selected != null && Is_Searched(Self, ((TCustomListView)Self.ListView).Selected.Index, SearchStr))
			{
				Temp = 1;
			}
			else
			{
				Temp = 0;
			}
			Result = Temp != 0;
			return Result;
		}

		/// <summary>
		/// Maps an image state to its slot in the state image list: locked 0, grey-locked 1, not
		/// locked 2, in use 3. Any other state falls back to 2.
		/// </summary>
		private static int CalcImageIndex(TFileInfoImageState State)
		{
			int Result;
			switch (State)
			{
				case TFileInfoImageState.fiisLocked:
				{
					Result = 0;
				}
				break;
				case TFileInfoImageState.fiisGreyLocked:
				{
					Result = 1;
				}
				break;
				case TFileInfoImageState.fiisNotLocked:
				{
					Result = 2;
				}
				break;
				case TFileInfoImageState.fiisInUse:
				{
					Result = 3;
				}
				break;
				default:
				{
					Result = 2;
				}
				break;
			}
			return Result;
		}

		/// <summary>
		/// Drops the trailing delimiter except for two-character roots: "C:\Docs\" becomes
		/// "C:\Docs", while "C:\" shrinks to "C:" (length 2) and gets its delimiter back.
		/// </summary>
		private static string FormatPath(string APath)
		{
			string Result;
			Result = Borland.Vcl.Units.SysUtils.ExcludeTrailingPathDelimiter(APath);
			if ((Result != null ? Result.Length : 0) == 2)
			{
				Result = Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(APath);
			}
			return Result;
		}

		/// <summary>
		/// Sort key and direction handed to ListViewSort, plus the configurable column to use when
		/// UseFileListColumn is true.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct TSortData
		{
			public int ColumnId;
			public int ColumnIndex;
			public bool AscendingSort;
			public FileListFrameHelpClasses.TFileListColumn FileListColumn;
			public bool UseFileListColumn;
			static TSortData()
			{
				RuntimeHelpers.RunClassConstructor(typeof(FileListFrameUnit.Units.FileListFrameUnit).TypeHandle);
			}
		}

	}
}
