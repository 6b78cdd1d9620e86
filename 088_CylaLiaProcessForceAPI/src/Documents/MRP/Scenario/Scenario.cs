/*
 * Represents one MRP planning scenario: a header record in table CT_PF_OSCE with seven child
 * collections, and every field value is held in the FieldDictionary inherited from UDOBean. Before
 * an add or an update it checks dates and vendor lead-time rules, assigns a priority to each
 * vendor lead-time row, removes internal lead-time rows not marked Yes, and fills in a processing
 * method if none is set. An update also refuses changes while the scenario is running, unless the
 * status itself is being changed, and records which user saved it. Deletion is allowed only while
 * no recommendation rows in @CT_PF_OMRC that reference the scenario have U_Opened other than 'D'.
 * After a successful delete, ResultBuilder removes the scenario's recommendations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Tools.MRP;
using CylaLia.ProcessForce.API.Queries.MRP;
using BoFieldsType = SAPbouiCOM.BoFieldsType;
using CylaLia.ProcessForce.API.Core.Annotations;

namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
    /// <summary>
    /// PostSharp logging aspect; the AttributeTargetTypes pattern applies it to the types in this
    /// namespace.
    /// </summary>
    [Log(AttributeExclude = false, AttributeTargetTypes = "CylaLia.ProcessForce.API.Documents.MRP.Scenario.*")]
    [Log]
    internal class Scenario : UDOBean, IScenario
    {
        /// <summary>
        /// Registers the seven child beans under their table names. The navigation properties at
        /// the end of the class look children up by these same keys, so a key changed here but not
        /// there throws KeyNotFoundException on access.
        /// </summary>
        public Scenario()
            : base()
        {
            Childs = new Dictionary<string, ChildBeans>();
            // Each child table name maps to itself, so the keys here match the keys used in
            // Childs.
            ChildDictionary = new Dictionary<string, string>()
                {
                    {
                        "CT_PF_SCE1",
                        "CT_PF_SCE1"
                    },
                    {
                        "CT_PF_SCE2",
                        "CT_PF_SCE2"
                    },
                    {
                        "CT_PF_SCE3",
                        "CT_PF_SCE3"
                    },
                    {
                        "CT_PF_SCE4",
                        "CT_PF_SCE4"
                    },
                    {
                        "CT_PF_SCE31",
                        "CT_PF_SCE31"
                    },
                    {
                        "CT_PF_SCE32",
                        "CT_PF_SCE32"
                    },
                    { "CT_PF_SCE5",
                     "CT_PF_SCE5"}
                };
            // UDOCode is also passed as udotype in the UDOException thrown by BeforeUpdate.
            UDOCode = "CT_PF_MRPScenario";
            TableName = "CT_PF_OSCE";
            List_DynamicFields = new Dictionary<string, string>();
            // Every child receives true and this instance as its parent.
            ScenarioWhsInfo childware = new ScenarioWhsInfo(true, this);
            ScenarioRestriction childres = new ScenarioRestriction(true, this);
            ScanarioItems childsc = new ScanarioItems(true, this);
            ScenarioForecast childfor = new ScenarioForecast(true, this);
            ScenarioItemsVendorLeadTimes childVen = new ScenarioItemsVendorLeadTimes(true, this);
            ScenarioItemsInternalVendorLeadTimes childIVen = new ScenarioItemsInternalVendorLeadTimes(true, this);
            ScenarioExtractedDocuments childExtracted = new ScenarioExtractedDocuments(true, this);
            NewMechanism = true;
            // Dictionary.Add throws ArgumentException on a repeated key, so each child table can
            // be registered only once.
            Childs.Add("CT_PF_SCE1", childware);
            Childs.Add("CT_PF_SCE2", childres);
            Childs.Add("CT_PF_SCE3", childsc);
            Childs.Add("CT_PF_SCE4", childfor);
            Childs.Add("CT_PF_SCE31", childVen);
            Childs.Add("CT_PF_SCE32", childIVen);
            Childs.Add("CT_PF_SCE5", childExtracted);
        }

        /// <summary>
        /// Runs before an existing scenario is saved. It throws to abort the save, and returns
        /// whatever the base class returns.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            // The running guard applies only when U_Status is unchanged in this save. If a
            // scenario loaded as Running has only its Name edited, the save throws. A save that
            // moves the status away from Running, or sets it to Running, skips the check.
            if (!this.FieldDictionary["U_Status"].IsValueChanged)
            {
                if (this.U_Status == MRPStatus.Running)
                {
                    throw new UDOException(udotype: UDOCode, message: Translation.GetTranslatedMessage("MRP Scenario is currently Runnig, can't save changes."));
                }
            }
            // Stamps the signature of the user on this token's company connection. DS_UpdatedBy
            // later turns it into a user name. BeforeAdd does not set it.
            this.U_UserSign2 = ConnectionHolder.GetCompany(Token).UserSignature;
            // Validation comes first so that an invalid scenario throws before any rows are
            // rewritten or deleted. Priorities are then set on all vendor lead-time rows, internal
            // lead-time rows marked No are removed, and the processing method is defaulted, all
            // before the base save runs.
            Validate();
            SetPriorities();
            ClearUnusedInternalVendorLeadTimes();
            SetMRPProcessingMethodIfNeeded();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Runs before a new scenario is inserted. It follows the same steps as BeforeUpdate,
        /// without the running-status guard and the user stamp.
        /// </summary>
        protected override bool BeforeAdd()
        {
            Validate();
            SetPriorities();
            ClearUnusedInternalVendorLeadTimes();
            SetMRPProcessingMethodIfNeeded();
            return base.BeforeAdd();
        }
        private void SetMRPProcessingMethodIfNeeded()
        {
            if (string.IsNullOrEmpty(this.U_MRPProcessingMethod))
            {
                var defaultValue = QueryManager.ExecuteSimpleQuery<string>(Token, @"@CT_PF_CONFIG", "U_MRPProcessingMethod");
                if (string.IsNullOrEmpty(defaultValue))
                {
                    this.U_MRPProcessingMethod = "Async";
                }
                else
                {
                    this.U_MRPProcessingMethod = defaultValue;
                }
            }
        }
        /// <summary>
        /// Runs after a delete attempt. Nothing happens unless success is true.
        /// </summary>
        [Log(AttributeExclude = false, AttributeTargetTypes = "CylaLia.ProcessForce.API.Production.*")]
        [Log]
        public override void AfterDelete(bool success)
        {
            if (success)
            {
                QueryManager manager = new QueryManager();
                List<string> _codes = new List<string>();
                // The scenario Code is passed as a parameter rather than concatenated into the SQL
                // text.
                manager.CommandText = @"SELECT * FROM ""@CT_PF_OMRC"" WHERE ""U_ScenarioCode"" = @ScenarioCode";
                manager.AddParameter("ScenarioCode", Code);
                using (var recordSet = manager.Execute(this.Token))
                {
                    // Walks the record set exactly RecordCount times and advances with MoveNext
                    // after each read, collecting the Code column of every recommendation row for
                    // this scenario.
                    for (int i = 0; i < recordSet.RecordCount; i++)
                    {
                        _codes.Add(recordSet.Fields.Item("Code").Value);
                        recordSet.MoveNext();
                    }
                }
                // Wraps each collected code in single quotes, so a code ABC becomes 'ABC'.
                List<string> quotedCodes = new List<string>();
                foreach (string code in _codes)
                {
                    quotedCodes.Add($"'{code}'");
                }
                // Asks ResultBuilder to delete the MRP recommendations tied to this scenario's
                // Code, passing "Empty" as the third argument.
                CylaLia.ProcessForce.API.Tools.MRP.Engine.ResultBuilder.DeleteMRPRecommendationsFromQuery(Token, Code, "Empty");
            }
        }
        /// <summary>
        /// Returns true only when no recommendation row for this scenario has U_Opened other than
        /// 'D'. Otherwise it stores the translated CT_PF_CannotDeleteScenario message in _Error and
        /// returns false.
        /// </summary>
        [Log(AttributeExclude = false, AttributeTargetTypes = "CylaLia.ProcessForce.API.Production.*")]
        [Log]
        public override bool CanDelete()
        {
            bool flag = false;
            // Under SQL comparison rules, rows whose U_Opened is NULL do not satisfy != 'D', so
            // they do not block deletion either.
            QueryManager manager = new QueryManager
            {
                CommandText = @"SELECT * FROM ""@CT_PF_OMRC"" WHERE ""U_ScenarioCode"" = @ScenarioCode AND ""U_Opened"" != 'D'"
            };
            manager.AddParameter("ScenarioCode", Code);
            using (var recordSet = manager.Execute(this.Token))
            {
                // A single matching row is enough to refuse the delete. For example, one row with
                // U_Opened 'O' blocks it, while rows that all have 'D' do not.
                if (recordSet.RecordCount <= 0)
                    flag = true;
            }
            if (flag)
                return true;

            _Error = Translation.GetTranslatedMessage("CT_PF_CannotDeleteScenario");
            return false;
        }

        /// <summary>
        /// Called from both BeforeAdd and BeforeUpdate. Each check throws on the first failure, so
        /// at most one problem is reported per save.
        /// </summary>
        protected void Validate()
        {
            ValidateDates();
            ValidateLeadTimesRules();
            // Only rows that IsRowFilled reports as filled get the per-row check. The duplicate
            // check before it covers every row.
            foreach (ScenarioItemsVendorLeadTimes vendorLeadTime in this.ItemsVendorLeadTimes.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                try
                {
                    vendorLeadTime.Validate();
                }
                catch (UDOException e)
                {
                    // A row's UDOException is rethrown as a plain Exception whose text joins the
                    // translated prefix and the row's message. Callers that catch only
                    // UDOException will not catch it.
                    throw new Exception($"{Translation.GetTranslatedMessage("CT_PF_ScenarioItemsIncorrectVendorLeadTimeRule")} - {e.Message}");
                }
            }
        }

        /// <summary>
        /// Throws when two or more vendor lead-time rows share the same item code, revision,
        /// vendor, address and transport code. All rows are grouped, filled or not.
        /// </summary>
        private void ValidateLeadTimesRules()
        {
            // The five-field tuple compares by value. Two rows that differ only in transport code
            // fall into separate groups and pass. Two rows equal in all five fields form a group
            // of 2 and throw.
            if (this.ItemsVendorLeadTimes.GroupBy(vlt => (vlt.U_ItemCode, vlt.U_Revision, vlt.U_CardCode, vlt.U_Address, vlt.U_TrnspCode)).Where(g => g.Count() > 1).Count() > 0)
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_ScenarioDuplicatedVendoLeadTimeRules"));
            }
        }
        /// <summary>
        /// The start date must not be after the company date, and the end date must not be before
        /// it.
        /// </summary>
        private void ValidateDates()
        {
            // The start date is cut to midnight before the comparison, so a start later on the
            // same day still counts as that day. A start date on the next day throws.
            if (new DateTime(U_StartDate.Year, U_StartDate.Month, U_StartDate.Day) > ConnectionHolder.GetCompanyDate(Token))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_StartDateCannotBeLaterThanToday"));
            }
            // The end date is compared with its time part included. An end date equal to the
            // company date passes, because only a strictly earlier value throws.
            if (this.U_EndDate < ConnectionHolder.GetCompanyDate(Token))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_EndDateMustBeLaterThanToday"));
            }
        }
        /// <summary>
        /// Overwrites U_Priority on every vendor lead-time row, filled or not, with a value derived
        /// only from the transport code, address and vendor code. Item code and revision play no
        /// part, and any priority already on the row is replaced.
        /// </summary>
        private void SetPriorities()
        {
            foreach (var vendorLeadTime in this.ItemsVendorLeadTimes)
            {
                vendorLeadTime.U_Priority = MrpTools.GetPriorityForVendorLeadTime(vendorLeadTime.U_TrnspCode, vendorLeadTime.U_Address, vendorLeadTime.U_CardCode);
            }
        }
        /// <summary>
        /// Removes every internal lead-time row whose U_CustILeadTime is No.
        /// </summary>
        private void ClearUnusedInternalVendorLeadTimes()
        {
            // Each row's position is captured, the positions are sorted in descending order, and
            // ToList materialises them before any row is deleted. With No at positions 1 and 3,
            // row 3 is deleted first and then row 1. Deleting 1 first would shift the original row
            // 3 down to position 2.
            foreach (int pos in ItemsVendorInternalLeadTimes
                .Select((ilt, pos) => new { InternalLeadTime = ilt, Position = pos })
                .Where(t => t.InternalLeadTime.U_CustILeadTime == YesNoType.No)
                .Select(t => t.Position)
                .OrderByDescending(t => t)
                .ToList())
            {
                ItemsVendorInternalLeadTimes.DelRowAtPos(pos);
            }
        }
        /// <summary>
        /// Returns true when any extracted-document row has exactly this docType, using ordinal
        /// string equality, and has the Yes flag that matches the requested field. With no matching
        /// row, an empty child collection or a field value not listed in the switch, it returns
        /// false.
        /// </summary>
        public bool IsExtractedDocument(string docType, ExtractedFieldType field)
        {
            bool result = false;

            switch (field)
            {
                case ExtractedFieldType.Project:
                    if (this.ScenarioExtractedDocuments.Any(p => p.U_DocType == docType && p.U_ExtractProject == YesNoType.Yes))
                    {
                        result = true;
                    };
                    break;
                case ExtractedFieldType.Classification:
                    if (this.ScenarioExtractedDocuments.Any(p => p.U_DocType == docType && p.U_ExtractClassification == YesNoType.Yes))
                    {
                        result = true;
                    };
                    break;
                // Ocr1 is read from U_ExtractOcrCode, which has no number suffix. Ocr2 to Ocr5 use
                // the suffixed columns.
                case ExtractedFieldType.Ocr1:
                    if (this.ScenarioExtractedDocuments.Any(p => p.U_DocType == docType && p.U_ExtractOcrCode == YesNoType.Yes))
                    {
                        result = true;
                    };
                    break;
                case ExtractedFieldType.Ocr2:
                    if (this.ScenarioExtractedDocuments.Any(p => p.U_DocType == docType && p.U_ExtractOcrCode2 == YesNoType.Yes))
                    {
                        result = true;
                    };
                    break;
                case ExtractedFieldType.Ocr3:
                    if (this.ScenarioExtractedDocuments.Any(p => p.U_DocType == docType && p.U_ExtractOcrCode3 == YesNoType.Yes))
                    {
                        result = true;
                    };
                    break;
                case ExtractedFieldType.Ocr4:
                    if (this.ScenarioExtractedDocuments.Any(p => p.U_DocType == docType && p.U_ExtractOcrCode4 == YesNoType.Yes))
                    {
                        result = true;
                    };
                    break;
                case ExtractedFieldType.Ocr5:
                    if (this.ScenarioExtractedDocuments.Any(p => p.U_DocType == docType && p.U_ExtractOcrCode5 == YesNoType.Yes))
                    {
                        result = true;
                    };
                    break;
            }
            return result;
        }

        /// <summary>
        /// Every property below stores its value in the FieldDictionary entry of the same name. The
        /// third PropertyAttributes argument runs upward from 0 in declaration order. Code is also
        /// the ScenarioCode parameter in CanDelete and AfterDelete.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "Code", 0, 20)]
        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        /// <summary>
        /// Like every accessor here, a name missing from FieldDictionary makes the lookup throw.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "Name", 1, 100)]
        public string Name
        {
            get
            {
                return FieldDictionary["Name"].Value;
            }
            set
            {
                FieldDictionary["Name"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_Date), "UpdateDate", 2, 0)]
        public DateTime UpdateDate
        {
            get
            {
                return FieldDictionary["UpdateDate"].Value;
            }
            set
            {
                FieldDictionary["UpdateDate"].Value = value;
            }
        }

        /// <summary>
        /// ValidateDates ignores the time part of this value.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_Date), "U_StartDate", 3, 0)]
        public DateTime U_StartDate
        {
            get
            {
                return FieldDictionary["U_StartDate"].Value;
            }
            set
            {
                FieldDictionary["U_StartDate"].Value = value;
            }
        }

        /// <summary>
        /// ValidateDates compares this value with its time part included.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_Date), "U_EndDate", 4, 0)]
        public DateTime U_EndDate
        {
            get
            {
                return FieldDictionary["U_EndDate"].Value;
            }
            set
            {
                FieldDictionary["U_EndDate"].Value = value;
            }
        }

        /// <summary>
        /// Typed as the MRPPeriod enum although it is declared alphanumeric; the conversion comes
        /// from the stored field value.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_Period", 5, 0)]
        public MRPPeriod U_Period
        {
            get
            {
                return FieldDictionary["U_Period"].Value;
            }
            set
            {
                FieldDictionary["U_Period"].Value = value;
            }
        }

        /// <summary>
        /// YesNoType flags such as this one are declared alphanumeric with 1 as the fourth
        /// argument.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ConsHolidaysProd", 6, 1)]
        public YesNoType U_ConsHolidaysProd
        {
            get
            {
                return FieldDictionary["U_ConsHolidaysProd"].Value;
            }
            set
            {
                FieldDictionary["U_ConsHolidaysProd"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_IncludeRevision", 7, 1)]
        public YesNoType U_IncludeRevision
        {
            get
            {
                return FieldDictionary["U_IncludeRevision"].Value;
            }
            set
            {
                FieldDictionary["U_IncludeRevision"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ConsHolidaysPur", 8, 1)]
        public YesNoType U_ConsHolidaysPur
        {
            get
            {
                return FieldDictionary["U_ConsHolidaysPur"].Value;
            }
            set
            {
                FieldDictionary["U_ConsHolidaysPur"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_SalesQuotation", 9, 1)]
        public YesNoType U_SalesQuotation
        {
            get
            {
                return FieldDictionary["U_SalesQuotation"].Value;
            }
            set
            {
                FieldDictionary["U_SalesQuotation"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_SalesOrder", 10, 1)]
        public YesNoType U_SalesOrder
        {
            get
            {
                return FieldDictionary["U_SalesOrder"].Value;
            }
            set
            {
                FieldDictionary["U_SalesOrder"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_SAgreements", 11, 1)]
        public YesNoType U_SAgreements
        {
            get
            {
                return FieldDictionary["U_SAgreements"].Value;
            }
            set
            {
                FieldDictionary["U_SAgreements"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_InvTrReq", 12, 1)]
        public YesNoType U_InvTrReq
        {
            get
            {
                return FieldDictionary["U_InvTrReq"].Value;
            }
            set
            {
                FieldDictionary["U_InvTrReq"].Value = value;
            }
        }

        /// <summary>
        /// A flag on the scenario itself. ClearUnusedInternalVendorLeadTimes does not read it; it
        /// filters only on each row's own U_CustILeadTime.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_UseInternalLeadTime", 13, 1)]
        public YesNoType U_UseInternalLeadTime
        {
            get
            {
                return FieldDictionary["U_UseInternalLeadTime"].Value;
            }
            set
            {
                FieldDictionary["U_UseInternalLeadTime"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_RecSales", 14, 1)]
        public YesNoType U_RecSales
        {
            get
            {
                return FieldDictionary["U_RecSales"].Value;
            }
            set
            {
                FieldDictionary["U_RecSales"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_Forecast", 15, 1)]
        public YesNoType U_Forecast
        {
            get
            {
                return FieldDictionary["U_Forecast"].Value;
            }
            set
            {
                FieldDictionary["U_Forecast"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReserveInvoice", 16, 1)]
        public YesNoType U_ReserveInvoice
        {
            get
            {
                return FieldDictionary["U_ReserveInvoice"].Value;
            }
            set
            {
                FieldDictionary["U_ReserveInvoice"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ManOrdr", 17, 1)]
        public YesNoType U_ManOrdr
        {
            get
            {
                return FieldDictionary["U_ManOrdr"].Value;
            }
            set
            {
                FieldDictionary["U_ManOrdr"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_PurQuot", 18, 1)]
        public YesNoType U_PurQuot
        {
            get
            {
                return FieldDictionary["U_PurQuot"].Value;
            }
            set
            {
                FieldDictionary["U_PurQuot"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_PurReq", 19, 1)]
        public YesNoType U_PurReq
        {
            get
            {
                return FieldDictionary["U_PurReq"].Value;
            }
            set
            {
                FieldDictionary["U_PurReq"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_PurOrder", 20, 1)]
        public YesNoType U_PurOrder
        {
            get
            {
                return FieldDictionary["U_PurOrder"].Value;
            }
            set
            {
                FieldDictionary["U_PurOrder"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_PAgreements", 21, 1)]
        public YesNoType U_PAgreements
        {
            get
            {
                return FieldDictionary["U_PAgreements"].Value;
            }
            set
            {
                FieldDictionary["U_PAgreements"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_RecPur", 22, 1)]
        public YesNoType U_RecPur
        {
            get
            {
                return FieldDictionary["U_RecPur"].Value;
            }
            set
            {
                FieldDictionary["U_RecPur"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReSalsQuot", 23, 1)]
        public YesNoType U_ReSalsQuot
        {
            get
            {
                return FieldDictionary["U_ReSalsQuot"].Value;
            }
            set
            {
                FieldDictionary["U_ReSalsQuot"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReSalsOrdr", 24, 1)]
        public YesNoType U_ReSalsOrdr
        {
            get
            {
                return FieldDictionary["U_ReSalsOrdr"].Value;
            }
            set
            {
                FieldDictionary["U_ReSalsOrdr"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReSAgreements", 25, 1)]
        public YesNoType U_ReSAgreements
        {
            get
            {
                return FieldDictionary["U_ReSAgreements"].Value;
            }
            set
            {
                FieldDictionary["U_ReSAgreements"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReInvTrReq", 26, 1)]
        public YesNoType U_ReInvTrReq
        {
            get
            {
                return FieldDictionary["U_ReInvTrReq"].Value;
            }
            set
            {
                FieldDictionary["U_ReInvTrReq"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReInvTrReqPlnStock", 27, 1)]
        public YesNoType U_ReInvTrReqPlnStock
        {
            get
            {
                return FieldDictionary["U_ReInvTrReqPlnStock"].Value;
            }
            set
            {
                FieldDictionary["U_ReInvTrReqPlnStock"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReRecSales", 28, 1)]
        public YesNoType U_ReRecSales
        {
            get
            {
                return FieldDictionary["U_ReRecSales"].Value;
            }
            set
            {
                FieldDictionary["U_ReRecSales"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReForecast", 29, 1)]
        public YesNoType U_ReForecast
        {
            get
            {
                return FieldDictionary["U_ReForecast"].Value;
            }
            set
            {
                FieldDictionary["U_ReForecast"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReResrvInv", 30, 1)]
        public YesNoType U_ReResrvInv
        {
            get
            {
                return FieldDictionary["U_ReResrvInv"].Value;
            }
            set
            {
                FieldDictionary["U_ReResrvInv"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReManOrdr", 31, 1)]
        public YesNoType U_ReManOrdr
        {
            get
            {
                return FieldDictionary["U_ReManOrdr"].Value;
            }
            set
            {
                FieldDictionary["U_ReManOrdr"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_RePurQuot", 32, 1)]
        public YesNoType U_RePurQuot
        {
            get
            {
                return FieldDictionary["U_RePurQuot"].Value;
            }
            set
            {
                FieldDictionary["U_RePurQuot"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_RePurReq", 33, 1)]
        public YesNoType U_RePurReq
        {
            get
            {
                return FieldDictionary["U_RePurReq"].Value;
            }
            set
            {
                FieldDictionary["U_RePurReq"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_RePurOrder", 34, 1)]
        public YesNoType U_RePurOrder
        {
            get
            {
                return FieldDictionary["U_RePurOrder"].Value;
            }
            set
            {
                FieldDictionary["U_RePurOrder"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_RePAgreements", 35, 1)]
        public YesNoType U_RePAgreements
        {
            get
            {
                return FieldDictionary["U_RePAgreements"].Value;
            }
            set
            {
                FieldDictionary["U_RePAgreements"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReRecPur", 36, 1)]
        public YesNoType U_ReRecPur
        {
            get
            {
                return FieldDictionary["U_ReRecPur"].Value;
            }
            set
            {
                FieldDictionary["U_ReRecPur"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReItems", 37, 1)]
        public YesNoType U_ReItems
        {
            get
            {
                return FieldDictionary["U_ReItems"].Value;
            }
            set
            {
                FieldDictionary["U_ReItems"].Value = value;
            }
        }

        /// <summary>
        /// Another enum over an alphanumeric field, like U_Period.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_MRPMode", 38, 1)]
        public MRPMode U_MRPMode
        {
            get
            {
                return FieldDictionary["U_MRPMode"].Value;
            }
            set
            {
                FieldDictionary["U_MRPMode"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_BatchReleased", 39, 1)]
        public YesNoType U_BatchReleased
        {
            get
            {
                return FieldDictionary["U_BatchReleased"].Value;
            }
            set
            {
                FieldDictionary["U_BatchReleased"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_BatchNotAcc", 40, 1)]
        public YesNoType U_BatchNotAcc
        {
            get
            {
                return FieldDictionary["U_BatchNotAcc"].Value;
            }
            set
            {
                FieldDictionary["U_BatchNotAcc"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_BatchLocked", 41, 1)]
        public YesNoType U_BatchLocked
        {
            get
            {
                return FieldDictionary["U_BatchLocked"].Value;
            }
            set
            {
                FieldDictionary["U_BatchLocked"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_BatchExpDate", 42, 1)]
        public YesNoType U_BatchExpDate
        {
            get
            {
                return FieldDictionary["U_BatchExpDate"].Value;
            }
            set
            {
                FieldDictionary["U_BatchExpDate"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_Date), "U_BatchExpFrom", 43, 0)]
        public DateTime U_BatchExpFrom
        {
            get
            {
                return FieldDictionary["U_BatchExpFrom"].Value;
            }
            set
            {
                FieldDictionary["U_BatchExpFrom"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_Date), "U_BatchExpTo", 44, 0)]
        public DateTime U_BatchExpTo
        {
            get
            {
                return FieldDictionary["U_BatchExpTo"].Value;
            }
            set
            {
                FieldDictionary["U_BatchExpTo"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_Date), "U_LastExecutedDate", 45, 0)]
        public DateTime U_LastExecutedDate
        {
            get
            {
                return FieldDictionary["U_LastExecutedDate"].Value;
            }
            set
            {
                FieldDictionary["U_LastExecutedDate"].Value = value;
            }
        }

        /// <summary>
        /// Held as a DateTime, the same type as U_LastExecutedDate.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_Date), "U_LastExecutedTime", 46, 0)]
        public DateTime U_LastExecutedTime
        {
            get
            {
                return FieldDictionary["U_LastExecutedTime"].Value;
            }
            set
            {
                FieldDictionary["U_LastExecutedTime"].Value = value;
            }
        }

        /// <summary>
        /// Integer field; no range is checked in this class.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_Integer), "U_PeriodLength", 47, 0)]
        public int U_PeriodLength
        {
            get
            {
                return FieldDictionary["U_PeriodLength"].Value;
            }
            set
            {
                FieldDictionary["U_PeriodLength"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_IgnoreCumulativeLT", 48, 1)]
        public YesNoType U_IgnoreCumulativeLT
        {
            get
            {
                return FieldDictionary["U_IgnoreCumulativeLT"].Value;
            }
            set
            {
                FieldDictionary["U_IgnoreCumulativeLT"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_LeadTimeForMakeItems", 49, 1)]
        public YesNoType U_LeadTimeForMakeItems
        {
            get
            {
                return FieldDictionary["U_LeadTimeForMakeItems"].Value;
            }
            set
            {
                FieldDictionary["U_LeadTimeForMakeItems"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_SortBy", 50, 0)]
        public MRPSortBy U_SortBy
        {
            get
            {
                return FieldDictionary["U_SortBy"].Value;
            }
            set
            {
                FieldDictionary["U_SortBy"].Value = value;
            }
        }

        /// <summary>
        /// BeforeUpdate reads this value, and FieldDictionary's IsValueChanged for it, to block
        /// edits while the scenario is Running.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_Status", 51, 0)]
        public MRPStatus U_Status
        {
            get
            {
                return FieldDictionary["U_Status"].Value;
            }
            set
            {
                FieldDictionary["U_Status"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_DispItmNoReq", 52, 1)]
        public YesNoType U_DispItmNoReq
        {
            get
            {
                return FieldDictionary["U_DispItmNoReq"].Value;
            }
            set
            {
                FieldDictionary["U_DispItmNoReq"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_DispSelctItemOnly", 53, 1)]
        public YesNoType U_DispSelctItemOnly
        {
            get
            {
                return FieldDictionary["U_DispSelctItemOnly"].Value;
            }
            set
            {
                FieldDictionary["U_DispSelctItemOnly"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_DispRcmBeyondEndDate", 54, 1)]
        public YesNoType U_DispRcmBeyondEndDate
        {
            get
            {
                return FieldDictionary["U_DispRcmBeyondEndDate"].Value;
            }
            set
            {
                FieldDictionary["U_DispRcmBeyondEndDate"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_Simulation", 55, 1)]
        public YesNoType U_Simulation
        {
            get
            {
                return FieldDictionary["U_Simulation"].Value;
            }
            set
            {
                FieldDictionary["U_Simulation"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_Integer), "U_Planner1Level", 56, 0)]
        public int U_Planner1Level
        {
            get
            {
                return FieldDictionary["U_Planner1Level"].Value;
            }
            set
            {
                FieldDictionary["U_Planner1Level"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_Integer), "U_Planner2Level", 57, 0)]
        public int U_Planner2Level
        {
            get
            {
                return FieldDictionary["U_Planner2Level"].Value;
            }
            set
            {
                FieldDictionary["U_Planner2Level"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_Integer), "U_ScenarioOwner", 58, 0)]
        public int U_ScenarioOwner
        {
            get
            {
                return FieldDictionary["U_ScenarioOwner"].Value;
            }
            set
            {
                FieldDictionary["U_ScenarioOwner"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ExclOnItems", 59, 1)]
        public YesNoType U_ExclOnItems
        {
            get
            {
                return FieldDictionary["U_ExclOnItems"].Value;
            }
            set
            {
                FieldDictionary["U_ExclOnItems"].Value = value;
            }
        }

        /// <summary>
        /// Integer field declared ft_Integer with 0 as the fourth argument, like the other integer
        /// fields.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_Integer), "U_BPLId", 60, 0)]
        public int U_BPLId
        {
            get
            {
                return FieldDictionary["U_BPLId"].Value;
            }
            set
            {
                FieldDictionary["U_BPLId"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReInvLvl", 61, 0)]
        public MRPRecomendationInventoryLevel U_ReInvLvl
        {
            get
            {
                return FieldDictionary["U_ReInvLvl"].Value;
            }
            set
            {
                FieldDictionary["U_ReInvLvl"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_AllItems", 62, 1)]
        public YesNoType U_AllItems
        {
            get
            {
                return FieldDictionary["U_AllItems"].Value;
            }
            set
            {
                FieldDictionary["U_AllItems"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_IncHisData", 63, 1)]
        public YesNoType U_IncHisData
        {
            get
            {
                return FieldDictionary["U_IncHisData"].Value;
            }
            set
            {
                FieldDictionary["U_IncHisData"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ReservationProps", 64, 1)]
        public YesNoType U_ReservationProps
        {
            get
            {
                return FieldDictionary["U_ReservationProps"].Value;
            }
            set
            {
                FieldDictionary["U_ReservationProps"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_RcmPO", 65, 1)]
        public YesNoType U_RcmPO
        {
            get
            {
                return FieldDictionary["U_RcmPO"].Value;
            }
            set
            {
                FieldDictionary["U_RcmPO"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_RcmDefWhse", 66, 1)]
        public YesNoType U_RcmDefWhse
        {
            get
            {
                return FieldDictionary["U_RcmDefWhse"].Value;
            }
            set
            {
                FieldDictionary["U_RcmDefWhse"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_RcmMOR", 67, 1)]
        public YesNoType U_RcmMOR
        {
            get
            {
                return FieldDictionary["U_RcmMOR"].Value;
            }
            set
            {
                FieldDictionary["U_RcmMOR"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_RcmConsumeMtd", 68, 0)]
        public MRPConsumtionMethod U_RcmConsumeMtd
        {
            get
            {
                return FieldDictionary["U_RcmConsumeMtd"].Value;
            }
            set
            {
                FieldDictionary["U_RcmConsumeMtd"].Value = value;
            }
        }

        /// <summary>
        /// Integer field; this class does not read it, and its sign and range are not checked here.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_Integer), "U_RcmDaysBack", 69, 0)]
        public int U_RcmDaysBack
        {
            get
            {
                return FieldDictionary["U_RcmDaysBack"].Value;
            }
            set
            {
                FieldDictionary["U_RcmDaysBack"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_Integer), "U_RcmDaysFwrd", 70, 0)]
        public int U_RcmDaysFwrd
        {
            get
            {
                return FieldDictionary["U_RcmDaysFwrd"].Value;
            }
            set
            {
                FieldDictionary["U_RcmDaysFwrd"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ConsUpSO", 71, 1)]
        public YesNoType U_ConsUpSO
        {
            get
            {
                return FieldDictionary["U_ConsUpSO"].Value;
            }
            set
            {
                FieldDictionary["U_ConsUpSO"].Value = value;
            }
        }

        /// <summary>
        /// Set in BeforeUpdate from the company connection's user signature, and read by
        /// DS_UpdatedBy.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_Integer), "U_UserSign2", 72, 0)]
        public int U_UserSign2
        {
            get
            {
                return FieldDictionary["U_UserSign2"].Value;
            }
            set
            {
                FieldDictionary["U_UserSign2"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_Date), "U_RcmCalDate", 73, 0)]
        public DateTime U_RcmCalDate
        {
            get
            {
                return FieldDictionary["U_RcmCalDate"].Value;
            }
            set
            {
                FieldDictionary["U_RcmCalDate"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_Date), "U_RcmCalTime", 74, 0)]
        public DateTime U_RcmCalTime
        {
            get
            {
                return FieldDictionary["U_RcmCalTime"].Value;
            }
            set
            {
                FieldDictionary["U_RcmCalTime"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_RcmSaved", 75, 1)]
        public YesNoType U_RcmSaved
        {
            get
            {
                return FieldDictionary["U_RcmSaved"].Value;
            }
            set
            {
                FieldDictionary["U_RcmSaved"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_ExcludeExpiryBatches", 76, 1)]
        public YesNoType U_ExcludeExpiryBatches
        {
            get
            {
                return FieldDictionary["U_ExcludeExpiryBatches"].Value;
            }
            set
            {
                FieldDictionary["U_ExcludeExpiryBatches"].Value = value;
            }
        }

        /// <summary>
        /// Free-text field; this class neither sets nor reads it.
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_Result", 77, 0)]
        public string U_Result
        {
            get
            {
                return FieldDictionary["U_Result"].Value;
            }
            set
            {
                FieldDictionary["U_Result"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_DebugResult", 78, 0)]
        public string U_DebugResult
        {
            get
            {
                return FieldDictionary["U_DebugResult"].Value;
            }
            set
            {
                FieldDictionary["U_DebugResult"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_LastRunId", 79, 0)]
        public string U_LastRunId
        {
            get
            {
                return FieldDictionary["U_LastRunId"].Value;
            }
            set
            {
                FieldDictionary["U_LastRunId"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_LastSvRcmRunId", 80, 0)]
        public string U_LastSvRcmRunId
        {
            get
            {
                return FieldDictionary["U_LastSvRcmRunId"].Value;
            }
            set
            {
                FieldDictionary["U_LastSvRcmRunId"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_LastErrorMsg", 81, 0)]
        public string U_LastErrorMsg
        {
            get
            {
                return FieldDictionary["U_LastErrorMsg"].Value;
            }
            set
            {
                FieldDictionary["U_LastErrorMsg"].Value = value;
            }
        }

        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_AllWarehouses", 82, 1)]
        public YesNoType U_AllWarehouses
        {
            get
            {
                return FieldDictionary["U_AllWarehouses"].Value;
            }
            set
            {
                FieldDictionary["U_AllWarehouses"].Value = value;
            }
        }

        /// <summary>
        /// If still null or empty before add or update, SetMRPProcessingMethodIfNeeded fills it
        /// from configuration or with "Async".
        /// </summary>
        [PropertyAttributes((BoFieldsType.ft_AlphaNumeric), "U_MRPProcessingMethod", 83, 0)]
        public string U_MRPProcessingMethod
        {
            get
            {
                return FieldDictionary["U_MRPProcessingMethod"].Value;
            }
            set
            {
                FieldDictionary["U_MRPProcessingMethod"].Value = value;
            }
        }
        /// <summary>
        /// Read-only display value, computed on every read and not stored in FieldDictionary.
        /// </summary>
        public string DS_UpdatedBy
        {
            get
            {
                string result = string.Empty;
                // The value comes from a non-nullable int, so the null check always passes and the
                // OUSR query runs on each read.
                int? userId = this.U_UserSign2;
                if (userId != null)
                {
                    QueryManager manager = new QueryManager();
                    manager.SimpleTableName = "OUSR";
                    manager.SetSimpleResultFields("U_NAME", "USER_CODE");
                    manager.SetSimpleWhereFields("USERID");

                    // The USERID filter takes userId as its parameter, and the two result columns
                    // come back in the order given to SetSimpleResultFields.
                    using (var recordSet = manager.ExecuteSimpleParameters( Token,  userId))
                    {
                        var userName = recordSet.Fields.Item(0).Value.ToString();
                        var userCode = recordSet.Fields.Item(1).Value.ToString();
                        // Returns the user name when it has non-whitespace text, and otherwise the
                        // user code. A blank U_NAME with USER_CODE set yields the code.
                        result = !String.IsNullOrWhiteSpace(userName) ? userName : userCode;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the current child of the CT_PF_SCE1 bean. Because of the as cast, the result is
        /// null if that child does not implement IScenarioWhsInfo.
        /// </summary>
        public IScenarioWhsInfo Warehouses
        {
            get
            {
                return Childs["CT_PF_SCE1"].CurrentChild as IScenarioWhsInfo;
            }
        }
        public IScenarioRestrictions Restrictions
        {
            get
            {
                return Childs["CT_PF_SCE2"].CurrentChild as IScenarioRestrictions;
            }
        }
        public IScanarioItems Items
        {
            get
            {
                return Childs["CT_PF_SCE3"].CurrentChild as IScanarioItems;
            }
        }
        public IScenarioForecast Forecasts
        {
            get
            {
                return Childs["CT_PF_SCE4"].CurrentChild as IScenarioForecast;
            }
        }
        /// <summary>
        /// Validate, ValidateLeadTimesRules and SetPriorities all read vendor lead-time rows
        /// through this property.
        /// </summary>
        public IScenarioItemsVendorLeadTimes ItemsVendorLeadTimes
        {
            get
            {
                return Childs["CT_PF_SCE31"].CurrentChild as IScenarioItemsVendorLeadTimes;
            }
        }
        /// <summary>
        /// ClearUnusedInternalVendorLeadTimes reads and deletes rows through this property.
        /// </summary>
        public IScenarioItemsInternalVendorLeadTimes ItemsVendorInternalLeadTimes
        {
            get
            {
                return Childs["CT_PF_SCE32"].CurrentChild as IScenarioItemsInternalVendorLeadTimes;
            }
        }
        /// <summary>
        /// IsExtractedDocument searches these rows.
        /// </summary>
        public IScenarioExtractedDocuments ScenarioExtractedDocuments
        {
            get
            {
                return Childs["CT_PF_SCE5"].CurrentChild as IScenarioExtractedDocuments;
            }
        }
    }
}
