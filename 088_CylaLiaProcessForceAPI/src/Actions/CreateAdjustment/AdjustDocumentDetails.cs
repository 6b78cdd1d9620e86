/*
 * Holds adjustment document settings in static fields, so the whole process shares one set of
 * dates, memos, series choices and flags, and each assignment replaces earlier values.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
  public class AdjustDocumentDetails
    {
        /// <summary>
        /// Maps a string key to an integer series number and starts empty.
        /// </summary>
        public static Dictionary<string, int> seriesForDocuments = new Dictionary<string, int>();

        public static DateTime documentsDate;
        public static DateTime TaxDate;

        public static string DocMemo = string.Empty;
        public static string JrnlMemo = string.Empty;

        public static bool seriesForIssueForProduction = false;
        public static bool seriesForReceiptFromProduction = false;
        public static bool seriesForJournalEntries = false;
    }
}
