/*
 * Records and queries outbound serialization picking. It removes an SSCC together with all its
 * descendant storage units from a sub-container list, and it counts or lists the serial numbers
 * already stored in table @CT_SR_OSDS for one document line. It also reads a configuration flag
 * that decides whether an SSCC code may be changed. The two picking queries share the same filter:
 * direction "Out", plus the parent's DocEntry, ItemCode and RevisionCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.BaseLayer;
using CylaLia.Connection;


using System.Data.SqlClient;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using CylaLia.Core2.DI.Database;
using CylaLia.WMS.API;
using System.Text.RegularExpressions;
using CylaLia.Base.Serialization.Extensions;
using CylaLia.Base.Session;
using CylaLia.LabelPrinting.WebApiClient;
using CylaLia.WebAPI.Model.Enums;
using NLog.Fluent;
using NLog.LayoutRenderers;
using WMSAPINLog = NLog;
using CylaLia.Core;
using CylaLia.Core.Exceptions;
using MessageBox = System.Windows.Forms.MessageBox;
using Exception = System.Exception;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using CylaLia.Base.Enums;
using Translator = CylaLia.Tools.Translations.Translator;


namespace CylaLia.Base.Serialization
{
    public partial class SerializationDocument
    {
        /// <summary>
        /// Removes the unit depth-first, so descendants go before the unit itself. For example,
        /// removing A, whose child is B, whose child is C, removes C, then B, then A. Every element
        /// whose SSCC matches case-insensitively is removed, duplicates included.
        /// </summary>
        private void SSCCRemoveSUChild(SubBusinessItemContainers subContainers, string removeSSCC)
        {
            // Every direct child is followed, together with its own descendants. Every element
            // must carry "ParentSSCC" in Properties, or the lookup fails before any match.
            var subBusinessItemContainersToRemove =
                subContainers.Where(prp => prp.Properties["ParentSSCC"].Equals(removeSSCC, StringComparison.InvariantCultureIgnoreCase)).ToList();
            // The list was copied with ToList because the recursive calls run RemoveAll on the
            // same collection. Enumerating the lazy query while it changes would throw.
            foreach (var subBusinessItemContainerToRemove in subBusinessItemContainersToRemove)
            {
                SSCCRemoveSUChild(subContainers, subBusinessItemContainerToRemove["SSCC"]);
            }

            subContainers.RemoveAll(prp => prp.Properties["SSCC"].Equals(removeSSCC, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Returns the row count as a double, converted from the int scalar. The count is of stored
        /// serial rows, not of a summed quantity.
        /// </summary>
        public double GetAlreadyPickQtyLine(WMSConnection conn, BusinessItem parent)
        {
            var tempQuery = @"
SELECT
    COUNT(T0.""Code"")
FROM 
    ""@CT_SR_OSDS"" T0
WHERE
    T0.""U_Direction"" = {0}
    AND T0.""U_BaseEntry"" = {1}
    AND ""U_ItemCode"" = {2}
    AND ""U_Revision"" = {3}
";
            // Each placeholder is filled with the text that ParamBuilder.ParseParameter produces,
            // so the final SQL is a single composed string.
            var query = string.Format(tempQuery,
                ParamBuilder.ParseParameter("Out"),
                ParamBuilder.ParseParameter(parent["DocEntry"]),
                ParamBuilder.ParseParameter(parent["ItemCode"]),
                ParamBuilder.ParseParameter(parent["RevisionCode"])
            );
            return conn.ExecuteScalar<int>(query);
        }

        private List<string> GetAlreadyPickLines(WMSConnection conn, BusinessItem parent)
        {
            var result = new List<string>();
            var tempQuery = @"
SELECT
    T0.""U_SN""
FROM 
    ""@CT_SR_OSDS"" T0
WHERE
    T0.""U_Direction"" = {0}
    AND T0.""U_BaseEntry"" = {1}
    AND ""U_ItemCode"" = {2}
    AND ""U_Revision"" = {3}
";
            var query = string.Format(tempQuery,
                ParamBuilder.ParseParameter("Out"),
                ParamBuilder.ParseParameter(parent["DocEntry"]),
                ParamBuilder.ParseParameter(parent["ItemCode"]),
                ParamBuilder.ParseParameter(parent["RevisionCode"])
            );

            // Serial numbers are read in row order until the recordset reports EoF.
            var qm = new QueryManager();
            qm.CommandText = query;
            try
            {
                using (var rs = qm.Execute(conn.Token))
                {
                    while (!rs.EoF)
                    {
                        result.Add(rs.Fields.Item(0).Value);
                        rs.MoveNext();
                    }
                }
            }
            catch (Exception)
            {
                // A failure is logged with the query text and is not rethrown. The caller receives
                // whatever serials were collected before the failure, possibly none.
                NLog.LogManager.GetCurrentClassLogger().Error("Error while getting list with query - " + query);
            }

            return result;
        }

        private bool PosibilityChangeSSCCCode(WMSConnection conn)
        {
            var value =
                conn.ExecuteScalar<string>(
                    "SELECT \"U_Value\" FROM \"@CT_WMS_OCCT\" WHERE \"U_Key\" = N'SerializationPossibilityChangeSSCCCode'");
            // A missing row, null or empty value yields false. Only "True", compared
            // case-insensitively, enables the change.
            return !string.IsNullOrEmpty(value) && value.Equals("True", StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
