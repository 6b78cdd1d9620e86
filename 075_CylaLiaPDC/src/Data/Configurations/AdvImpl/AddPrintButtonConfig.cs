/*
 * Holds two settings read from a configuration XML element. It can also look up the table name
 * stored for the UdoObject code, querying once and then reusing the cached value.
 */
using System;

namespace CylaLia.PDC.Data.Configurations.AdvImpl
{
    using CylaLia.PDC.Data.Model;
    using NLog;
    using System.Data.SqlClient;
    using System.Net.Http;
    using System.Xml.Linq;

    internal class AddPrintButtonConfig : AdvConfigBase
    {
        public string TimeRegCodeGoesTo { get; set; }
        public string UdoObject { get; set; }
        private string TableName { get; set; } = null;

        /// <summary>
        /// If the TimeRegCodeGoesTo or UdoObject attribute is missing, Attribute returns null and
        /// reading .Value throws NullReferenceException.
        /// </summary>
        public AddPrintButtonConfig(XElement element) : base(element)
        {
            this.TimeRegCodeGoesTo = element.Attribute("TimeRegCodeGoesTo").Value;
            this.UdoObject = element.Attribute("UdoObject").Value;
        }

        #region Init

        private string GetTableName()
        {

            // Null or empty means the name has not been looked up yet, so a non-empty result is
            // queried only once per instance.
            if (!string.IsNullOrEmpty(TableName))
            {
                return TableName;
            }

            // Single quotes in UdoObject are doubled before the value goes into the SQL literal,
            // so A'B becomes N'A''B'. .Result blocks until the query finishes, and the TableName
            // of the first row is taken.
            TableName = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(@"SELECT 
                                                                                            ""TableName""
                                                                                      FROM
                                                                                            ""OUDO""
                                                                                      WHERE
                                                                                            ""Code"" = N'" + (this.UdoObject ?? string.Empty).Replace("'", "''") + @"'").Result.First.TableName.Value;
            return TableName;
        }

        private string getNextCode()
        {
            return string.Empty;
        }

        #endregion


        public bool Print(TimeRegistryEntry entry)
        {

            return false;
        }


        private static Logger logger = LogManager.GetCurrentClassLogger();
    }


}
