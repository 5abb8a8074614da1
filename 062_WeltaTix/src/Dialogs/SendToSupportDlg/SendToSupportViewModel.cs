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

	/// <summary>
	/// The send-to-support dialog's model: the files to send (the open document's file first), the customer number, the
	/// recipient at support and a comment. Send hands each listed file, its name and its content, to the support service
	/// through SupportClient, at the address the settings give ([Support] ServiceUrl; this machine when unset).
	/// </summary>
	public class SendToSupportViewModel : ViewModelBase
	{
		public const string cSettingsSection = "Support";
		const string cLocalServiceUrl = "http://127.0.0.1/soap/ISupport";

		public SendToSupportViewModel(TBaseAppStorageUnit appStorageUnit)
		{
			// A document not yet saved has no file ("") and the list starts empty.
			AuditStorageUnit.TAuditStorageUnit document = appStorageUnit as AuditStorageUnit.TAuditStorageUnit;
			FileList = AuditSupportFile.GetFileList(document != null ? document.FileName : "", new ObservableCollection<AuditSupportFile>());
		}

		public ObservableCollection<AuditSupportFile> FileList { get; private set; }
		public AuditSupportFile SelectedFile { get; set; }
		public string Customer { get; set; }
		public string Recipient { get; set; }
		public string Comment { get; set; }

		public static string ServiceUrl
		{
			get { return CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString(cSettingsSection, "ServiceUrl", cLocalServiceUrl, false); }
		}

		public void AddFile(string fileName)
		{
			AuditSupportFile.AddToFileList(fileName, FileList);
		}

		public void RemoveSelectedFile()
		{
			if (SelectedFile != null)
				FileList.Remove(SelectedFile);
		}

		/// <summary>
		/// Uploads each listed file on its own (UploadStandaloneFile), the program's name as the system; a file that
		/// cannot be read or a service that does not answer raises.
		/// </summary>
		public void Send()
		{
			var client = new WeltaTix.SupportService.SupportClient(new BasicHttpBinding(), new EndpointAddress(ServiceUrl));
			try
			{
				foreach (AuditSupportFile file in FileList)
					client.UploadStandaloneFile(Properties.Resources.StartMasterPage_ApplicationName, Customer, Recipient, Comment,
						file.FileName, File.ReadAllBytes(Path.Combine(file.Directory, file.FileName)));
				client.Close();
			}
			catch
			{
				client.Abort();
				throw;
			}
		}
	}
}
