/*
 * Selects the label templates that apply to a print request. A GetTemplates overload stores the
 * request in a field and loads the template rules for the request's company database, keeping
 * those whose transaction type and requester match. It orders them by rule index and passes them
 * to FilterTemplates, which tests each rule against the request field by field and turns each
 * surviving rule into a TemplatesViewTR. The item-group test runs a scalar SQL query whose dialect
 * and mapper follow the profile's DbType, HANA or otherwise. The second overload can first narrow
 * the rules to one template definition chosen by name.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.API.Services.DbServices; 
using CylaLia.LabelPrinting.API.Utilities;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Mappers.Raw;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.API.Checkers._2._0_Checkers
{
    public class Template2Checker : ITemplateChecker
    { 
        /// <summary>
        /// Set by each GetTemplates call and read by FilterTemplates, ValidateCreateTemplateView
        /// and CreateTemplateView. A later call overwrites the request that those methods see.
        /// </summary>
        private RequestBM request;

        public Template2Checker()
        { 

        }

        /// <summary>
        /// Returns a format string in which {0} is the item code. In the HANA form, {1} is the
        /// schema that qualifies both OITM and OITB. The other form names the tables bare and
        /// relies on the USE prefix that ExecuteParameterQuery adds. The left outer join keeps an
        /// item whose group code has no OITB row, giving a null group name.
        /// </summary>
        private string GetQueryItemGroupNameByItemCode()
        {
            string query;
            if (SingletonBaseClass<CurrentProfile>.Instance.DbType == "HANA")
            {
                query = "SELECT o2.\"ItmsGrpNam\" from \"{1}\".\"OITM\" o1 LEFT OUTER JOIN \"{1}\".\"OITB\" o2 on (o1.\"ItmsGrpCod\" = o2.\"ItmsGrpCod\") where o1.\"ItemCode\" = '{0}'";
            }
            else
                query = "SELECT o2.ItmsGrpNam from OITM o1 LEFT OUTER JOIN OITB o2 on(o1.ItmsGrpCod = o2.ItmsGrpCod) where o1.ItemCode = '{0}'";
            return query;
        }

        private string GetItemGroupNameByItemCode(IDbService dbService, string itemCode, string query, string dbname)
        {
            // Quotes are doubled before formatting, so item code A'1 becomes A''1 inside the
            // string literal. A database name containing a double quote stays a single quoted
            // identifier in the HANA query.
            string dbQuery = string.Format(GetQueryItemGroupNameByItemCode(), itemCode?.Replace("'", "''"), dbname?.Replace("\"", "\"\""));
            var retVal = ExecuteParameterQuery(dbService, dbQuery, dbname);
            // A null scalar, such as for an unknown item code, becomes an empty string, which
            // fails against any non-empty rule group.
            if (retVal != null)
                return retVal.ToString();
            else
                return "";
        }

        /// <summary>
        /// Loads the rules whose U_TransactionType and U_Requester equal the request's, in
        /// ascending U_RuleIndex order. That order decides which rule wins when a matching rule
        /// carries U_IgnoreAllOthers.
        /// </summary>
        public IList<TemplatesViewTR> GetTemplates<T>(IDbService dbService, RequestBM requestBM) where T : BaseTR
        {
            // Must be stored before FilterTemplates runs, because every filter and the view
            // builder read the request from this field.
            this.request = requestBM; 
            IList<TemplateRulesBM> templateRules = new List<TemplateRulesBM>();
            templateRules = dbService
                .GetObjectModels<TemplateRulesBM, TemplateRulesTR>(
                new DbParameters(request.TDT.CompanyDatabase, 
                new BaseParameters() { Name = nameof(TemplateRulesTR.U_TransactionType), ParameterType = typeof(string), Value = request.TDT.TransactionType }, 
                new BaseParameters() { Name = nameof(TemplateRulesTR.U_Requester), 
                    ParameterType = typeof(string), Value = request.TDT.Requester })
                {
                    DatabaseName = request.TDT.CompanyDatabase
                }).OrderBy(k => k.TDT.U_RuleIndex).ToList();
            return FilterTemplates(ref templateRules, dbService); 
        }

        /// <summary>
        /// Runs each rule through a chain of checks. The first check that fails logs the rule value
        /// and request value at Trace level and moves on to the next rule. A rule that passes every
        /// check builds a view, so the result keeps rule order and may hold several templates.
        /// </summary>
        private List<TemplatesViewTR> FilterTemplates(ref IList<TemplateRulesBM> templateRules, IDbService dbService)
        {
            var returnList = new List<TemplatesViewTR>();

            foreach (TemplateRulesBM tbm in templateRules)
            {

                // A rule value of -666 skips this check; any other EmpID must equal the request's
                // exactly. The UserSign check below follows the same rule.
                if (tbm.TDT.U_EmpID != -666 && tbm.TDT.U_EmpID != request.TDT.EmpID)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace( String.Format("Rule not match U_EmpID=[{0}]<>[{1}]", tbm.TDT.U_EmpID, request.TDT.EmpID));
                    continue;
                }

                if (tbm.TDT.U_UserSign != -666 && tbm.TDT.U_UserSign != request.TDT.UserSign)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(String.Format("Rule not match U_UserSign=[{0}]<>[{1}]", tbm.TDT.U_UserSign, request.TDT.UserSign));
                    continue;
                }

                // "All" skips the item test. Otherwise Utils.LikeExpressionToRegexPattern turns
                // the rule's code into a regular expression, and the rule passes when that
                // expression finds at least one match in the request's item code.
                if (tbm.TDT.U_ItemCode != "All")
                {

                    if (Utils.LikeExpressionToRegexPattern(tbm.TDT.U_ItemCode).Matches(request.TDT.ItemCode).Count <= 0)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(String.Format("Rule not match U_ItemCode=[{0}]<>[{1}]", tbm.TDT.U_ItemCode, request.TDT.ItemCode));
                        continue;
                    }
                }
                // Card code and document type accept only "All" or an exact, case-sensitive match.
                // Null or empty rule values get no special treatment here.
                if (tbm.TDT.U_CardCode != "All" && tbm.TDT.U_CardCode != request.TDT.CardCode)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(String.Format("Rule not match U_CardCode=[{0}]<>[{1}]", tbm.TDT.U_CardCode, request.TDT.CardCode));
                    continue;
                }
                if (tbm.TDT.U_DocumentType != "All" && tbm.TDT.U_DocumentType != request.TDT.DocumentType)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(String.Format("Rule not match U_DocumentType=[{0}]<>[{1}]", tbm.TDT.U_DocumentType, request.TDT.DocumentType));
                    continue;

                }
                // Only rules naming a specific group trigger a database lookup, which runs against
                // the rule's own DatabaseName. On a mismatch the lookup is run again to log the
                // actual group name.
                if (tbm.TDT.U_ItemGroup != "All" && tbm.TDT.U_ItemGroup != GetItemGroupNameByItemCode(dbService, request.TDT.ItemCode, GetQueryItemGroupNameByItemCode(), tbm.TDT.DatabaseName))
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(String.Format("Rule not match U_ItemGroup=[{0}]<>[{1}]", tbm.TDT.U_ItemGroup, 
                        GetItemGroupNameByItemCode(dbService,request.TDT.ItemCode, GetQueryItemGroupNameByItemCode(), tbm.TDT.DatabaseName)));
                    continue;

                }
                // Branch and warehouse treat null, empty and "All" alike as match-anything. Any
                // other value must equal the request's exactly.
                if (tbm.TDT.U_Branch!=null && (tbm.TDT.U_Branch != "All" && tbm.TDT.U_Branch != "" && tbm.TDT.U_Branch != request.TDT.Branch))
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(String.Format("Rule not match U_Branch=[{0}]<>[{1}]", tbm.TDT.U_Branch, request.TDT.Branch));
                    continue;

                }
                if (tbm.TDT.U_WhsCode != null && (tbm.TDT.U_WhsCode != "All" && tbm.TDT.U_WhsCode != "" && tbm.TDT.U_WhsCode != request.TDT.WhsCode))
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(String.Format("Rule not match U_WhsCode=[{0}]<>[{1}]", tbm.TDT.U_WhsCode, request.TDT.WhsCode));
                    continue;

                } 
                // UoM is the one field compared ignoring case, using the invariant culture, so
                // rule "kg" matches request "KG". Null, empty and "All" match anything.
                if (!string.IsNullOrEmpty(tbm.TDT.U_UoM) && (tbm.TDT.U_UoM != "All" && tbm.TDT.U_UoM != "" && !tbm.TDT.U_UoM.Equals(request.TDT.UoM, StringComparison.InvariantCultureIgnoreCase)))
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(String.Format("Rule not match U_UoM=[{0}]<>[{1}]", tbm.TDT.U_UoM, request.TDT.UoM));
                    continue;

                }
                // Header has no wildcard: the rule's value must equal the request's by Equals.
                if (!tbm.TDT.U_Header.Equals(request.TDT.Header))
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(String.Format("Rule not match Header=[{0}]<>[{1}]", tbm.TDT.U_Header, request.TDT.Header));
                    continue;

                }
                // A null view skips the rule without reaching the U_IgnoreAllOthers test below, so
                // such a rule cannot stop the scan.
                var templateView = CreateTemplateView(tbm);
                if (templateView == null)
                    continue;
                returnList.Add(templateView);
                // A flag of T or Y ends the loop after this view is added, so rules with a higher
                // U_RuleIndex are never considered. For example, if rules at index 1 and 2 both
                // match and rule 1 is flagged, only rule 1's template is returned.
                if (tbm.TDT.U_IgnoreAllOthers.Equals("T") || tbm.TDT.U_IgnoreAllOthers.Equals("Y"))
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(String.Format("Ignore others"));
                    break;
                }
            }
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(String.Format("Found {0} templates for the request {1}",returnList.Count, request.TDT.RequestId));
            return returnList;

        }

        /// <summary>
        /// Checks, in this order, that the request, its TDT and each request and rule field copied
        /// by CreateTemplateView are non-null. The first null found is logged at Info level and
        /// returns false. Any exception, such as one from a null tbm.TDT, is swallowed and also
        /// yields false.
        /// </summary>
        private bool ValidateCreateTemplateView(TemplateRulesBM tbm) {
            try
            {
                if (request == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView request=null"));
                    return false;
                }

                if (request.TDT == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView request.TDT=null"));
                    return false;
                }
                if (request.TDT.CardCode == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView request.TDT.CardCode=null"));
                    return false;
                }
                if (tbm == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView  tbm=null"));
                    return false;
                }
                if (tbm.TDT.U_CardGroup == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView  tbm.TDT.U_CardGroup=null"));
                    return false;
                }
                if (request.TDT.DistNumber == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView  request.TDT.DistNumber=null"));
                    return false;
                }
                if (request.TDT.ItemCode == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView  tbm.TDT.U_EmpID=null"));
                    return false;
                }
                if (tbm.TDT.U_ItemGroup == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView  tbm.TDT.U_ItemGroup=null"));
                    return false;
                }
                if (tbm.TDT.U_Requester == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView  tbm.TDT.U_Requester=null"));
                    return false;
                }
                if (tbm.TDT.U_TransactionType == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView  tbm.TDT.U_TransactionType=null"));
                    return false;
                }
                if (request.TDT.DocumentType == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView  request.TDT.DocumentType=null"));
                    return false;
                }
                if (tbm.TDT.U_TemplateCode == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView  tbm.TDT.U_TemplateCode=null"));
                    return false;
                }
                // Each link on the path to the template name is tested, so a missing definition
                // fails here instead of throwing.
                if (tbm.TemplateDefinition == null || tbm.TemplateDefinition.TDT == null || tbm.TemplateDefinition.TDT.U_Name == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView  tbm.TemplateDefinition.TDT.U_Name=null"));
                    return false;
                }
                if (request.TDT.CompanyDatabase == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView  request.TDT.CompanyDatabase=null"));
                    return false;
                }
                if (request.TDT.Printer == null)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView  request.TDT.Printer=null"));
                    return false; 
                }

                return true;
            }
            catch (Exception) { }
            return false;
            }

        private TemplatesViewTR CreateTemplateView(TemplateRulesBM tbm)
        {
            // A failed check is only logged; the view is still built, unless the rule's template
            // definition is missing: the view is filled in from it, so null is returned instead.
            if (!ValidateCreateTemplateView(tbm)) {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(String.Format("ValidateCreateTemplateView not validated"));
                if (tbm.TemplateDefinition?.TDT == null)
                    return null;

            }
            // Copies request data (card, item, document keys, printer, weight, quantity, location)
            // and rule data (card group, item group, employee, template code and name) into one
            // row. The rule's DocEntry becomes RuleEntry.
            return new TemplatesViewTR()
            {
                CardCode = this.request.TDT.CardCode,
                CardGroup = tbm.TDT.U_CardGroup,
                DistNumber = this.request.TDT.DistNumber,
                EmpID = tbm.TDT.U_EmpID,
                UserSign = tbm.TDT.U_UserSign,
                ItemCode = this.request.TDT.ItemCode,
                ItemGroup = tbm.TDT.U_ItemGroup,
                Requester = tbm.TDT.U_Requester,
                TransactionType = tbm.TDT.U_TransactionType,
                DocumentKey = this.request.TDT.DocumentKey,
                DocumentSubKey = this.request.TDT.DocumentSubKey,
                DocumentType = request.TDT.DocumentType,
                TemplateCode = tbm.TDT.U_TemplateCode,
                TemplateName = tbm.TemplateDefinition.TDT.U_Name,
                CompanyDatabase = this.request.TDT.CompanyDatabase,
                Printer = this.request.TDT.Printer,
                Weight = this.request.TDT.Weight,
                Quantity = this.request.TDT.Quantity,
                Status = this.request.TDT.Status,
                Header = this.request.TDT.Header,
                UoM = this.request.TDT.UoM,
                RequestId = this.request.TDT.RequestId,
                Branch = this.request.TDT.Branch,
                WhsCode = this.request.TDT.WhsCode,
                RuleEntry = tbm.TDT.DocEntry
            };
        }

        /// <summary>
        /// Runs a query that returns one value. For HANA, the text goes unchanged to an ODBC mapper
        /// because the schema is already in the SQL. Otherwise a USE statement first switches to
        /// the target database, and a SQL mapper runs both statements.
        /// </summary>
        private object ExecuteParameterQuery(IDbService dbService, string query, string dbname)
        {
            RawDataMapper mapper;
            string dbQuery = string.Empty;
            if (SingletonBaseClass<CurrentProfile>.Instance.DbType == "HANA")
            {
                dbQuery = query;
                mapper = new RawOdbcDataMapper(dbService.Connection);
            }
            else
            {
                // Closing brackets are doubled to stay inside the bracketed name, so database Db]X
                // becomes USE [Db]]X].
                dbQuery = string.Format("USE [{0}]; {1}", dbname?.Replace("]", "]]"), query);
                mapper = new RawSqlDataMapper(dbService.Connection);
            }


            // Both mappers use dbService's connection and also receive dbname alongside the query.
            return mapper.ExecuteScalar(dbname, dbQuery);

        }

        /// <summary>
        /// Loads rules the same way as the other overload, then can narrow them to one template
        /// definition before filtering.
        /// </summary>
        public IList<TemplatesViewTR> GetTemplates<T>(IDbService dbService, RequestBM requestBM, string selectedTemplate) where T : BaseTR
        {
            this.request = requestBM;
            IList<TemplateRulesBM> templateRules = new List<TemplateRulesBM>();
            templateRules = dbService
                .GetObjectModels<TemplateRulesBM, TemplateRulesTR>(
                new DbParameters(request.TDT.CompanyDatabase, 
                new BaseParameters() { Name = nameof(TemplateRulesTR.U_TransactionType), ParameterType = typeof(string), Value = request.TDT.TransactionType }, 
                new BaseParameters() { Name = nameof(TemplateRulesTR.U_Requester), 
                    ParameterType = typeof(string), Value = request.TDT.Requester })
                {
                    DatabaseName = request.TDT.CompanyDatabase
                }).OrderBy(k => k.TDT.U_RuleIndex).ToList(); ;

            // A null or empty selection leaves every loaded rule in place.
            if (!string.IsNullOrEmpty(selectedTemplate))
            {
                // Looks up template definitions by U_Name in the company database and takes the
                // first hit.
                TemplatesDefinitionTR template = dbService.GetObjects<TemplatesDefinitionTR>(new DbParameters(request.TDT.CompanyDatabase,
                new BaseParameters() { Name = nameof(TemplatesDefinitionTR.U_Name), ParameterType = typeof(string), Value = selectedTemplate })).FirstOrDefault();
                // Rules store the template's DocEntry as text, so DocEntry 12 keeps only rules
                // whose U_TemplateCode is "12". If no definition has the name, no narrowing
                // happens.
                if (template != null)
                    templateRules = templateRules.Where(k => k.TDT.U_TemplateCode.Equals(template.DocEntry.ToString())).ToList();

            }
                // The narrowed list still passes through the full filter chain. A selected
                // template whose rules do not match the request therefore yields an empty list.
                return FilterTemplates(ref templateRules, dbService);

        }
    }
}
