/*
 * Fills a start page control with four panels: recent files, links read from string resources, a
 * calendar and an information list. The calendar and information lists come from XML fetched from
 * a web service, with a copy cached in a temp folder and used when fetching or parsing fails.
 * UserControl_DataContextChanged fills every panel, and the DataContext must be a StartViewModel
 * because the builders cast it to reach its commands. Calendar entries from the server are merged
 * with the user's own entries and deletion marks, which are kept under a registry key of the
 * current user. Every calendar edit writes the registry, rebuilds the panel and then sets a
 * restore index that the layout-updated handler scrolls to.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Resources;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Xml;
using Cyvevia.Storage.Mru;
using Microsoft.Win32;
using WeltaTix.Classes;
using WeltaTix.Controls.StartPage;
using WeltaTix.Properties;
using WeltaTix.Commands;
using WeltaTix.ViewModel;

namespace WeltaTix.View
{
   /// <summary>
    /// Interaction logic for StartView.xaml
    /// </summary>
    public partial class StartView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// File name used twice: as the last part of the web-service URL and as the name of the
        /// cached copy in the temp folder.
        /// </summary>
        const string CalendarFile = "Calendar.xml";

    /// <summary>
    /// Inner help class for Links
    /// </summary>
    private class LinkData
    {
      public int Num { get; set; }
      public string Title { get; set; }
      public string Hint { get; set; }
      public string Url { get; set; }
      public string IconName { get; set; }

      public LinkData()
      {
      }
    }

    private string SystemId = "{9B93F041-114A-4406-9035-49C31FD196A0}";
        /// <summary>
        /// Index in calendarStackPanel of the item taken as the top of the calendar view;
        /// PopulateCalendar sets it to a date group and the layout handler recomputes it from the
        /// scroll offset.
        /// </summary>
        private int calendarTopIndex = -1;
        /// <summary>
        /// Pending scroll request: while it is 0 or more, calendarStackPanel_LayoutUpdated scrolls
        /// that item to the top once and then sets this back to -1.
        /// </summary>
        private int calendarRestoreTopIndex = -1;
        /// <summary>
        /// Calendar item that was right-clicked last; the edit and delete handlers act on its
        /// entry.
        /// </summary>
        private StartPageItem calendarSelectedItem = null;
        /// <summary>
        /// Server entries and user-defined entries together; filled on the first PopulateCalendar
        /// only, then changed in place by the add, edit and delete handlers.
        /// </summary>
        private List<StartPageCalendarEntry> calendarEntries = new List<StartPageCalendarEntry>();
        /// <summary>
        /// Both documents stay null until their first load, so later populate calls reuse the
        /// parsed XML instead of downloading it again.
        /// </summary>
        private XmlDocument calendarXml = null;
        private XmlDocument informationXml = null;

        public StartView()
        {
            InitializeComponent();
            // The recent-file panel follows the shared MRU list, so any change to that list
            // rebuilds the panel.
            MruList.Instance.CollectionChanged += MruList_CollectionChanged;
        }

        /// <summary>
        /// Shows the bureau button only when the BureauCatalogueCommand is visible, and sizes the
        /// clients row to match: 162 with the button and 138 without it, 24 units apart.
        /// </summary>
        private void InitButtons()
        {
            // Both casts must succeed, so DataContext has to be a StartViewModel whose
            // BureauCatalogueCommand is a BureauCatalogueCommand; the label comes from its
            // CommandDesecription.
            openFileInBureauButton.Text = ((DataContext as StartViewModel).BureauCatalogueCommand as BureauCatalogueCommand).CommandDesecription;
	        if (((DataContext as StartViewModel).BureauCatalogueCommand as BureauCatalogueCommand).Visibility==Visibility.Visible)
            {
                openFileInBureauButton.Visibility = Visibility.Visible;
                clientsRowDefinition.Height = new GridLength(162);
            }
            else
            {
                openFileInBureauButton.Visibility = Visibility.Collapsed;
                clientsRowDefinition.Height = new GridLength(138);
            }
        }

        private void PopulateLinks()
        {
          List<LinkData> links = new List<LinkData>();
          // Gets the resource set for the current UI culture, loading it if needed and falling
          // back to a parent culture when that culture has none of its own; the loop sees only the
          // set returned.
          ResourceSet resourceSet = WeltaTix.Properties.Resources.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true);
          foreach (System.Collections.DictionaryEntry entry in resourceSet)
          {
            string key = entry.Key.ToString();
            // Each link is keyed by its Title resource; the Hint, Url and Icon resources with the
            // same number are then looked up directly.
            if (key.StartsWith("StartView_Link_Title_"))
            {
              string title = entry.Value.ToString();
              // An empty title leaves the link out for this culture.
              if (!string.IsNullOrEmpty(title))
              {
                int num;
                // 21 is the length of "StartView_Link_Title_", so the rest of the key is the link
                // number: StartView_Link_Title_3 gives 3, and a key whose suffix is not a number
                // is skipped.
                if (int.TryParse(key.Substring(21), out num))
                {
                  string hint = resourceSet.GetString("StartView_Link_Hint_" + num.ToString());
                  string url = resourceSet.GetString("StartView_Link_Url_" + num.ToString());
                  // A URL containing Revision/XXXX/ past position 0 gets the version inserted, and
                  // Replace swaps every XXXX in it: major 5 and minor 2 give "52".
                  int i = url.IndexOf("Revision/XXXX/");
                  if (i > 0)
                  {
                    url = url.Replace("XXXX", App.auditApp.Version.Internal.MajorVersion.ToString()+App.auditApp.Version.Internal.MinorVersion.ToString());
                  }
                  string iconName = resourceSet.GetString("StartView_Link_Icon_" + num.ToString());
                  links.Add(new LinkData { Num = num, Title = title, Hint = hint, Url = url, IconName = iconName });
                }
              }
            }
          }

          // Resource enumeration has no defined order, so the links are sorted by number before
          // their buttons are added.
          links.Sort((LinkData l1, LinkData l2) => { return (l1.Num.CompareTo(l2.Num)); });
          foreach (LinkData link in links)
            AddLink(link.Title, link.Hint, link.Url, link.IconName);

          // Each link button is counted as 24 units tall; with top and bottom margins of 5 each
          // and four links, the row gets 10 + 96 = 106.
          linksRowDefinition.Height = new GridLength(linksStackPanel.Margin.Top + linksStackPanel.Margin.Bottom + links.Count * 24);
        }

        /// <summary>
        /// Rebuilds the recent-file grid from the whole list on every change, so sender and event
        /// arguments are not read.
        /// </summary>
        private void MruList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            recentGrid.Children.Clear();
            foreach (MruFile item in MruList.Instance)
                AddRecentFile(item);
        }

        /// <summary>
        /// Returns the text at the URL, decoded as UTF-8. Any exception is logged with the URL and
        /// turned into an empty string, so callers see failure only as an empty result.
        /// </summary>
        private string DownloadFile(string DownloadWwwFile)
        {
            Log.Msg("{13772B40-501E-4CCA-8889-CF3C16CF8A43}", LogNetUnit.TLogLevel.llVerbose, LogNetUnit.TLogType.ltLocalLog, "=> StartView DownloadFile");

            string result = string.Empty;
            WebClient wc = new WebClient();
            wc.Encoding = Encoding.UTF8;
            try
            {
                result = wc.DownloadString(DownloadWwwFile);
            }
            catch (Exception e)
            {
                Log.Msg("{B3BCB576-B512-490F-8CD8-EA0337FE80BF}", LogNetUnit.TLogLevel.llVerbose, LogNetUnit.TLogType.ltError, "Exception basicurl_adress: " +
                             DownloadWwwFile);
                Log.Msg("{13772B40-501E-4CCA-8889-CF3C16CF8A43}", LogNetUnit.TLogLevel.llVerbose, LogNetUnit.TLogType.ltError, "EXCEPTION: " + e.ToString());
            }


            Log.Msg("{04094B78-CCE0-4616-B463-AD70E89F1FC0}", LogNetUnit.TLogLevel.llVerbose, LogNetUnit.TLogType.ltLocalLog, "StartView DownloadFile: " + DownloadWwwFile + "<=");
            
            return result;
        }
        /// <summary>
        /// Builds the service URL as base + language resource + "/" + application-name resource +
        /// "/" + file, for example base/&lt;language&gt;/&lt;application&gt;/Calendar.xml; the base
        /// is expected to end with a slash.
        /// </summary>
        private string GetZalviNorClient(string File)
        {
            // The start page's web service: the setting [StartPage] Url, this machine when unset.
            string basicUrl_adress = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString("StartPage", "Url", "http://127.0.0.1/StartPage/main/", false) + Properties.Resources.StartView_WebService_Language + "/"+Properties.Resources.StartMasterPage_ApplicationName + "/" + File;
            
            return DownloadFile(basicUrl_adress);
        }

        /// <summary>
        /// Returns a per-language cache folder under the user's temp path and creates it if needed
        /// (CreateDirectory does nothing when the folder exists). The result always ends in a
        /// backslash, so file names can be appended directly.
        /// </summary>
        private string GetTempPath()
        {
            string path = System.IO.Path.GetTempPath();
            if (!path.EndsWith("\\"))
                path += "\\";
            path += "Audit StartPage "+Properties.Resources.StartView_WebService_Language+"\\";
            Directory.CreateDirectory(path);
            return path;
        }

        private void PopulateCalendar()
        {
            Log.Msg("{DACF4728-750A-4077-A814-C19D79E36508}", LogNetUnit.TLogLevel.llVerbose, LogNetUnit.TLogType.ltDeveloper, "=> PopulateCalendar");

            // The cached file is overwritten after each successful download and read back only
            // when the download or parse fails.
            string fileName = GetTempPath() + CalendarFile; 
            Log.Msg("{7D4E9F22-62ED-4F3D-B2D5-D0179BD6C373}", LogNetUnit.TLogLevel.llVerbose, LogNetUnit.TLogType.ltDeveloper, "fileName: " + fileName);

            if (calendarXml == null)
            {
                calendarXml = new XmlDocument();
                // A null resolver keeps the parser from fetching external DTDs or entities that
                // the XML refers to.
                calendarXml.XmlResolver = null;
                try
                {
                    try
                    {
                        // A failed download returns an empty string, which LoadXml rejects, so
                        // network and parse failures both lead to the cached copy.
                        calendarXml.LoadXml(GetZalviNorClient(CalendarFile));
                        calendarXml.Save(fileName);

                    }

                    catch
                    {
                      // With no cached file the document stays empty, and no server entries are
                      // added.
                      if (File.Exists(fileName))
                        calendarXml.Load(fileName);
                    }
                    // Each CalendarEntry supplies Date read as UTC, Id (0 when missing or not a
                    // number), Title, and its element text as the body. The outer catch absorbs a
                    // malformed date, so the loop stops but keeps the entries added before it.
                    foreach (XmlNode entry in calendarXml.SelectNodes("/Calendar/CalendarEntry"))
                    {
                        StartPageCalendarEntry data = new StartPageCalendarEntry();
                        if (entry.Attributes["Date"] != null)
                            data.Date = XmlConvert.ToDateTime(entry.Attributes["Date"].Value, XmlDateTimeSerializationMode.Utc);
                        int id = 0;
                        if (entry.Attributes["Id"] != null)
                            int.TryParse(entry.Attributes["Id"].Value, out id);
                        data.Id = id;
                        if (entry.Attributes["Title"] != null)
                            data.Title = entry.Attributes["Title"].Value;
                        data.Text = entry.InnerText;
                        calendarEntries.Add(data);
                    }
                }
                catch
                {
                }

                // A missing registry key means there are no deletion marks and no user-defined
                // entries.
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(Properties.Resources.StartView_RegCalendarSection);
                if (rk != null)
                {
                    object obj = rk.GetValue(Properties.Resources.StartView_RegUserDefinedDeletedEntries);
                    if (obj != null)
                    {
                        // Deleted server ids are stored in one string, with each id wrapped in
                        // asterisks, for example "*12**40*"; searching for "*12*" therefore does
                        // not also match 120.
                        string deletedIds = obj.ToString();
                        foreach (StartPageCalendarEntry entry in calendarEntries)
                            if (deletedIds.Contains("*" + entry.Id.ToString() + "*"))
                                entry.Deleted = true;
                    }
                    // User-defined entries are stored as values named prefix + 0 up to count - 1,
                    // in the "yyyy-MM-dd Title=Text" form that SaveCalendar writes; a missing
                    // value inside the range is skipped.
                    obj = rk.GetValue(Properties.Resources.StartView_RegUserDefinedCount);
                    if (obj != null)
                    {
                        int count = 0;
                        int.TryParse(obj.ToString(), out count);
                        for (int i = 0; i < count; i++)
                        {
                            obj = rk.GetValue(Properties.Resources.StartView_RegUserDefinedPrefix + i.ToString());
                            if (obj != null)
                            {
                                string data = obj.ToString();
                                StartPageCalendarEntry entry = new StartPageCalendarEntry();
                                entry.UserDefined = true;
                                // The first 10 characters are the date and character 10 is the
                                // separator. The first "=" splits title from text, so "yyyy-MM-dd
                                // Meeting=Room=4" gives title Meeting and text Room=4. Without
                                // "=", everything after the separator becomes the title.
                                entry.Date = XmlConvert.ToDateTime(data.Substring(0, 10), XmlDateTimeSerializationMode.Utc);
                                if (data.Contains("="))
                                {
                                    entry.Title = data.Substring(11, data.IndexOf("=") - 11);
                                    entry.Text = data.Substring(data.IndexOf("=") + 1);
                                }
                                else
                                    entry.Title = data.Substring(11);
                                calendarEntries.Add(entry);
                            }
                        }
                    }

                }

            }

            // Sorting by date lets the loop below open a new group, with a date header, only when
            // the date changes from the previous visible entry.
            calendarEntries.Sort((StartPageCalendarEntry e1, StartPageCalendarEntry e2) => { return e1.Date.CompareTo(e2.Date); });
            calendarStackPanel.Children.Clear();
            DateTime date = new DateTime();
            for (int i = 0; i < calendarEntries.Count; i++)
            {
                StartPageCalendarEntry entry = calendarEntries[i];
                if (entry.Deleted)
                    continue;
                if (!entry.Date.Equals(date))
                {
                    // Only the date of the previous group is compared with today. With groups
                    // dated yesterday, today and next week, the index moves to yesterday's group
                    // (0) and then to today's group, and stays there. When every group lies in the
                    // past, it ends on the last group.
                    if (date < DateTime.Now.Date)
                        calendarTopIndex = calendarStackPanel.Children.Count;
                    date = entry.Date;
                    AddCalendarEntry(entry.Date, entry.Id, entry.Title, entry.Text, entry);
                }
                else
                    AddCalendarEntry(entry.Id, entry.Title, entry.Text, entry);
            }
            // Asks the next layout pass to scroll to that group.
            calendarRestoreTopIndex = calendarTopIndex;

            Log.Msg("{62AC88F5-2FA5-4713-85DC-827FF6A91D12}", LogNetUnit.TLogLevel.llVerbose, LogNetUnit.TLogType.ltDeveloper, "PopulateCalendar =>");
        }

        /// <summary>
        /// Rewrites the whole registry key: every existing value is deleted first, then
        /// user-defined entries are written with new consecutive numbers, followed by the count and
        /// the deletion string.
        /// </summary>
        private void SaveCalendar()
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(Properties.Resources.StartView_RegCalendarSection,true);
            if (rk == null)
                rk = Registry.CurrentUser.CreateSubKey(Properties.Resources.StartView_RegCalendarSection);

            string[] names = rk.GetValueNames();
            foreach (string name in names)
                rk.DeleteValue(name);

            int number = 0;
            string deleted = "";

            for (int i = 0; i < calendarEntries.Count; i++)
            {
                StartPageCalendarEntry entry = calendarEntries[i];
                if (entry.Deleted)
                {
                    // A deleted entry with a positive id is recorded, so its server copy stays
                    // hidden on the next load; any other deleted entry is simply not written
                    // again.
                    if (entry.Id > 0)
                        deleted += "*" + entry.Id.ToString() + "*";
                    continue;
                }
                if (entry.UserDefined)
                {
                    // An edited server entry is user-defined but still has its id. Marking that id
                    // deleted hides the server version on the next load, and the edited copy is
                    // stored as the user's own entry instead.
                    if (entry.Id > 0)
                        deleted += "*" + entry.Id.ToString() + "*";
                    // Same layout that PopulateCalendar parses: a 10-character date, a space, the
                    // title, "=", the text.
                    rk.SetValue(Properties.Resources.StartView_RegUserDefinedPrefix + number.ToString(), entry.Date.ToString("yyyy-MM-dd") + " " + entry.Title + "=" + entry.Text);
                    number++;
                }
            }
            rk.SetValue(Properties.Resources.StartView_RegUserDefinedCount, number.ToString());
            // With nothing deleted, the value stays absent, because all values were removed above.
            if (!string.IsNullOrEmpty(deleted))
                rk.SetValue(Properties.Resources.StartView_RegUserDefinedDeletedEntries, deleted);

        }

        /// <summary>
        /// Loads the information XML named after the full internal version (&lt;version&gt;.xml),
        /// using the same download-then-cache fallback as the calendar. It then rebuilds the info
        /// panel with one item per Group/Item, and the first item of each group carries the group
        /// title.
        /// </summary>
        private void PopulateInformation()
        {
            Log.Msg("{48342A44-0106-4282-A30C-B297EBDF8801}", LogNetUnit.TLogLevel.llVerbose, LogNetUnit.TLogType.ltDeveloper, "=> StartView.PopulateInformation");

            string versionStrXmlFile = App.auditApp.Version.Internal.ToString() + ".xml";
            Log.Msg("{03660D75-B297-4A2C-AD0B-21C2CEB969D4}", LogNetUnit.TLogLevel.llVerbose, LogNetUnit.TLogType.ltDeveloper, "versionStrXmlFile: " + versionStrXmlFile);

            string fileName = GetTempPath() + versionStrXmlFile;
            Log.Msg("{FEFE8522-FBB4-4651-B0BB-2B8BA7FD3B3B}", LogNetUnit.TLogLevel.llVerbose, LogNetUnit.TLogType.ltDeveloper, "fileName: " + fileName);


            if (informationXml == null)
            {
                informationXml = new XmlDocument();
                informationXml.XmlResolver = null;
                try
                {
                    informationXml.LoadXml(GetZalviNorClient(versionStrXmlFile));
                    informationXml.Save(fileName);
                }
                catch
                {
                    if (File.Exists(fileName))
                        informationXml.Load(fileName);
                }

                Log.Msg("{8E6739E7-BDFE-4CDB-9FDD-2E0724A4D1E2}", LogNetUnit.TLogLevel.llVerbose, LogNetUnit.TLogType.ltDeveloper, "=> AuditApp.InitMainForm");
            }

            infoStackPanel.Children.Clear();
            string group = "";

            foreach (XmlNode entry in informationXml.SelectNodes("/Information/Group/Item"))
            {
                string title = "";
                if (entry.Attributes["Title"] != null)
                    title = entry.Attributes["Title"].Value;

                // The icon is Information by default; only the exact values Warning, Error and
                // None change it.
                StartPageItem.Category icon = StartPageItem.Category.Information;
                if (entry.Attributes["Icon"] != null)
                    if (entry.Attributes["Icon"].Value.Equals("Warning"))
                        icon = StartPageItem.Category.Warning;
                    else if (entry.Attributes["Icon"].Value.Equals("Error"))
                        icon = StartPageItem.Category.Error;
                    else if (entry.Attributes["Icon"].Value.Equals("None"))
                        icon = StartPageItem.Category.None;

                string text = entry.InnerText;

                string link = "";
                if (entry.Attributes["Link"] != null)
                    link = entry.Attributes["Link"].Value;

                // The parent Group needs a Title attribute. A new header starts only when that
                // title differs from the previous item's, so two adjacent groups with the same
                // title appear as one.
                if (!group.Equals(entry.ParentNode.Attributes["Title"].Value))
                {
                    group = entry.ParentNode.Attributes["Title"].Value;
                    AddInfo(group, icon, title, text, link);
                }
                else
                    AddInfo(icon, title, text, link);
            }

            // A LastUpdate value that parses as a date shows the notice. A value containing "T" is
            // shown with date and time, any other with the date only, and a value that does not
            // parse leaves the notice as it was.
            XmlNode information = informationXml.SelectSingleNode("/Information");
            if (information != null && information.Attributes["LastUpdate"] != null)
            {
                string lastUpdate = information.Attributes["LastUpdate"].Value;
                DateTime dateValue;
                if (DateTime.TryParse(lastUpdate, out dateValue))
                {
                    noticeTextBlock.Text = Properties.Resources.StartView_LastUpdated + " ";
                    if (lastUpdate.Contains("T"))
                        noticeTextBlock.Text += dateValue.ToShortDateString() + " " + dateValue.ToShortTimeString();
                    else
                        noticeTextBlock.Text += dateValue.ToShortDateString();
                    noticeLabel.Visibility = Visibility.Visible;
                }
            }

            Log.Msg("{2D190815-899B-4A6C-8907-E23198FF0DD8}", LogNetUnit.TLogLevel.llVerbose, LogNetUnit.TLogType.ltDeveloper, "StartView.PopulateInformation =>");
        }

        /// <summary>
        /// Adds one recent-file item whose view model carries the StartViewModel's MruFileCommand,
        /// so DataContext must already be a StartViewModel.
        /// </summary>
        public void AddRecentFile(MruFile File)
        {
            StartPageRecentFileItem panel = new StartPageRecentFileItem();
            panel.DataContext = new RecentFileItemViewModel(File, (DataContext as StartViewModel).MruFileCommand);
            recentGrid.Children.Add(panel);
        }

        /// <summary>
        /// Creates a button that runs the view model's StartUrlCommand with the URL as parameter.
        /// The icon name is a path to a resource in the WeltaTix assembly, with a leading slash
        /// added if missing. If the image cannot be created, the button simply has no icon.
        /// </summary>
        private void AddLink(string Title, string Hint, string Url, string IconName)
        {
            StartPageButton button = new StartPageButton();
            button.Text = Title;
            button.ToolTip = Hint;
            if (!string.IsNullOrEmpty(IconName))
            {
                try
                {
                    if (!IconName.StartsWith("/"))
                        IconName = "/" + IconName;
                    Uri uri = new Uri("pack://application:,,,/WeltaTix;component" + IconName);
                    BitmapImage bitmap = new BitmapImage(uri);
                    button.Icon = bitmap;
                }
                catch
                {
                }
            }
            button.Command = (DataContext as StartViewModel).StartUrlCommand;
            button.CommandParameter = Url;
            linksStackPanel.Children.Add(button);
        }

      /// <summary>
      /// Adds an information item; only items that have a link get the handler that opens it.
      /// </summary>
      private StartPageItem AddInfo(StartPageItem.Category Icon, string Title, string Text, string Link)
        {
            StartPageItem panel = new StartPageItem();
            panel.Icon = Icon;
            panel.Title = Title;
            panel.Text = Text;
            panel.Link = Link;
            if (!string.IsNullOrEmpty(Link))
                panel.LinkClick += infoLinkClick;
            infoStackPanel.Children.Add(panel);
            return panel;
        }

      /// <summary>
      /// Opens the URL through a new StartUrlCommand rather than the view model's instance.
      /// </summary>
      void infoLinkClick(object sender, string url)
      {
        StartUrlCommand command = new StartUrlCommand("");
        command.Execute(url);
      }

      /// <summary>
      /// Same item, with the group title set so it shows a group header.
      /// </summary>
      private StartPageItem AddInfo(string GroupTitle, StartPageItem.Category Icon, string Title, string Text, string Link)
        {
            StartPageItem panel = AddInfo(Icon, Title, Text, Link);
            panel.GroupTitle = GroupTitle;
            return panel;
        }

        /// <summary>
        /// Calendar items have no icon and keep their StartPageCalendarEntry in Data, which
        /// GotoDate and the edit and delete handlers read back; a right-click opens the calendar
        /// context menu.
        /// </summary>
        private StartPageItem AddCalendarEntry(int Id, string Title, string Text, StartPageCalendarEntry Data)
        {
            StartPageItem panel = new StartPageItem();
            panel.Icon = StartPageItem.Category.None;
            panel.Title = Title;
            panel.Text = Text;
            panel.Data = Data;
            panel.MouseRightButtonUp += calendarRightClick;
            calendarStackPanel.Children.Add(panel);
            return panel;
        }

        /// <summary>
        /// The header date is formatted with the StartView_CalendarGroupDateFormat resource.
        /// </summary>
        private StartPageItem AddCalendarEntry(DateTime Date, int Id, string Title, string Text, StartPageCalendarEntry Data)
        {
            StartPageItem panel = AddCalendarEntry(Id, Title, Text, Data);
            panel.GroupTitle = Date.ToString(Properties.Resources.StartView_CalendarGroupDateFormat);
            return panel;
        }

        /// <summary>
        /// After a resize, the current top item becomes the restore target, so the next layout pass
        /// scrolls it back to the top.
        /// </summary>
        private void calendarScrollViewer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            calendarRestoreTopIndex = calendarTopIndex;
        }

        /// <summary>
        /// Marks as the scroll target the first item whose date is at or after the given date; the
        /// items are in date order, so that is the nearest one. The scroll itself happens in
        /// calendarStackPanel_LayoutUpdated, and when every item is earlier nothing changes.
        /// </summary>
        private void GotoDate(DateTime Date)
        {
            for (int i = 0; i < calendarStackPanel.Children.Count; i++)
            {
                StartPageItem panel = calendarStackPanel.Children[i] as StartPageItem;
                StartPageCalendarEntry entry = panel.Data as StartPageCalendarEntry;
                if (entry.Date >= Date)
                {
                    calendarRestoreTopIndex = i;
                    break;
                }
            }
        }


        /// <summary>
        /// Opens the go-to-date dialog preset to now; the view moves only when the dialog is
        /// confirmed.
        /// </summary>
        private void GoToDate_Click(object sender, RoutedEventArgs e)
        {
            DateTime date = DateTime.Now;
            if (StartPageGotoDateDlg.ShowDlg(ref date))
                GotoDate(date);
        }

        /// <summary>
        /// Order matters here: GotoDate runs after PopulateCalendar because PopulateCalendar
        /// overwrites calendarRestoreTopIndex with its own top index.
        /// </summary>
        private void AddCalendarEntry_Click(object sender, RoutedEventArgs e)
        {
            DateTime date = DateTime.Now;
            string title = "";
            string text = "";
            if (StartPageCalendarEntryDlg.ShowDlg(ref date, ref title, ref text))
            {
                StartPageCalendarEntry data = new StartPageCalendarEntry();
                data.Date = date;
                data.Title = title;
                data.Text = text;
                data.UserDefined = true;
                calendarEntries.Add(data);
                SaveCalendar();
                PopulateCalendar();
                GotoDate(date);
            }
        }

        /// <summary>
        /// Edits the right-clicked entry and marks it user-defined, so SaveCalendar stores it and
        /// hides any server copy by id. If the date is unchanged, only the item's text blocks are
        /// updated. A new date needs a full rebuild, because the item has to move into another
        /// group.
        /// </summary>
        private void EditCalendarEntry_Click(object sender, RoutedEventArgs e)
        {
            if (calendarSelectedItem != null)
            {
                StartPageCalendarEntry data = calendarSelectedItem.Data as StartPageCalendarEntry;
                DateTime date = data.Date;
                string title = data.Title;
                string text = data.Text;
                if (StartPageCalendarEntryDlg.ShowDlg(ref date, ref title, ref text))
                {
                    data.Title = title;
                    data.Text = text;
                    data.UserDefined = true;
                    if (data.Date.Equals(date))
                    {
                        SaveCalendar();
                        calendarSelectedItem.titleTextBlock.Text = title;
                        calendarSelectedItem.textTextBlock.Text = text;
                    }
                    else
                    {
                        data.Date = date;
                        SaveCalendar();
                        PopulateCalendar();
                        GotoDate(date);
                    }
                }
            }
        }
        
        /// <summary>
        /// After confirmation the entry is only flagged. SaveCalendar turns the flag into a
        /// deletion mark for entries with a positive id and leaves other deleted entries out, then
        /// the panel is rebuilt and scrolled to the present.
        /// </summary>
        private void DeleteCalendarEntryClick(object sender, RoutedEventArgs e)
        {
            if (calendarSelectedItem != null)
            {
                StartPageCalendarEntry data = calendarSelectedItem.Data as StartPageCalendarEntry;
                if (MessageBox.Show(string.Format(Properties.Resources.StartView_DeleteCalendarEntryText, data.Title), Properties.Resources.StartView_DeleteCalendarEntryCaption, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    data.Deleted = true;
                    SaveCalendar();
                    PopulateCalendar();
                    GotoDate(DateTime.Now);
                }
            }
        }

        

        private void infoLinkClick(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Stores the clicked item for the edit and delete handlers and opens the
        /// calendarContextMenu resource on it. Menu items 3 and 4 are enabled only when the sender
        /// is a calendar item, and setting Handled keeps the click from reaching parent elements.
        /// </summary>
        private void calendarRightClick(object sender, MouseButtonEventArgs e)
        {
            calendarSelectedItem = sender as StartPageItem;
            ContextMenu context = Resources["calendarContextMenu"] as ContextMenu;
            (context.Items[3] as MenuItem).IsEnabled = (calendarSelectedItem != null);
            (context.Items[4] as MenuItem).IsEnabled = (calendarSelectedItem != null);
            context.PlacementTarget = calendarSelectedItem;
            context.IsOpen = true;
            e.Handled = true;
        }

        

        /// <summary>
        /// Runs after each layout pass. If a restore index is pending and in range, it scrolls that
        /// item to the top and clears the request. Otherwise it records as the top index the first
        /// item whose top is at or below the scroll offset: with items at 0, 40 and 80 and an
        /// offset of 50, that is index 2.
        /// </summary>
        private void calendarStackPanel_LayoutUpdated(object sender, EventArgs e)
        {
            if (calendarStackPanel.Children.Count <= 0)
                return;
            if ((calendarRestoreTopIndex >= 0) && !(calendarRestoreTopIndex > calendarStackPanel.Children.Count - 1))
            {
                StartPageItem panel = calendarStackPanel.Children[calendarRestoreTopIndex] as StartPageItem;
                Point p = new Point();
                // TranslatePoint gives the item's top relative to the stack panel, which is the
                // vertical offset that brings the item to the top of the scroll viewer.
                p = panel.TranslatePoint(p, calendarStackPanel);
                double dr = p.Y;
                calendarScrollViewer.ScrollToVerticalOffset(dr);
                calendarTopIndex = calendarRestoreTopIndex;
                calendarRestoreTopIndex = -1;
            }
            else
            {
                calendarTopIndex = 0;
                while (calendarTopIndex < calendarStackPanel.Children.Count)
                {
                    StartPageItem panel = calendarStackPanel.Children[calendarTopIndex] as StartPageItem;
                    Point p = new Point();
                    p = panel.TranslatePoint(p, calendarStackPanel);
                    double dr = p.Y;
                    if (dr >= calendarScrollViewer.VerticalOffset)
                    {
                        break;
                    }
                    calendarTopIndex++;
                }
            }
        }

        /// <summary>
        /// Every builder below reads the StartViewModel from DataContext, so the panels are filled
        /// here, once the view model is set, rather than in the constructor.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            InitButtons();
            // the recent files read at start (MruList.Init) are shown at once; later changes rebuild the list
            MruList_CollectionChanged(this, null);
            PopulateLinks();
            PopulateCalendar();
            PopulateInformation();
        }
    }
}
