using System.Collections.Generic;
using Borland.Delphi;

namespace SieReaderMessagesUnit
{
	/// <summary>How serious a message of the SIE reader is. A critical error means the file must not be imported.</summary>
	[TUnitName("SieReaderMessagesUnit")]
	public enum TSieMessageType : byte
	{
		smtNone = 0,
		smtInformation = 1,
		smtWarning = 2,
		smtError = 3,
		smtCriticalError = 4,
	}

	/// <summary>The messages one reading of an SIE file gave, in the order of the file's lines.</summary>
	[TUnitName("SieReaderMessagesUnit")]
	public class TSieReaderMessages
	{
		internal class TMessageItem
		{
			public TSieMessageType MessageType;
			public string Text;
		}

		internal readonly List<TMessageItem> FItems = new List<TMessageItem>();
		internal bool FReadingCancelledByUser;

		/// <summary>Adds a message about line ALineNumber (1-based; 0 for the file as a whole).</summary>
		public void AddMessage(TSieMessageType AMessageType, int ALineNumber, string AText)
		{
			TMessageItem Item = new TMessageItem();
			Item.MessageType = AMessageType;
			Item.Text = ALineNumber > 0 ? "Rad " + ALineNumber.ToString() + ": " + AText : AText;
			FItems.Add(Item);
		}

		public int MessageCount { get { return FItems.Count; } }

		public int CriticalErrorsCount { get { return CountOf(TSieMessageType.smtCriticalError); } }

		internal int CountOf(TSieMessageType AMessageType)
		{
			int Result = 0;
			foreach (TMessageItem Item in FItems)
				if (Item.MessageType == AMessageType)
					Result++;
			return Result;
		}

		public TSieMessageType MessageTypeByMessageItemId(int AMessageItemId)
		{
			return FItems[AMessageItemId].MessageType;
		}

		public string MessageTextByMessageItemId(int AMessageItemId)
		{
			return FItems[AMessageItemId].Text;
		}

		/// <summary>True when the user stopped the reading; the reader shows no progress window here, so it reads to the end.</summary>
		public bool ReadingCancelledByUser()
		{
			return FReadingCancelledByUser;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
}

namespace SieReaderMessagesUnit.Units
{
	[TUnitName("SieReaderMessagesUnit")]
	public sealed class SieReaderMessagesUnit
	{
	}
}
