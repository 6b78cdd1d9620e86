/*
 * Serves the item list for an MRP scenario by appending SQL filter text to a base items query
 * taken from resources, with or without revisions. GetWhereStatements builds range and equality
 * conditions from the request. GetWhereStatementsForProperties builds Y/N conditions on numbered
 * property columns. Post joins each list into its own parenthesised group, runs the query with the
 * session token and returns the recordset XML converted to an object. String values are quoted
 * through ToSqlString, and decimals are written with the invariant culture.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.MRPPlugin.Resources;
using CylaLia.AppEngine.MRPPlugin.Tools.Query;
using static CylaLia.AppEngine.MRPPlugin.Tools.Tools;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web.Http;

namespace CylaLia.AppEngine.MRPPlugin.Controllers.Api
{
    public class MRPItemsController : AppEngineSecureController
    {

        /// <summary>
        /// Request body for Post. A blank string or a null number means that bound is not applied,
        /// so each From/To pair can give a closed range, a one-sided range or no filter.
        /// </summary>
        public class ItemsConditions
        {
            public bool IncludeRevision { get; set; }

            public string ItemCodeFrom { get; set; }
            public string ItemCodeTo { get; set; }
            public string Group { get; set; }

            #region Expanded Selection Criteria

            /// <summary>
            /// Gates every ESC field below: when false they are ignored by GetWhereStatements even
            /// if filled in.
            /// </summary>
            public bool ExpandedSelectionCriteria { get; set; }
            public string ESCLicensePlateDescriptorFrom { get; set; }
            public string ESCLicensePlateDescriptorTo { get; set; }
            public decimal? ESCMaximumOrderQuantityFrom { get; set; }
            public decimal? ESCMaximumOrderQuantityTo { get; set; }
            public int? ESCInternalLeadTimeFrom { get; set; }
            public int? ESCInternalLeadTimeTo { get; set; }
            public decimal? ESCPackSizeFrom { get; set; }
            public decimal? ESCPackSizeTo { get; set; }
            public string ESCDimensionRuleFrom { get; set; }
            public string ESCDimensionRuleTo { get; set; }
            public string ESCDimensionRule2From { get; set; }
            public string ESCDimensionRule2To { get; set; }
            public string ESCDimensionRule3From { get; set; }
            public string ESCDimensionRule3To { get; set; }
            public string ESCDimensionRule4From { get; set; }
            public string ESCDimensionRule4To { get; set; }
            public string ESCDimensionRule5From { get; set; }
            public string ESCDimensionRule5To { get; set; }
            public string ESCProjectCodeFrom { get; set; }
            public string ESCProjectCodeTo { get; set; }
            public string ESCPrefferedSupplierFrom { get; set; }
            public string ESCPrefferedSupplierTo { get; set; }

            #endregion


            #region Properties

            /// <summary>
            /// IgnoreProperties drops all property conditions. PropertiesExactlyMatch adds 'N'
            /// checks for unselected properties and forces AND. PropertiesLinkAnd alone chooses AND
            /// instead of OR.
            /// </summary>
            public bool IgnoreProperties { get; set; }
            public bool PropertiesExactlyMatch { get; set; }
            public bool PropertiesLinkAnd { get; set; }
            public List<ItmProperty> ItemProperties { get; set; }
            public class ItmProperty
            {
                /// <summary>
                /// Must parse as an integer, because it becomes the suffix of a QryGroup column
                /// name; other values are skipped.
                /// </summary>
                public string ItmsTypCod { get; set; }
                public string ItmsGrpNam { get; set; }
                public bool Selected { get; set; }
            }
            #endregion

            #region revisions
            /// <summary>
            /// Passed whole to one Condition on U_Status, and only when the list has at least one
            /// entry.
            /// </summary>
            public List<string> RevisionStatuses { get; set; }

            #endregion

        }


        [HttpPost]
        public IHttpActionResult Post([FromBody] ItemsConditions model)
        {
            try
            {
                QueryManager query = new QueryManager();

                StringBuilder sb = new StringBuilder();

                // The two resources differ only in whether revisions are included; the filters
                // appended below are the same for both.
                if (model.IncludeRevision)
                {
                    sb.Append(ResourceMenager.GetResurce("GetItemsWithRevisionsForMRPScenario"));
                }
                else
                {
                    sb.Append(ResourceMenager.GetResurce("GetItemsForMRPScenario"));
                }

                var whereSatements = GetWhereStatements(model);
                var whereSatementsProperties = GetWhereStatementsForProperties(model);

                // The appended text starts with AND, so the resource query must already end where
                // further AND conditions are valid. One AND links it to whichever group comes
                // first.
                if ((whereSatements.Count > 0) || (whereSatementsProperties.Count > 0))
                    sb.Append(" AND ");

                if (whereSatements.Count > 0)
                {
                    sb.Append("( ");
                    for (int i = 0; i < whereSatements.Count; i++)
                    {
                        sb.Append(whereSatements[i].statement);
                        if (i < whereSatements.Count - 1)
                        {
                            sb.Append(" AND ");
                        }
                    }
                    sb.Append(" )");
                    // Two general conditions A, B and two properties P1, P2 under OR produce " AND
                    // ( A AND B ) AND ( P1 OR P2 )".
                    if (whereSatementsProperties.Count > 0)
                    {
                        sb.Append(" AND ");
                    }
                }

                if (whereSatementsProperties.Count > 0)
                {
                    sb.Append("( ");
                    // Exact match must use AND, because under OR a single matching 'Y' or 'N'
                    // would accept an item that differs on the other properties.
                    var linkProperties = model.PropertiesLinkAnd || model.PropertiesExactlyMatch ? "AND" : "OR";

                    for (int i = 0; i < whereSatementsProperties.Count; i++)
                    {
                        sb.Append(whereSatementsProperties[i].statement);
                        if (i < whereSatementsProperties.Count - 1)
                        {
                            sb.Append($" {linkProperties} ");
                        }
                    }
                    sb.Append(" )");
                }



                IProcessForceCompany pfCompany = Session.GetCompany<IProcessForceCompany>();

                query.CommandText = sb.ToString();

                object itemsList = null;
                // The recordset is disposed after it has been converted to XML and then to an
                // object, so only the converted object leaves this block.
                using (var recordset = query.Execute(Session.Token))
                {

                    itemsList = CommonTools.XmlToObject(recordset.GetAsXML());


                }

                return Ok(itemsList);
            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception; the original stack trace and
                // type are not kept.
                throw new AppEngineException(ex.Message);
            }
        }


        /// <summary>
        /// Doubles each single quote and wraps the value in quotes, e.g. AB'1 becomes 'AB''1'. A
        /// null value would throw, so callers check IsNullOrWhiteSpace first.
        /// </summary>
        private static string ToSqlString(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Conditions are added in a fixed field order and each bound is inclusive (&gt;= or
        /// &lt;=). A From greater than its To gives an empty result rather than an error.
        /// </summary>
        private List<Condition> GetWhereStatements(ItemsConditions model)
        {

            List<Condition> statements = new List<Condition>();

            if (!string.IsNullOrWhiteSpace(model.ItemCodeFrom)) statements.Add(new Condition("ItemCode", ">=", ToSqlString(model.ItemCodeFrom), "M"));
            if (!string.IsNullOrWhiteSpace(model.ItemCodeTo)) statements.Add(new Condition("ItemCode", "<=", ToSqlString(model.ItemCodeTo), "M"));
            if (!string.IsNullOrWhiteSpace(model.Group)) statements.Add(new Condition("ItmsGrpCod", "=", ToSqlString(model.Group), "M"));

            // The null-conditional makes the comparison false for a null list, so no condition is
            // added.
            if (model.RevisionStatuses?.Count > 0)
                statements.Add(new Condition("U_Status", model.RevisionStatuses, "H"));



            if (model.ExpandedSelectionCriteria == true)
            {
                if (!string.IsNullOrWhiteSpace(model.ESCPrefferedSupplierFrom)) statements.Add(new Condition("CardCode", ">=", ToSqlString(model.ESCPrefferedSupplierFrom), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCPrefferedSupplierTo)) statements.Add(new Condition("CardCode", "<=", ToSqlString(model.ESCPrefferedSupplierTo), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCLicensePlateDescriptorFrom)) statements.Add(new Condition("U_LicPlate", ">=", ToSqlString(model.ESCLicensePlateDescriptorFrom), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCLicensePlateDescriptorTo)) statements.Add(new Condition("U_LicPlate", "<=", ToSqlString(model.ESCLicensePlateDescriptorTo), "M"));
                // Decimal bounds are written with the invariant culture, so the separator is
                // always a dot.
                if (model.ESCMaximumOrderQuantityFrom != null) statements.Add(new Condition("U_MaxOrdrQty", ">=", model.ESCMaximumOrderQuantityFrom.Value.ToString(CultureInfo.InvariantCulture), "M"));
                if (model.ESCMaximumOrderQuantityTo != null) statements.Add(new Condition("U_MaxOrdrQty", "<=", model.ESCMaximumOrderQuantityTo.Value.ToString(CultureInfo.InvariantCulture), "M"));
                // Integers are interpolated straight into the text; a null never gets here because
                // of the check.
                if (model.ESCInternalLeadTimeFrom != null) statements.Add(new Condition("U_ILeadTime", ">=", $"{model.ESCInternalLeadTimeFrom}", "M"));
                if (model.ESCInternalLeadTimeTo != null) statements.Add(new Condition("U_ILeadTime", "<=", $"{model.ESCInternalLeadTimeTo}", "M"));
                if (model.ESCPackSizeFrom != null) statements.Add(new Condition("U_PackSize", ">=", model.ESCPackSizeFrom.Value.ToString(CultureInfo.InvariantCulture), "M"));
                if (model.ESCPackSizeTo != null) statements.Add(new Condition("U_PackSize", "<=", model.ESCPackSizeTo.Value.ToString(CultureInfo.InvariantCulture), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCDimensionRuleFrom)) statements.Add(new Condition("U_OcrCode", ">=", ToSqlString(model.ESCDimensionRuleFrom), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCDimensionRuleTo)) statements.Add(new Condition("U_OcrCode", "<=", ToSqlString(model.ESCDimensionRuleTo), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCDimensionRule2From)) statements.Add(new Condition("U_OcrCode2", ">=", ToSqlString(model.ESCDimensionRule2From), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCDimensionRule2To)) statements.Add(new Condition("U_OcrCode2", "<=", ToSqlString(model.ESCDimensionRule2To), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCDimensionRule3From)) statements.Add(new Condition("U_OcrCode3", ">=", ToSqlString(model.ESCDimensionRule3From), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCDimensionRule3To)) statements.Add(new Condition("U_OcrCode3", "<=", ToSqlString(model.ESCDimensionRule3To), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCDimensionRule4From)) statements.Add(new Condition("U_OcrCode4", ">=", ToSqlString(model.ESCDimensionRule4From), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCDimensionRule4To)) statements.Add(new Condition("U_OcrCode4", "<=", ToSqlString(model.ESCDimensionRule4To), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCDimensionRule5From)) statements.Add(new Condition("U_OcrCode5", ">=", ToSqlString(model.ESCDimensionRule5From), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCDimensionRule5To)) statements.Add(new Condition("U_OcrCode5", "<=", ToSqlString(model.ESCDimensionRule5To), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCProjectCodeFrom)) statements.Add(new Condition("U_ProjectCode", ">=", ToSqlString(model.ESCProjectCodeFrom), "M"));
                if (!string.IsNullOrWhiteSpace(model.ESCProjectCodeTo)) statements.Add(new Condition("U_ProjectCode", "<=", ToSqlString(model.ESCProjectCodeTo), "M"));
            }



            return statements;

        }
        /// <summary>
        /// Yields one condition per usable property; Post decides whether they are joined with AND
        /// or OR.
        /// </summary>
        private List<Condition> GetWhereStatementsForProperties(ItemsConditions model)
        {

            List<Condition> statements = new List<Condition>();

            #region properties

            if (!model.IgnoreProperties && model.ItemProperties != null)
            {

                // A null ItemProperties adds no condition.
                foreach (var itemProperty in model.ItemProperties)
                {
                    // Codes that are not integers are skipped silently instead of failing the
                    // request.
                    if (!int.TryParse(itemProperty.ItmsTypCod, out int propertyNumber))
                        continue;

                    // An ItmsTypCod of "3" targets the column QryGroup3.
                    string field = "QryGroup" + propertyNumber;

                    // Unselected properties only matter under exact match, where they must be 'N';
                    // otherwise they impose nothing.
                    if (!itemProperty.Selected)
                    {
                        if (model.PropertiesExactlyMatch)
                            statements.Add(new Condition(field, "=", "'N'", "M"));
                        else
                            continue;
                    }
                    else
                    {
                        statements.Add(new Condition(field, "=", "'Y'", "M"));
                    }
                }


            }

            #endregion


            return statements;

        }
    }
}
