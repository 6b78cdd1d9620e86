/*
 * Fills user-defined fields on a business item with values returned by configured SQL queries.
 * Execute exits unless the transaction type is set and the "UDFEnableUDFManager" flag is on. It
 * then reads a semicolon-separated list of field keys for the transaction type and can narrow that
 * list by the show-in-main setting. It picks which property collection receives the values and
 * hands off to FillUpUDF. FillUpUDF runs one query per key and writes the first column of a
 * single-row result into that field.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Connection;
using CylaLia.Tools.CustomConfig;
using CylaLia.Tools.SQL;
using CylaLia.Tools.Translations;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using System;
using System.Linq;
using System.Net.Http;

namespace CylaLia.Base.UDF
{
    public class UDFAutoSelectManager
    {
        private static UDFAutoSelectManager _manager { get; set; }

        /// <summary>
        /// The instance is created on the first read of this property and the same one is returned
        /// afterwards.
        /// </summary>
        public static UDFAutoSelectManager Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new UDFAutoSelectManager();
                }
                return _manager;
            }
        }

        /// <summary>
        /// All skips filtering; ShowInUdf keeps only keys absent from the show-in-main list;
        /// ShowInMain keeps only keys present in it.
        /// </summary>
        public enum ConfigShowType
        {
            All = -1,
            ShowInUdf = 0,
            ShowInMain = 1
        }

        public void Execute(HttpRequestMessage request, WMSConnection connection, BusinessItem value, UDFConfigReader.ConfigTransactionType configTransactionType, SubBusinessItemContainer line = null, BusinessProperties userFields = null, ConfigShowType configShowType = ConfigShowType.All)
        {
            if (UDFConfigReader.ConfigTransactionType.Empty == configTransactionType || !CustomConfigurationManager.GetReader(connection).ReadBoolValue("UDFEnableUDFManager"))
            {
                return;
            }

            var conf = UDFConfigReader.Manager.GetConfigTransactionTypeAutoSelect(configTransactionType);
            // Empty entries are dropped, so a value of "A;;B;" yields the keys A and B.
            var udfAutoSelects = CustomConfigurationManager.GetReader(connection).ReadValue(conf).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            if (configShowType != ConfigShowType.All)
            {
                var confShowInMain = UDFConfigReader.Manager.GetUDFTransactionConfigTypeShowInMain(configTransactionType.ToString());
                var selectedColumnsShowInMain = CustomConfigurationManager.GetReader(connection).ReadValue(confShowInMain).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                var udfAutoSelectList = udfAutoSelects.ToList();
                // Example: auto-select "U1;U2;U3" with show-in-main "U2" leaves U1 and U3 for
                // ShowInUdf and only U2 for ShowInMain.
                udfAutoSelectList.RemoveAll(k => configShowType == ConfigShowType.ShowInUdf ? selectedColumnsShowInMain.Contains(k) : !selectedColumnsShowInMain.Contains(k));
                udfAutoSelects = udfAutoSelectList.ToArray();
            }

            // Precedence is the explicit userFields, then the line's user fields, then the item's
            // user fields. For UDFSUInfoHeader the last step gives null, so FillUpUDF writes into
            // value.Header instead.
            var udfList = userFields ?? line?.UserFields ?? (configTransactionType == UDFConfigReader.ConfigTransactionType.UDFSUInfoHeader ? null : value.UserFields);
            FillUpUDF(request, connection, udfAutoSelects, configTransactionType, value, udfList, line);
        }

        void FillUpUDF(HttpRequestMessage request, WMSConnection connection, string[] udfAutoSelect, UDFConfigReader.ConfigTransactionType configTransactionType, BusinessItem value, BusinessProperties udfs = null, SubBusinessItemContainer line = null)
        {
            var config = CustomConfigurationManager.GetReader(connection);
            var document = udfs ?? value.Header;
            foreach (var key in udfAutoSelect)
            {
                var sqlConfigKey = UDFConfigReader.Manager.GetConfigUDFTypeSQL(configTransactionType.ToString(), key);

                var sql = config.ReadValue(sqlConfigKey);

                // The configured query is resolved against the item, line, target fields and
                // request; a key with no usable query yields an empty string and is skipped.
                sql = SQLTools.Manager.GetSQLQuery(connection, sql, value, null, line, udfs, request);

                if (!String.IsNullOrEmpty(sql))
                {
                    var ct = 0;
                    var results = connection.ExecuteList(sql, out ct);
                    // Only exactly one returned row is applied; zero or several rows leave the
                    // field unchanged.
                    if (ct == 1)
                    {
                        document[key] = results.First().Header.First().Value;
                    }
                }
            }
        }
    }
}
