/*
 * Reports whether any non-null element's Value, turned into text with ToString, contains the
 * phrase, ignoring case by ordinal comparison.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Scheduling.Gantt
{
    public static class AdditionalTaskDataSearch
    {
        public static bool ContainsPhrase(List<AdditionalTaskDataElem> values, string phrase)
        {
            // A null list, or a null or empty phrase, gives false, so an empty phrase never counts
            // as a match.
            if (values == null || string.IsNullOrEmpty(phrase)) return false;

            for (int i = 0; i < values.Count; i++)
            {
                var item = values[i];
                if (item != null && item.Value != null && item.Value.ToString().IndexOf(phrase, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;
            }

            return false;
        }
    }
}
