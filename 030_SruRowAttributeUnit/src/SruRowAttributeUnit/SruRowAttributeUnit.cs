/*
 * Stores per-row SRU values keyed by SIA file id, as TSruData pairs in a sorted list ordered by id
 * and then by SRU. An SRU of -1 means "no value". Such entries are left out by Write,
 * GetEqualString and SetSru when adding. Read and Write move the pairs to and from an XML node as
 * comma text of "id=sru" items. ValidateSIAFileNames brings the list in line with the metadata's
 * file list by dropping unknown ids and adding missing ones with -1.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;
using Borland.Vcl.Units;

namespace SruRowAttributeUnit
{
	[TUnitNameAttribute("SruRowAttributeUnit")]
	public partial class TSruDataList : System.IDisposable
	{
		internal SortedObjectListUnit.TSortedObjectList FList;
		protected internal bool Disposed_;
		internal int CompareEvent(Object Obj1, Object Obj2)
		{
			// Gives the list its sort order: by file id, then by SRU.
			return ((TSruData)(Obj1)).Equal(((TSruData)(Obj2)));
		}
		internal int GetCount()
		{
			return FList.Count;
		}
		internal TSruData GetSruData(int Index)
		{
			return (TSruData)(FList.get_Items(Index));
		}
		internal void Read(IXMLNode aNode)
		{
			// Replaces any current contents rather than merging.
			FList.Clear();
			TSruData SruData;
			TStringList Values;
			Values = new TStringList();
			// Only commas split items, so spaces inside an item do not start a new one.
			Values.StrictDelimiter = true;
			Values.CommaText = aNode.GetText();
			for (int I = 0; I <= Values.Count - 1; I += 1)
			{
				SruData = new TSruData();
				// StrToInt raises on a non-numeric id or value, which stops the read partway.
				SruData.FSIAFileNameId = SysUtils.StrToInt(Values.get_Names(I));
				SruData.FSru = SysUtils.StrToInt(Values.get_ValueFromIndex(I));
				FList.Add(SruData);
			}
		}
		internal void Write(IXMLNode aNode)
		{
			TSruData SruData;
			int I;
			TStringList Values;
			Values = new TStringList();
			Values.StrictDelimiter = true;
			for (I = 0; I <= Count - 1; I += 1)
			{
				SruData = this[I];
				if (SruData.FSru != -1)
				{
					Values.set_Values(SysUtils.IntToStr(SruData.FSIAFileNameId), SysUtils.IntToStr(SruData.FSru));
				}
			}
			// With no non-empty values, the node is not written at all, so any earlier text stays.
			if (Values.Count > 0)
			{
				aNode.SetNodeValue(Values.CommaText);
			}
			Values.Free();
		}
		internal void DeleteSIAFile(int aFileNameId)
		{
			int I;
			// Walks backwards so deleting an item does not shift the indices still to be visited.
			for (I = Count - 1; I >= 0; I--)
			{
				if (this[I].FSIAFileNameId == aFileNameId)
				{
					FList.Delete(I);
				}
			}
		}
		internal void ValidateSIAFileNames(TSruRowAttributeMetaData aMetaData)
		{
			bool Found;
			int I;
			int SIAFileNameId;
			int J;
			// First pass: drops entries whose id is not a key in the metadata's SIA file list. It
			// walks backwards for safe deletion.
			for (I = Count - 1; I >= 0; I--)
			{
				Found = false;
				SIAFileNameId = this[I].FSIAFileNameId;
				for (J = 0; J <= aMetaData.FSIAFiles.Count - 1; J += 1)
				{
					Found = SysUtils.StrToInt(aMetaData.FSIAFiles.get_Names(J)) == SIAFileNameId;
					if (Found)
					{
						break;
					}
				}
				if (!Found)
				{
					FList.Delete(I);
				}
			}
			// Second pass: adds an empty (-1) entry for each metadata file that has no entry yet.
			for (I = 0; I <= aMetaData.FSIAFiles.Count - 1; I += 1)
			{
				Found = false;
				SIAFileNameId = SysUtils.StrToInt(aMetaData.FSIAFiles.get_Names(I));
				for (J = 0; J <= Count - 1; J += 1)
				{
					Found = this[J].FSIAFileNameId == SIAFileNameId;
					if (Found)
					{
						break;
					}
				}
				if (!Found)
				{
					FList.Add(new TSruData(SIAFileNameId));
				}
			}
		}
		public TSruDataList()
		{
		    FList = new SortedObjectListUnit.TSortedObjectList(new SortedObjectListUnit.TCompareEvent(CompareEvent));
		}
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FList.Free();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Deep copy: each source item is cloned, so the two lists share no TSruData objects.
		/// </summary>
		public void Assign(TSruDataList aSource)
		{
			int I;
			FList.Clear();
			for (I = 0; I <= aSource.Count - 1; I += 1)
			{
				FList.Add(new TSruData(aSource[I]));
			}
		}
		public bool Equal(TSruDataList aList)
		{
			int I;
			bool Results;
			// Both lists are sorted, so an item-by-item comparison after a count check decides
			// equality.
			Results = FList.Count == aList.Count;
			if (Results)
			{
				for (I = 0; I <= FList.Count - 1; I += 1)
				{
					Results = this[I].Equal(aList[I]) == 0;
					if (!Results)
					{
						break;
					}
				}
			}
			return Results;
		}
		public String GetEqualString()
		{
			TSruData SruData;
			int I;
			// Builds a key for comparison. For example, (3,7), (5,-1) and (8,2) give "$3,7$8,2$".
			String Results = "$";
			for (I = 0; I <= Count - 1; I += 1)
			{
				SruData = this[I];
				if (SruData.FSru != -1)
				{
					Results = Results + SysUtils.Format("%d,%d$", new Object[] {SruData.FSIAFileNameId, SruData.FSru});
				}
			}
			return Results;
		}
		public int GetSru(int aSiaFileNameId)
		{
			int I;
			// Returns -1 when no entry has this id.
			int Results = -1;
			for (I = 0; I <= Count - 1; I += 1)
			{
				if (this[I].FSIAFileNameId == aSiaFileNameId)
				{
					Results = this[I].FSru;
					break;
				}
			}
			return Results;
		}
		public void SetSru(int aSiaFileNameId, int Value)
		{
			int I;
			for (I = 0; I <= Count - 1; I += 1)
			{
				// An existing entry is updated in place, even when Value is -1.
				if (this[I].FSIAFileNameId == aSiaFileNameId)
				{
					this[I].FSru = Value;
					return ;
				}
			}
			// No entry is created just to hold "no value".
			if (Value != -1)
			{
				TSruData SruData;
				SruData = new TSruData(aSiaFileNameId);
				SruData.FSru = Value;
				FList.Add(SruData);
			}
		}
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[Browsable(false)]
		public TSruData this[int Index]
		{
			get
			{
				return GetSruData(Index);
			}
		}
		[Browsable(false)]
		public int Count
		{
			get
			{
				return GetCount();
			}
		}
	}

	[TUnitNameAttribute("SruRowAttributeUnit")]
	public partial class TSruData
	{
		internal int FSIAFileNameId;
		internal int FSru;
		internal int Equal(TSruData aSruData)
		{
			// Returns the id difference, or the SRU difference on a tie. For example, (3,7)
			// against (3,2) gives 5.
			int Results = FSIAFileNameId - aSruData.FSIAFileNameId;
			if (Results == 0)
			{
				Results = FSru - aSruData.FSru;
			}
			return Results;
		}
		public TSruData(int aSIAFileNameId)
		{
			FSIAFileNameId = aSIAFileNameId;
			// Starts with no SRU value.
			FSru = -1;
		}
		public TSruData(TSruData aSource)
		{
			FSIAFileNameId = aSource.FSIAFileNameId;
			FSru = aSource.FSru;
		}
		public TSruData()
		{
		}
		[Browsable(false)]
		public int SIAFileNameId
		{
			get
			{
				return FSIAFileNameId;
			}
		}
		[Browsable(false)]
		public int Sru
		{
			get
			{
				return FSru;
			}
			set
			{
				FSru = value;
			}
		}
	}
}
