/*
 * Runs a configured SQL check at a given checkpoint of a transaction and throws when the query's
 * single result differs from a configured expected value. ExecuteValidation first asks
 * EnabledValidation whether the check applies. It then adds user fields from the parent's active
 * license plate to udf, builds the query through GetQuery and compares the result. One lazily
 * created instance is reached through Manager. GetCheckPointPickedType maps a picked item type
 * code to a checkpoint type.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Base.CustomQuery;
using CylaLia.Base.Extensions;
using CylaLia.Connection;
using CylaLia.Tools.CheckPointValidation.Configuration;
using CylaLia.Tools.Documents;
using CylaLia.Tools.SQL;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;

namespace CylaLia.Base.CheckPointValidation
{
    public class CheckPointValidationManager
    {
        private static CheckPointValidationManager _manager { get; set; }

        public static CheckPointValidationManager Manager
        {
            get
            {
                if (_manager == null)
                    _manager = new CheckPointValidationManager();
                return _manager;
            }
        }

        public void ExecuteValidation(WMSConnection conn,
            HttpRequestMessage request,
            TransactionWMS transaction,
            CheckPointTypeEnum checkPointType,
            BusinessItem parent,
            BusinessItem value = null,
            SubBusinessItemContainer lineProperties = null,
            BusinessProperties udf = null)
        {
            // When validation is off, the method returns without running anything or throwing.
            if (EnabledValidation(conn, transaction, checkPointType))
            {
                string vc = CheckPointValidationConfigReader.Manager.ReadValueCompare(conn, transaction, checkPointType);
                // The merged udf is passed on to query building, so the current plate's user
                // fields are available to the configured SQL.
                udf = AddUDFFromCurrentSU(parent, udf);
                var query = GetQuery(conn, request, transaction, checkPointType, parent, value, lineProperties, udf, true);
                var result = conn.ExecuteScalar<dynamic>(query);
                if (result == null)
                    throw new Exception("Error execute Query Validation. Check log.");
                // The comparison ignores case, so an expected "OK" accepts "ok". Any other value
                // is thrown as the exception message: a result of "Bin locked" becomes the error
                // text.
                if (!(result.ToString().Equals(vc, StringComparison.InvariantCultureIgnoreCase)))
                {
                    throw new Exception(result.ToString());
                }
            }
        }

        private static BusinessProperties AddUDFFromCurrentSU(BusinessItem parent, BusinessProperties udf)
        {
            // Both header fields must exist and both must be true. If either field is missing,
            // area use counts as off.
            var isUseArea = parent.Header.Exists(k => k.Name.EqualsICIC("EnableArea")) && parent.Header.Exists(k => k.Name.EqualsICIC("UseArea")) ? (bool)parent["EnableArea"] && (bool)parent["UseArea"] : false;
            string usedSUCode = isUseArea ? (string)parent["EnableAreaCode"] : string.Empty; ;
            // udf is created only when an area code is present, even if no plate matches it.
            // Otherwise it is returned as passed, possibly null.
            if (!string.IsNullOrEmpty(usedSUCode))
            {
                // The plate is chosen by matching its SUCode to the area code, ignoring case. Only
                // the first match is used.
                var currentSU = parent.LicensePlates.FirstOrDefault(k => k.GetValue<string>("SUCode").EqualsICIC(usedSUCode));
                if (udf == null)
                    udf = new BusinessProperties();

                if (currentSU != null)
                    udf.AddRange(currentSU.UserFields);
            }

            return udf;
        }

        public CylaLia.Tools.CheckPointValidation.Configuration.CheckPointTypeEnum GetCheckPointPickedType(string typeItem)
        {
            // Matching ignores case, so "bn" gives OnBinPicked. Every other code, including an
            // empty one, falls back to OnProductPicked.
            switch (typeItem.ToUpper(CultureInfo.InvariantCulture))
            {
                case "B":
                case "BN":
                    return CheckPointTypeEnum.OnBinPicked;
                case "S":
                case "SN":
                    return CheckPointTypeEnum.OnSUPicked;

                default:
                    return CheckPointTypeEnum.OnProductPicked;
            }
        }

        private bool EnabledValidation(WMSConnection conn, TransactionWMS transaction, CheckPointTypeEnum checkPointType)
        {
            // All three must hold: the global switch, the per-transaction checkpoint status and a
            // non-empty SQL text. They are checked in that order and stop at the first false.
            if (CustomConfigurationManager.GetReader(conn).ReadBoolValue("ManagerCheckPointValidationEnabled") && CheckPointValidationConfigReader.Manager.ReadStatusUseValidation(conn, transaction, checkPointType) && !string.IsNullOrEmpty(CheckPointValidationConfigReader.Manager.ReadValueSQL(conn, transaction, checkPointType)))
            {
                return true;
            }

            return false;
        }

        private string GetQuery(WMSConnection conn,
            HttpRequestMessage request,
            TransactionWMS transaction,
            CheckPointTypeEnum checkPointType,
            BusinessItem parent,
            BusinessItem value = null,
            SubBusinessItemContainer lineProperties = null, BusinessProperties udf = null, bool ignoreFilter = false)
        {
            var query = CheckPointValidationConfigReader.Manager.ReadValueSQL(conn, transaction, checkPointType);
            // The configured SQL text is handed to SQLTools together with the items, lines, udf
            // and request. The string it returns is what gets executed.
            query = SQLTools.Manager.GetSQLQuery(conn, query, parent, value, lineProperties, udf, request);
            return query;
        }
    }
}
