/*
 * Wraps one recently used file entry so its name, date, hint and validation state can be bound by
 * a view. The constructor copies the starting values and subscribes to the entry's
 * PropertyChanged. OnPropertyChanged then mirrors each reported change into the matching property,
 * and Dispose removes the subscription. PenColor follows Validating and the entry's validity.
 * Command and CommandParameter let a click pass the entry itself to the supplied command.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;
using Cyvevia.Storage.Mru;
using WeltaTix.ViewModel;

namespace WeltaTix.Controls.StartPage
{
	public class RecentFileItemViewModel : ViewModelBase, IDisposable
	{
		private MruFile file;

		private string fileDate;
		private string fileName;
		private string hint;
		private bool validating;
		private Brush penColor;

		public RecentFileItemViewModel(MruFile File, ICommand Command)
		{
			file = File;
			// Shows a dash until the entry reports a LastModified change.
			fileDate = "-";
			validating = file.Validating;
			SetPenColor();
			fileName = file.FileName;
			hint = GetHint(file);
			this.Command = Command;
			CommandParameter = file;
			// Keeps this object reachable from the entry until Dispose unsubscribes.
			file.PropertyChanged += OnPropertyChanged;
		}

		public string FileDate
		{
			get
			{
				return fileDate;
			}
			set
			{
				if (!object.Equals(fileDate, value))
				{
					fileDate = value;
					NotifyPropertyChanged("FileDate");
				}
			}
		}

		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				if (fileName != value)
				{
					fileName = value;
					NotifyPropertyChanged("FileName");
				}
			}
		}

		public string Description
		{
			get
			{
				return file.Description;
			}
			set
			{
				// Stores nothing; the getter always reads the entry, so this setter only tells
				// bindings to read it again.
				NotifyPropertyChanged("Description");
			}
		}

		public string Hint
		{
			get
			{
				return hint;
			}
			set
			{
				hint = value;
				NotifyPropertyChanged("Hint");
			}
		}

		public bool Validating
		{
			get
			{
				return validating;
			}
			set
			{
				if (validating != value)
				{
					validating = value;
					SetPenColor();

					NotifyPropertyChanged("Validating");
				}
			}
		}

		private void SetPenColor()
		{
			// Grey while validation runs or the entry is invalid, black otherwise.
			if (validating || !file.IsValid)
				PenColor = new SolidColorBrush(Color.FromRgb(174, 174, 174));
			else
				PenColor = new SolidColorBrush(Colors.Black);
		}
		public Brush PenColor
		{
			get
			{
				return penColor;
			}
			set
			{
				penColor = value;
				NotifyPropertyChanged("PenColor");
			}
		}
		public ICommand Command { get; set; }
		public object CommandParameter { get; set; }

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			MruFile f = sender as MruFile;
			if (e.PropertyName == "FilePath")
				Hint = GetHint(f);
			else if (e.PropertyName == "FileName")
				FileName = f.FileName;
			else if (e.PropertyName == "Description")
				Description = f.Description;
			else if (e.PropertyName == "LastModified")
				FileDate = f.LastModified.ToShortDateString();	
			else if (e.PropertyName == "Validating")
				Validating = f.Validating;
			// Recomputed after every change, whichever property was named, because both path and
			// description feed it.
			Hint = GetHint(f);
		}

		private string GetHint(MruFile file)
		{
			// For example, path a.dat with description Q1 gives a.dat, a line break, then Q1; with
			// no description only the path is returned.
			return file.FilePath + (string.IsNullOrEmpty(file.Description) ? "" : "\r\n" + file.Description);
		}

		#region IDisposable Members

		bool disposed = false;
		public void Dispose()
		{
			if (!disposed)
			{
				file.PropertyChanged -= OnPropertyChanged;
			}
		}

		#endregion
	}
}
