/*
 * Opens help topics in a help file, mapping topic IDs to URLs and map numbers through a topic-ID
 * list read from a separate file.
 */
using System.Windows.Forms;
using HelpSystemTopicIDCodingClasses;
using WK.Analytics;

namespace WeltaTix.Classes
{
  class HelpSystemMsHtmlHelp : HelpSystemUnit.IHelpSystem
  {
    private string _helpFileName;
    private string _arrFileName;
    private TTopicIDList topicIDList;

    public HelpSystemMsHtmlHelp(string helpFileName, string arrFileName)
    {
      _helpFileName = helpFileName;
      _arrFileName = arrFileName;
    }

    /// <summary>
    /// The list is created on first use and then reused by every later lookup.
    /// </summary>
    private TTopicIDList getTopicIdList()
    {
      if (topicIDList == null)
      {
        topicIDList = new TTopicIDList(_arrFileName);
      }
      return topicIDList;

    }

    public int GetMapNumber(string aTopicID)
    {
      return getTopicIdList().GetMapNumber(aTopicID);
    }

    public void ShowHelp(string aTopicID)
    {
      // The empty catch swallows any failure in the lookup, in the analytics call or in showing
      // help, so the user sees nothing when a step fails.
      try
      {
        string url = getTopicIdList().GetUrl(aTopicID);
        AnalyticsService.SendSingleEvent("PageHelpCommand", aTopicID, null, null, null, null, 0);
        Help.ShowHelp(null, _helpFileName, url);
      }
      catch { }
    }
  }
}
