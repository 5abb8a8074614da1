using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using BaseAppStorageUnit;
using WeltaTix.Commands;
using WeltaTix.ViewModel;
using System.ServiceModel;


namespace WeltaTix.Dialogs.SendToSupportDlg
{
	internal static class Helper
	{
		/// <summary>
		/// ASCII encoding turns every non-ASCII character into a question mark byte, so names with
		/// accented letters do not round-trip.
		/// </summary>
		public static Byte[] ToByteArray(this String str)
		{
			return System.Text.Encoding.ASCII.GetBytes(str);
		}
	}

	public class AuditSupportFile : INotifyPropertyChanged
	{
		public AuditSupportFile(int uniqueNumber, string fileName, string extention, string directory)
		{
			this.uniqueNumber = uniqueNumber;
			this.fileName = fileName;
			this.extention = extention;
			this.directory = directory;
		}

		private int uniqueNumber;
		public int UniqueNumber
		{
			get { return uniqueNumber; }
		}

		private string fileName;
		public string FileName
		{
			get { return fileName; }
		}
		private string extention;
		public string Extention
		{
			get { return extention; }
		}
		private string directory;
		public string Directory
		{
			get { return directory; }
			set
			{
				directory = value;
				NotifyChanged("Directory");
			}
		}

		/// <summary>
		/// Format "d" is the short date of the current culture, so the text differs between
		/// machines.
		/// </summary>
		private static string FormatFileDate(DateTime fileDateTime)
		{
			return fileDateTime.ToString("d");
		}

		/// <summary>
		/// The unique number is the list count before adding, so items numbered through this method
		/// run 0, 1, 2 and match their index as long as nothing is removed.
		/// </summary>
		public static void AddToFileList(String filename, ObservableCollection<AuditSupportFile> fileList)
		{
			fileList.Add(new AuditSupportFile(
				fileList.Count,
				Path.GetFileName(filename),
				Path.GetExtension(filename),
				Path.GetDirectoryName(filename)));
		}

		public static ObservableCollection<AuditSupportFile> GetFileList(string file, ObservableCollection<AuditSupportFile> fileList)
		{
			// An empty path adds nothing and the list comes back unchanged; a null path is not
			// caught here and goes on to the Path calls.
			if (file != "")
			{
				AddToFileList(file, fileList);
			}
			return fileList;
		}

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		public void NotifyChanged(String propertyName)
		{
			// An empty name is rejected as well as null, because an empty name would tell bindings
			// that every property changed.
			if (String.IsNullOrEmpty(propertyName)) throw new ArgumentNullException("propertyName");
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
