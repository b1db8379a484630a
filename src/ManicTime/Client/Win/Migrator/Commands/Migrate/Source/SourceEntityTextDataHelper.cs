/*
 * Flattens an XML text blob into name/value pairs and rewrites ACTIVITY_ID values through a map
 * from old to new activity ids. The method is an iterator, so nothing runs until the result is
 * enumerated. The map must still hold its entries at that point, and XML parse errors only surface
 * then. Mapped activity ids come out as boxed ints, and every other value comes out as a string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source
{
    public static class SourceEntityTextDataHelper
    {
        public static IEnumerable<KeyValuePair<string, object>> GetMappedValuesFromTextData(string textData,
                                                                                            Dictionary<int, int>
                                                                                                relatedActivityIdMap)
        {
            if (!string.IsNullOrEmpty(textData))
            {
                // Only the first character of Environment.NewLine is compared, but its full length
                // is cut. On Windows, "\r\n<a>1</a>" becomes "<a>1</a>".
                if (textData[0] == Environment.NewLine[0])
                {
                    textData = textData.Substring(Environment.NewLine.Length);
                }

                // A blob that held nothing but the newline is now empty and yields no pairs.
                var textDataElement = !string.IsNullOrEmpty(textData) ? XElement.Parse(textData) : null;
                if (textDataElement != null)
                {
                    // Descendants walks every nesting level. Children of a skipped eimages element
                    // are still visited, and a parent's Value joins all of its nested text.
                    foreach (var child in textDataElement.Descendants())
                    {
                        if (child.IsEmpty || child.Name == "eimages")
                        {
                            continue;
                        }
                        if (child.Name == "ACTIVITY_ID")
                        {
                            int activityOld;
                            // Values that are not ints or have no entry in the map are dropped.
                            // With a map of {5 → 12}, "5" yields ("ACTIVITY_ID", 12) and "7"
                            // yields nothing.
                            if (!int.TryParse(child.Value, out activityOld) ||
                                !relatedActivityIdMap.ContainsKey(activityOld))
                            {
                                continue;
                            }

                            yield return new KeyValuePair<string, object>(child.Name.ToString(),
                                relatedActivityIdMap[activityOld]);
                            continue;
                        }

                        yield return new KeyValuePair<string, object>(child.Name.ToString(), child.Value);
                    }
                }
            }
        }
    }
}
