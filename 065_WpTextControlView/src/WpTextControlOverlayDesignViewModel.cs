/*
 * Holds five overlay design settings, four bool flags and one button visibility, and raises
 * PropertyChanged from each setter so WPF bindings refresh. Each setter stores the value and then
 * calls OnPropertyChanged with the property's name as a string, with no equality check, so
 * assigning an unchanged value still notifies.
 */
using System.ComponentModel;
using System.Windows;

namespace WpTextControlView
{
    public class WpTextControlOverlayDesignViewModel : INotifyPropertyChanged
    {
       
		/// <summary>
		/// All four flags start true, so a new instance has every option enabled until a binding or
		/// caller clears one.
		/// </summary>
		private bool sectionFadeIn = true;
        public bool SectionFadeIn
		{
			get { return sectionFadeIn; }
			set
			{
                sectionFadeIn = value;
                // The string must match the property name exactly, because bindings match on it.
                OnPropertyChanged("SectionFadeIn");
			}
		}

        private bool sectionFadeOut = true;
        public bool SectionFadeOut
        {
            get { return sectionFadeOut; }
            set
            {
                sectionFadeOut = value;
                OnPropertyChanged("SectionFadeOut");
            }
        }

		private bool paragraphCoversPagesAbove = true;
        public bool ParagraphCoversPagesAbove
        {
            get { return paragraphCoversPagesAbove; }
            set
            {
                paragraphCoversPagesAbove = value;
                OnPropertyChanged("ParagraphCoversPagesAbove");
            }
        }

        private bool paragraphCoversPagesBelow = true;
        public bool ParagraphCoversPagesBelow
        {
            get { return paragraphCoversPagesBelow; }
            set
            {
                paragraphCoversPagesBelow = value;
                OnPropertyChanged("ParagraphCoversPagesBelow");
            }
        }

		/// <summary>
		/// Not initialized, so it starts at the enum's zero value, Visibility.Visible.
		/// </summary>
		private Visibility insertPageBreakButtonVisibility;
		public Visibility InsertPageBreakButtonVisibility
		{
			get { return insertPageBreakButtonVisibility; }
			set
			{
                insertPageBreakButtonVisibility = value;
                OnPropertyChanged("InsertPageBreakButtonVisibility");
			}
		}


        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate first means an unsubscribe on another thread between the null
            // check and the call cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

    }


}
