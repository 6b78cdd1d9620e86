/*
 * Builds and runs the query for the MRP order recommendations of one scenario and returns them
 * with scenario and settings data attached. GetRecommendations first loads the scenario, then
 * turns the filter model into three condition lists (general, item property, business-partner
 * property), wraps each non-empty list in parentheses and chains the groups with AND before a
 * fixed ORDER BY. The rows are serialized into items, and items without a custom price or discount
 * get values from IGetPriceService. Default document series come from GetDefaultSeries, which
 * caches them in the series dictionary for the life of the service instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.AppEngine.MRPPlugin.Queries.Query;
using CylaLia.AppEngine.MRPPlugin.Models;
using CylaLia.AppEngine.MRPPlugin.Serializers;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using StructureMap;
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.AppEngine.MRPPlugin.Tools.Query;
using CylaLia.Core2.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Configuration;
using CylaLia.AppEngine.MRPPlugin.Models.RecommendationsConditions;

namespace CylaLia.AppEngine.MRPPlugin.Services
{
    public class RecommendationsService : BaseSecureService, IRecommendationsService
    {
        /// <summary>
        /// Returns a new serializer on each access; nothing is kept between uses.
        /// </summary>
        private MRPOrderRecommendationItemSerializer RecSerializer
        {
            get
            {
                return new MRPOrderRecommendationItemSerializer();
            }
        }

        /// <summary>
        /// Default series keyed by document type code, filled lazily by GetDefaultSeries; it lives
        /// as long as this service instance, so a code repeated within or across calls reaches the
        /// helper once.
        /// </summary>
        private Dictionary<string, int> series = new Dictionary<string, int>();

        public RecommendationsService(Session session, IContainer container) : base(session, container)
        {
        }

        /// <summary>
        /// Returns the scenario header, consolidation settings, default series for five document
        /// type codes and the priced rows matching the conditions; throws if ScenarioCode is blank
        /// or the scenario is not found.
        /// </summary>
        public MRPOrderRecommendation GetRecommendations(RecommendationsConditions recommendationsConditions)
        {
            // Runs before any query building, so a blank or unknown code fails early; passing it
            // also guarantees the ScenarioCode condition below exists, so the WHERE clause is
            // never empty.
            IScenario scenario = GetScenario(Session.Token, recommendationsConditions.ScenarioCode);

            QueryManager qm = new QueryManager();

            StringBuilder queryString = new StringBuilder(Query.BaseQueries.GetRecommendationsCommand());
            queryString.Append(" WHERE ");

            // The three lists are built independently and any may be empty; the joining code
            // inserts AND only between groups that exist. Example: general conditions a and b plus
            // one item property p give WHERE ( a AND b ) AND ( p ).
            var whereStatements = GetWhereStatements(recommendationsConditions);
            var propertyStatements = GetWhereStatementsForProperties(recommendationsConditions);
            var bpPropertyStatements = GetWhereStatementsForBPProperties(recommendationsConditions);

            if (whereStatements.Count > 0)
            {
                StringBuilder subQuery = new StringBuilder();
                for (int i = 0; i < whereStatements.Count; i++)
                {
                    subQuery.Append(whereStatements[i].statement);
                    if (i < whereStatements.Count - 1)
                    {
                        subQuery.Append(" AND ");
                    }
                }
                queryString.Append($"( {subQuery.ToString()} )");
                // The joining AND is added only when a later group follows, so the clause never
                // ends with a dangling AND.
                if (propertyStatements.Count > 0 || bpPropertyStatements.Count > 0)
                {
                    queryString.Append(" AND ");
                }
            }

            if (propertyStatements.Count > 0)
            {
                // Inside the group the property conditions may be ORed, but the group itself is
                // ANDed with the others.
                var propertiesQuery = getQueryForProperties(propertyStatements, recommendationsConditions);
                queryString.Append($"( {propertiesQuery} )");

                if (bpPropertyStatements.Count > 0)
                {
                    queryString.Append(" AND ");
                }
            }

            if (bpPropertyStatements.Count > 0)
            {
                var propertiesQuery = getQueryForProperties(bpPropertyStatements, recommendationsConditions);
                queryString.Append($" ( {propertiesQuery} ) ");
            }

            // Sorting by item, revision, warehouse and due date and time keeps rows of the same
            // item and warehouse adjacent.
            queryString.Append(@"ORDER BY RCM.""U_ItemCode"", RCM.""U_Revision"", RCM.""U_WhsCode"", RCM.""U_DueDate"", RCM.""U_DueTime""");

            var Company = Session.GetCompany<IProcessForceCompany>();

            qm.CommandText = queryString.ToString();

            MRPOrderRecommendation recommendationsCRecord = new MRPOrderRecommendation();
            recommendationsCRecord.ScenarioCode = scenario.Code;
            recommendationsCRecord.ScenarioName = scenario.Name;
            recommendationsCRecord.StartDate = scenario.U_StartDate;
            recommendationsCRecord.EndDate = scenario.U_EndDate;
            recommendationsCRecord.RcmCalDate = scenario.U_RcmCalDate;
            recommendationsCRecord.RcmCalTime = scenario.U_RcmCalTime;
            // Consolidation flags come from GeneralSettings, not from the request conditions.
            recommendationsCRecord.ConsPurDoc = GeneralSettings.MrpConsolidatePurchaseReqQuotOrdr;
            recommendationsCRecord.ConsManOrd = GeneralSettings.MrpConsolidateManufacturingOrders;
            recommendationsCRecord.ConsInvReq = GeneralSettings.MrpConsolidateInventoryTransferRequest;
            // Each code is resolved once per instance; the same cache later serves the per-row
            // defaults.
            recommendationsCRecord.PurOrdSrs = GetDefaultSeries("22");
            recommendationsCRecord.PurQuoSrs = GetDefaultSeries("540000006");
            recommendationsCRecord.PurReqSrs = GetDefaultSeries("1470000113");
            recommendationsCRecord.InvReqSrs = GetDefaultSeries("1250000001");
            recommendationsCRecord.ManOrdSrs = GetDefaultSeries("CT_PF_ManufacOrd");

            // The recordset is disposed only after serialization and the pricing loop have both
            // finished.
            using (CTRecordset rc = qm.Execute(Session.Token))
            {
                recommendationsCRecord.Recommendations = RecSerializer.GetRecommendationsItemsFromCTRecordset(rc);
                // Only items where price or discount is not custom are visited; items with both
                // set keep their values and also skip the series defaulting below. The lookup uses
                // the recommendation date and no blanket agreement.
                recommendationsCRecord.Recommendations.Where(ri => ri.U_CustomDiscountSet == false || ri.U_CustomPriceSet == false).ToList().ForEach(
                    recItm =>
                    {
                        var price = GetService<IGetPriceService>().GetPrice(recItm.U_CardCode, recItm.U_ItemCode, recItm.Quantity, recItm.U_RecomendationDate, null, null, recItm.UoMEntry);
                        // Price with currency and the discount are replaced separately, so a
                        // custom value on one does not block pricing of the other.
                        if (recItm.U_CustomPriceSet == false)
                        {
                            recItm.Price = price.Price;
                            recItm.Currency = price.CurrencyCode;
                        }

                        if (recItm.U_CustomDiscountSet == false)
                        {
                            recItm.Discount = price.Discount;
                        }

                        // A series of 0 is replaced with the default for the row's document type
                        // code.
                        if (recItm.U_DocSeries == 0)
                        {
                            recItm.U_DocSeries = GetDefaultSeries(recItm.U_DocumentType);
                        }
                    });
            }

            return recommendationsCRecord;
        }

        /// <summary>
        /// Loads the scenario by key through a ProcessForce object; a blank code throws a plain
        /// Exception and a non-zero GetByKey result throws NotFoundException.
        /// </summary>
        protected IScenario GetScenario(string Token, string Code)
        {
            if (string.IsNullOrWhiteSpace(Code))
            {
                throw new Exception("Scenario code is required");
            }
            var Company = Session.GetCompany<IProcessForceCompany>();

            IScenario scenario = Company.CreatePFObject(ObjectTypes.Scenario);

            int r = scenario.GetByKey(Code.ToString());
            if (r != 0)
            {
                throw new NotFoundException("Sceanrio", Code.ToString());
            }

            return scenario;
        }

        /// <summary>
        /// Joins with AND when PropertiesLinkAnd or PropertiesExactlyMatch is set, otherwise OR;
        /// the same flags serve item and business-partner properties. Example: statements x, y, z
        /// with neither flag give x OR y OR z; an empty list gives an empty string, which callers
        /// avoid by checking Count first.
        /// </summary>
        private string getQueryForProperties(List<Condition> propertiesConditions, RecommendationsConditions model)
        {
            StringBuilder queryString = new StringBuilder();
            var linkString = model.PropertiesLinkAnd || model.PropertiesExactlyMatch ? "AND" : "OR";
            for (int i = 0; i < propertiesConditions.Count; i++)
            {
                queryString.Append(propertiesConditions[i].statement);
                if (i < propertiesConditions.Count - 1)
                {
                    queryString.Append($" {linkString} ");
                }
            }

            return queryString.ToString();
        }

        /// <summary>
        /// Wraps the value in single quotes and doubles embedded quotes, e.g. AB'C becomes 'AB''C';
        /// null yields ''.
        /// </summary>
        private static string ToSqlLiteral(string value)
        {
            return $"'{(value ?? string.Empty).Replace("'", "''")}'";
        }

        /// <summary>
        /// Adds one condition per filter that is set; empty or null lists, blank strings and null
        /// dates add nothing. Ranges are inclusive, dates become yyyy-MM-dd literals, and the
        /// caller ANDs all of these together.
        /// </summary>
        private List<Condition> GetWhereStatements(RecommendationsConditions model)
        {
            var where = new List<Condition>();

            if (model.RecommendationStatuses?.Count > 0)
            {
                where.Add(new Condition("U_Opened", model.RecommendationStatuses, "RCM"));
            }

            if (!string.IsNullOrWhiteSpace(model.ScenarioCode))
            {
                where.Add(new Condition("U_ScenarioCode", "=", ToSqlLiteral(model.ScenarioCode), "RCM"));
            }

            if (model.DocumentType?.Count > 0)
            {
                where.Add(new Condition("U_DocumentType", model.DocumentType, "RCM"));
            }

            if (model.Projects?.Count > 0)
            {
                where.Add(new Condition("U_Project", model.Projects, "RCM"));
            }

            if (model.Classifications?.Count > 0)
            {
                where.Add(new Condition("U_Classification", model.Classifications, "RCM"));
            }

            if (model.OcrCode?.Count > 0)
            {
                where.Add(new Condition("U_OcrCode", model.OcrCode, "RCM"));
            }
            if (model.OcrCode2?.Count > 0)
            {
                where.Add(new Condition("U_OcrCode2", model.OcrCode2, "RCM"));
            }
            if (model.OcrCode3?.Count > 0)
            {
                where.Add(new Condition("U_OcrCode3", model.OcrCode3, "RCM"));
            }
            if (model.OcrCode4?.Count > 0)
            {
                where.Add(new Condition("U_OcrCode4", model.OcrCode4, "RCM"));
            }
            if (model.OcrCode5?.Count > 0)
            {
                where.Add(new Condition("U_OcrCode5", model.OcrCode5, "RCM"));
            }

            if (!string.IsNullOrWhiteSpace(model.ItemCodeFrom))
            {
                where.Add(new Condition("U_ItemCode", ">=", ToSqlLiteral(model.ItemCodeFrom), "RCM"));
            }

            if (!string.IsNullOrWhiteSpace(model.ItemCodeTo))
            {
                where.Add(new Condition("U_ItemCode", "<=", ToSqlLiteral(model.ItemCodeTo), "RCM"));
            }

            if (!string.IsNullOrWhiteSpace(model.RunId))
            {
                where.Add(new Condition("U_RunId", "=", ToSqlLiteral(model.RunId), "RCM"));
            }

            if (model.DueDateFrom != null)
            {
                where.Add(new Condition("U_DueDate", ">=", $"'{model.DueDateFrom.Value.ToString("yyyy-MM-dd")}'", "RCM"));
            }

            if (model.DueDateTo != null)
            {
                where.Add(new Condition("U_DueDate", "<=", $"'{model.DueDateTo.Value.ToString("yyyy-MM-dd")}'", "RCM"));
            }

            if (model.ReleaseFrom != null)
            {
                where.Add(new Condition("U_RecomendationDate", ">=", $"'{model.ReleaseFrom.Value.ToString("yyyy-MM-dd")}'", "RCM"));
            }

            if (model.ReleaseTo != null)
            {
                where.Add(new Condition("U_RecomendationDate", "<=", $"'{model.ReleaseTo.Value.ToString("yyyy-MM-dd")}'", "RCM"));
            }

            // The three flags work in opposite senses: SelectedItemsOnly adds its filter when
            // true, while FutureRecommendations and FromPlannedStock add theirs when false,
            // keeping only rows marked 'N'.
            if (model.SelectedItemsOnly)
            {
                where.Add(new Condition("U_IsExtraRecommendationBOM", "=", $"'N'", "RCM"));
            }

            if (!model.FutureRecommendations)
            {
                where.Add(new Condition("U_IsExtraRecommendation", "=", $"'N'", "RCM"));
            }

            if (!model.FromPlannedStock)
            {
                where.Add(new Condition("U_IsFromPlannedStock", "=", $"'N'", "RCM"));
            }

            // Card code ranges and groups apply only while the vendor filter is on; the group
            // condition uses alias C instead of RCM.
            if (model.VendorFilterEnabled)
            {
                if (!string.IsNullOrWhiteSpace(model.CardCodeFrom))
                {
                    where.Add(new Condition("U_CardCode", ">=", ToSqlLiteral(model.CardCodeFrom), "RCM"));
                }

                if (!string.IsNullOrWhiteSpace(model.CardCodeTo))
                {
                    where.Add(new Condition("U_CardCode", "<=", ToSqlLiteral(model.CardCodeTo), "RCM"));
                }

                if (model.BPGroup?.Count > 0)
                {
                    where.Add(new Condition("GroupCode", model.BPGroup, "C"));
                }
            }

            return where;
        }

        /// <summary>
        /// Returns the cached series for the code, or asks DocumentsHelper once and stores whatever
        /// comes back; the out value is discarded.
        /// </summary>
        int GetDefaultSeries(string docType)
        {
            if (series.ContainsKey(docType))
            {
                return series[docType];
            }
            else
            {
                var val = Core2.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(Session.Company, docType, out int _);
                series.Add(docType, val);
                return val;
            }
        }

        private List<Condition> GetWhereStatementsForProperties(RecommendationsConditions model)
        {
            var where = new List<Condition>();

            // A null ItemProperties adds no condition.
            if (!model.IgnoreProperties && model.ItemProperties != null)
            {
                // Each property maps to column QryGroup plus its code. Selected ones require 'Y';
                // unselected ones add 'N' only under PropertiesExactlyMatch. Example: property 1
                // selected and 2 not gives QryGroup1 'Y' alone, or with exact match QryGroup1 'Y'
                // and QryGroup2 'N'.
                foreach (var property in model.ItemProperties)
                {
                    var fieldName = $"QryGroup{property.ItmsTypCod}";
                    if (!property.Selected)
                    {
                        if (model.PropertiesExactlyMatch)
                        {
                            where.Add(new Condition(fieldName, "=", $"'N'", "M"));
                        }
                    }
                    else
                    {
                        where.Add(new Condition(fieldName, "=", $"'Y'", "M"));
                    }
                }
            }

            return where;
        }

        private List<Condition> GetWhereStatementsForBPProperties(RecommendationsConditions model)
        {
            var where = new List<Condition>();

            // These count only when the vendor filter is on and not ignored; they follow the item
            // Y/N rules, including the shared PropertiesExactlyMatch flag, and use alias C.
            if (!model.BPIgnoreProperties && model.VendorFilterEnabled && model.BPProperties != null)
            {
                foreach (var property in model.BPProperties)
                {
                    var fieldName = $"QryGroup{property.GroupCode}";
                    if (property.Selected == false)
                    {
                        if (model.PropertiesExactlyMatch)
                        {
                            where.Add(new Condition(fieldName, "=", $"'N'", "C"));
                        }
                    }
                    else
                    {
                        where.Add(new Condition(fieldName, "=", $"'Y'", "C"));
                    }
                }
            }

            return where;
        }
    }
}
