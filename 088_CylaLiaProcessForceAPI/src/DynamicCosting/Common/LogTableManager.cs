/*
 * Holds process-wide names of the header and child log tables used by dynamic costing, and lets
 * them be refreshed from a query keyed by a token. The static constructor sets built-in names.
 * RetrieveLogTableNames then overwrites the names the query returns, and on any failure puts every
 * name back to its built-in value. All members are static and settable, so every caller reads
 * whatever the last refresh or assignment left.
 */
using CylaLia.ProcessForce.API.Queries.CostingQueries;

namespace CylaLia.ProcessForce.API.DynamicCosting.Common
{
    internal class LogTableManager
    {
        /// <summary>
        /// Runs once before the class is first used, so the names are usable even if
        /// RetrieveLogTableNames is not called. The same values are repeated in that method's catch
        /// block and must be kept in step with this list.
        /// </summary>
        static LogTableManager()
        {
            LogHeader = "@CT_PF_AITC";
            Log1 = "@CT_PF_AITC1";
            Log2 = "@CT_PF_AITC2";
            Log3 = "@CT_PF_AITC3";
            Log4 = "@CT_PF_AITC4";
            Log5 = "@CT_PF_AITC5";
            Log6 = "@CT_PF_AITC6";
            Log7 = "@CT_PF_AITC7";

            ResourceLogHeader = "@CT_PF_ARCT";
            ResourceLog1 = "@CT_PF_ARCT1";
            ResourceLog2 = "@CT_PF_ARCT2";
        }
        public static string LogHeader { get; set; }
        public static string Log1 { get; set; }
        public static string Log2 { get; set; }
        public static string Log3 { get; set; }
        public static string Log4 { get; set; }
        public static string Log5 { get; set; }
        public static string Log6 { get; set; }
        public static string Log7 { get; set; }

        public static string ResourceLogHeader { get; set; }
        public static string ResourceLog1 { get; set; }
        public static string ResourceLog2 { get; set; }
        /// <summary>
        /// Only stores a flag: nothing in this class reads or sets it, so its meaning rests on the
        /// callers.
        /// </summary>
        public static bool IsDynamicInitialized { get; set; }

        /// <summary>
        /// Walks every row of the record set returned for the token, maps the Type column to a slot
        /// and prefixes the LogTable value with '@'. A row with an empty name or an unrecognised
        /// type leaves its slot unchanged, so defaults or earlier values survive.
        /// </summary>
        public static void RetrieveLogTableNames(string token)
        {
            try
            {
                using (var rs = new CostingBaseQueries().GetLogTableNames(token))
                {
                    // The count is read once and bounds the loop. The cursor only moves through
                    // MoveNext at the end of each pass, so each iteration reads the current row.
                    int RsAmount = rs.RecordCount;
                    if (RsAmount > 0)
                    {
                        for (int i = 0; i < RsAmount; i++)
                        {
                            string type = rs.Fields.Item("Type").Value.ToString();
                            string logTableName = rs.Fields.Item("LogTable").Value.ToString();

                            if (type == "H")
                            {
                                if (!string.IsNullOrEmpty(logTableName))
                                {
                                    LogHeader = string.Format("@{0}", logTableName);
                                }
                            }
                            else if (type == "C")
                            {
                                if (!string.IsNullOrEmpty(logTableName))
                                {
                                    // Digits are tested in order from 1 to 7 and the first match
                                    // wins. A name such as X12 contains '1' and lands in Log1, and
                                    // a name with no digit from 1 to 7 is dropped.
                                    if (logTableName.Contains("1"))
                                    {
                                        Log1 = string.Format("@{0}", logTableName);
                                    }
                                    else if (logTableName.Contains("2"))
                                    {
                                        Log2 = string.Format("@{0}", logTableName);
                                    }
                                    else if (logTableName.Contains("3"))
                                    {
                                        Log3 = string.Format("@{0}", logTableName);
                                    }
                                    else if (logTableName.Contains("4"))
                                    {
                                        Log4 = string.Format("@{0}", logTableName);
                                    }
                                    else if (logTableName.Contains("5"))
                                    {
                                        Log5 = string.Format("@{0}", logTableName);
                                    }
                                    else if (logTableName.Contains("6"))
                                    {
                                        Log6 = string.Format("@{0}", logTableName);
                                    }
                                    else if (logTableName.Contains("7"))
                                    {
                                        Log7 = string.Format("@{0}", logTableName);
                                    }
                                }
                            }
                            else if (type == "RH")
                            {
                                if (!string.IsNullOrEmpty(logTableName))
                                {
                                    ResourceLogHeader = string.Format("@{0}", logTableName);
                                }
                            }
                            else if (type == "RC")
                            {
                                if (!string.IsNullOrEmpty(logTableName))
                                {
                                    if (logTableName.Contains("1"))
                                    {
                                        ResourceLog1 = string.Format("@{0}", logTableName);
                                    }
                                    else if (logTableName.Contains("2"))
                                    {
                                        ResourceLog2 = string.Format("@{0}", logTableName);
                                    }
                                }
                            }

                            // This must run for every row, matched or not, or the loop would
                            // reread the same row.
                            rs.MoveNext();
                        }
                    }
                }
            }
            catch
            {
                // Any exception, including one partway through the rows, resets all ten names and
                // discards names already applied from earlier rows. IsDynamicInitialized is left
                // as it was.
                LogHeader = "@CT_PF_AITC";
                Log1 = "@CT_PF_AITC1";
                Log2 = "@CT_PF_AITC2";
                Log3 = "@CT_PF_AITC3";
                Log4 = "@CT_PF_AITC4";
                Log5 = "@CT_PF_AITC5";
                Log6 = "@CT_PF_AITC6";
                Log7 = "@CT_PF_AITC7";

                ResourceLogHeader = "@CT_PF_ARCT";
                ResourceLog1 = "@CT_PF_ARCT1";
                ResourceLog2 = "@CT_PF_ARCT2";
            }
        }
    }
}
