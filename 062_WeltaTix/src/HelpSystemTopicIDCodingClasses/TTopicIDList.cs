using System;
using System.Collections.Generic;
using System.IO;

namespace HelpSystemTopicIDCodingClasses
{
  /// <summary>
  /// The help file's topic list: for each topic id the context (map) number and the page in the
  /// help file. It is read from a text file in the two line forms of an HTML Help project:
  /// "#define TopicID 123" (map) and "TopicID=page.htm" (alias). A missing file gives an empty list.
  /// </summary>
  public class TTopicIDList
  {
    private readonly Dictionary<string, int> _mapNumbers = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, string> _urls = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public TTopicIDList(string fileName)
    {
      if (!File.Exists(fileName))
        return;
      foreach (string rawLine in File.ReadAllLines(fileName))
      {
        string line = rawLine.Trim();
        if (line.StartsWith("#define", StringComparison.OrdinalIgnoreCase))
        {
          string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
          int number;
          if (parts.Length >= 3 && int.TryParse(parts[2], out number))
            _mapNumbers[parts[1]] = number;
        }
        else
        {
          int pos = line.IndexOf('=');
          if (pos > 0)
            _urls[line.Substring(0, pos).Trim()] = line.Substring(pos + 1).Trim();
        }
      }
    }

    /// <summary>The topic's context number; 0 (no context) for a topic not in the list.</summary>
    public int GetMapNumber(string topicID)
    {
      int number;
      return _mapNumbers.TryGetValue(topicID, out number) ? number : 0;
    }

    /// <summary>The topic's page in the help file; an unknown topic throws.</summary>
    public string GetUrl(string topicID)
    {
      string url;
      if (!_urls.TryGetValue(topicID, out url))
        throw new KeyNotFoundException("Unknown help topic: " + topicID);
      return url;
    }
  }
}
