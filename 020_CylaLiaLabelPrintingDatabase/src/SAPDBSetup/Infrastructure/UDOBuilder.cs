/*
 * Builds the SAP Business One user-defined object definitions for the label-printing tables, along
 * with the list of find columns for each object. Each object has a pair of static methods: one
 * returns a DbUdo that binds an object code to its table, and the other returns the DbFindField
 * entries for that object. There is no cache and no shared state, so every call creates new
 * objects and a caller may change what it gets without affecting later calls. Eleven of the bound
 * table names match tables that TableBuilder.BuildTables defines. Codes and log-table names are
 * typed out as literals from the table name, so renaming a table means editing three strings per
 * object.
 */
namespace CylaLia.LabelPrinting.Database.SAPDBSetup.Infrastructure
{
    using System.Collections.Generic;
    using Interfaces;

    /// <summary>
    /// The class has no fields. Every definition is rebuilt from literals on each call, and callers
    /// use a Build...Udo method together with the Build...FindFields method that shares its
    /// subject.
    /// </summary>
    public static class UDOBuilder
    {
        /// <summary>
        /// Binds CT_LP_CONF as a document-type object. Its code is the table name with "_JOURNAL"
        /// appended, a pattern each method below repeats as a separate literal rather than deriving
        /// it from TableName.
        /// </summary>
        public static DbUdo BuildConfigurationUdo()
        {
            // Cancel, close, find and log are switched on and series management is off, the same
            // flag set every object in this class uses. LogTableName is concatenated at run time,
            // so "A" + "CT_LP_CONF" gives "ACT_LP_CONF".
            return new DbUdo
            {
                TableName = "CT_LP_CONF",
                Code = "CT_LP_CONF_JOURNAL",
                Name = "Configuration Object",
                ObjectType = SAPbobsCOM.BoUDOObjType.boud_Document,
                CanCancel = SAPbobsCOM.BoYesNoEnum.tYES,
                CanClose = SAPbobsCOM.BoYesNoEnum.tYES,
                ManageSeries = SAPbobsCOM.BoYesNoEnum.tNO,
                CanFind = SAPbobsCOM.BoYesNoEnum.tYES,
                CanLog = SAPbobsCOM.BoYesNoEnum.tYES,
                LogTableName = "A" + "CT_LP_CONF",
            };
        }

        /// <summary>
        /// Unlike most document lists here, this one has no DocEntry or DocNum entries. It holds
        /// only the two user-defined columns, in the order they are added.
        /// </summary>
        public static IEnumerable<DbFindField> BuildConfigurationFindFields()
        {
            var fields = new List<DbFindField>();

            // The U_ prefix is the SAP Business One marker for a user-defined field, so this alias
            // names the CurrentVersion field on the table rather than a system column.
            var appVersion = new DbFindField
            {
                ColumnAlias = "U_CurrentVersion",
                ColumnDescription = "App's version",
            };
            fields.Add(appVersion);

            // The description states the value convention, 1 to use procedures and 0 not to.
            // Nothing here enforces it; it is only text carried with the alias.
            var useProcedures = new DbFindField
            {
                ColumnAlias = "U_UseProcedures",
                ColumnDescription = "1 = use procedures, 0 = don't",
            };
            fields.Add(useProcedures);

            // A new List is built on each call and is exposed only as IEnumerable of DbFindField.
            return fields;
        }

        /// <summary>
        /// Event-trigger object for CT_LP_ETRG. By the same prefix rule, its log table resolves to
        /// ACT_LP_ETRG.
        /// </summary>
        public static DbUdo BuildEventTriggersUdo()
        {
            // The flags match the configuration object exactly. Only TableName, Code, Name and
            // LogTableName change from one method to the next.
            return new DbUdo
            {
                TableName = "CT_LP_ETRG",
                Code = "CT_LP_ETRG_JOURNAL",
                Name = "Event Triggers Object",
                ObjectType = SAPbobsCOM.BoUDOObjType.boud_Document,
                CanCancel = SAPbobsCOM.BoYesNoEnum.tYES,
                CanClose = SAPbobsCOM.BoYesNoEnum.tYES,
                ManageSeries = SAPbobsCOM.BoYesNoEnum.tNO,
                CanFind = SAPbobsCOM.BoYesNoEnum.tYES,
                CanLog = SAPbobsCOM.BoYesNoEnum.tYES,
                LogTableName = "A" + "CT_LP_ETRG",
            };
        }

        /// <summary>
        /// Five entries: the two system document columns first, then employee, employee department
        /// and object type, in that order.
        /// </summary>
        public static IEnumerable<DbFindField> BuildEventTriggersFindFields()
        {
            var fields = new List<DbFindField>();

            // DocEntry is the internal key that SAP Business One gives each row of a document-type
            // table. In every list here that includes it, it comes first.
            var docEntry = new DbFindField
            {
                ColumnAlias = "DocEntry",
                ColumnDescription = "Document Id",
            };
            fields.Add(docEntry);

            // DocNum is the system document-number column that sits beside DocEntry on
            // document-type tables. Every list that has DocEntry has DocNum second.
            var docNum = new DbFindField
            {
                ColumnAlias = "DocNum",
                ColumnDescription = "Document number",
            };
            fields.Add(docNum);

            // The employee and department entries are added one after the other, so they appear
            // side by side in the returned order.
            var employee = new DbFindField
            {
                ColumnAlias = "U_Employee",
                ColumnDescription = "Employee",
            };
            fields.Add(employee);

            var employeeDepartment = new DbFindField
            {
                ColumnAlias = "U_EmployeeDepartment",
                ColumnDescription = "Employee Department",
            };
            fields.Add(employeeDepartment);

            // The alias U_ObjectType is paired with the short description "Type". The alias, not
            // the description, is what links the entry to a column.
            var objectType = new DbFindField
            {
                ColumnAlias = "U_ObjectType",
                ColumnDescription = "Type",
            };
            fields.Add(objectType);

            return fields;
        }

        /// <summary>
        /// The automatic triggers object, bound to CT_LP_ATRG (the general service the manager's
        /// saves of AutoTriggersTR call, CT_LP_ATRG_JOURNAL).
        /// </summary>
        public static DbUdo BuildAutoTriggersUdo()
        {
            // The object code here is written out as a literal, not built from TableName. Changing
            // the bound table therefore also means editing Code and LogTableName, which resolves
            // to ACT_LP_ATRG.
            return new DbUdo
            {
                TableName = "CT_LP_ATRG",
                Code = "CT_LP_ATRG_JOURNAL",
                Name = "Auto Triggers Object",
                ObjectType = SAPbobsCOM.BoUDOObjType.boud_Document,
                CanCancel = SAPbobsCOM.BoYesNoEnum.tYES,
                CanClose = SAPbobsCOM.BoYesNoEnum.tYES,
                ManageSeries = SAPbobsCOM.BoYesNoEnum.tNO,
                CanFind = SAPbobsCOM.BoYesNoEnum.tYES,
                CanLog = SAPbobsCOM.BoYesNoEnum.tYES,
                LogTableName = "A" + "CT_LP_ATRG",
            };
        }

        /// <summary>
        /// Find columns for the auto triggers: the system keys first, then transaction type,
        /// requester and printer code.
        /// </summary>
        public static IEnumerable<DbFindField> BuildAutoTriggersFindFields()
        {
            var fields = new List<DbFindField>();

            var docEntry = new DbFindField
            {
                ColumnAlias = "DocEntry",
                ColumnDescription = "Document Id",
            };
            fields.Add(docEntry);

            var docNum = new DbFindField
            {
                ColumnAlias = "DocNum",
                ColumnDescription = "Document number",
            };
            fields.Add(docNum);

            var transactionType = new DbFindField
            {
                ColumnAlias = "U_TransactionType",
                ColumnDescription = "TransactionType",
            };
            fields.Add(transactionType);

            // The U_Requester alias also appears in the template-rules and report-rules lists,
            // with a different description in the report-rules list.
            var requester = new DbFindField
            {
                ColumnAlias = "U_Requester",
                ColumnDescription = "Requester",
            };
            fields.Add(requester);

            var printerCode = new DbFindField
            {
                ColumnAlias = "U_PrinterCode",
                ColumnDescription = "Printer Code",
            };
            fields.Add(printerCode);

            return fields;
        }

        /// <summary>
        /// Report-side counterpart of BuildParameterMapperUdo. It has identical flags but is bound
        /// to CT_LP_RPMP instead of CT_LP_PRMP.
        /// </summary>
        public static DbUdo BuildReportParameterMapperUdo()
        {
            // Resolves to code CT_LP_RPMP_JOURNAL and log table ACT_LP_RPMP.
            return new DbUdo
            {
                TableName = "CT_LP_RPMP",
                Code = "CT_LP_RPMP_JOURNAL",
                Name = "Report Parameter Mapper Object",
                ObjectType = SAPbobsCOM.BoUDOObjType.boud_Document,
                CanCancel = SAPbobsCOM.BoYesNoEnum.tYES,
                CanClose = SAPbobsCOM.BoYesNoEnum.tYES,
                ManageSeries = SAPbobsCOM.BoYesNoEnum.tNO,
                CanFind = SAPbobsCOM.BoYesNoEnum.tYES,
                CanLog = SAPbobsCOM.BoYesNoEnum.tYES,
                LogTableName = "A" + "CT_LP_RPMP",
            };
        }

        /// <summary>
        /// Differs from BuildParameterMapperFindFields only in its third entry, which is U_DocCode
        /// here and U_TemplateCode there. The last two entries are the same in both lists.
        /// </summary>
        public static IEnumerable<DbFindField> BuildReportParameterMapperFindFields()
        {
            var fields = new List<DbFindField>();

            var docEntry = new DbFindField
            {
                ColumnAlias = "DocEntry",
                ColumnDescription = "Document Id",
            };
            fields.Add(docEntry);

            var docNum = new DbFindField
            {
                ColumnAlias = "DocNum",
                ColumnDescription = "Document number",
            };
            fields.Add(docNum);

            // The alias U_DocCode is listed with the description "Doc Index".
            var docCode = new DbFindField
            {
                ColumnAlias = "U_DocCode",
                ColumnDescription = "Doc Index",
            };
            fields.Add(docCode);

            // This entry's alias is U_ParameterName and the next entry's alias is U_Type. Only the
            // aliases and descriptions reach the returned list; the local variable names do not.
            var transactionType = new DbFindField
            {
                ColumnAlias = "U_ParameterName",
                ColumnDescription = "Transaction Type",
            };
            fields.Add(transactionType);

            var requester = new DbFindField
            {
                ColumnAlias = "U_Type",
                ColumnDescription = "Type",
            };
            fields.Add(requester);

            return fields;
        }

        /// <summary>
        /// Binds CT_LP_PRMP. Its LogTableName evaluates to ACT_LP_PRMP.
        /// </summary>
        public static DbUdo BuildParameterMapperUdo()
        {
            return new DbUdo
            {
                TableName = "CT_LP_PRMP",
                Code = "CT_LP_PRMP_JOURNAL",
                Name = "Parameter Mapper Object",
                ObjectType = SAPbobsCOM.BoUDOObjType.boud_Document,
                CanCancel = SAPbobsCOM.BoYesNoEnum.tYES,
                CanClose = SAPbobsCOM.BoYesNoEnum.tYES,
                ManageSeries = SAPbobsCOM.BoYesNoEnum.tNO,
                CanFind = SAPbobsCOM.BoYesNoEnum.tYES,
                CanLog = SAPbobsCOM.BoYesNoEnum.tYES,
                LogTableName = "A" + "CT_LP_PRMP",
            };
        }

        /// <summary>
        /// Same shape as the report mapper list, with U_TemplateCode, described as "Rule Index", as
        /// the third entry.
        /// </summary>
        public static IEnumerable<DbFindField> BuildParameterMapperFindFields()
        {
            var fields = new List<DbFindField>();

            var docEntry = new DbFindField
            {
                ColumnAlias = "DocEntry",
                ColumnDescription = "Document Id",
            };
            fields.Add(docEntry);

            var docNum = new DbFindField
            {
                ColumnAlias = "DocNum",
                ColumnDescription = "Document number",
            };
            fields.Add(docNum);

            var templateCode = new DbFindField
            {
                ColumnAlias = "U_TemplateCode",
                ColumnDescription = "Rule Index",
            };
            fields.Add(templateCode);

            // As in the report mapper list, the alias is U_ParameterName, followed by U_Type.
            var transactionType = new DbFindField
            {
                ColumnAlias = "U_ParameterName",
                ColumnDescription = "Transaction Type",
            };
            fields.Add(transactionType);

            var requester = new DbFindField
            {
                ColumnAlias = "U_Type",
                ColumnDescription = "Type",
            };
            fields.Add(requester);

            return fields;
        }

        /// <summary>
        /// Custom-rules object for CT_LP_RDCR. It is separate from the report document rules object
        /// on CT_LP_RDOR, and both use the same flag set.
        /// </summary>
        public static DbUdo BuildReportDocumentCustomRulesUdo()
        {
            return new DbUdo
            {
                TableName = "CT_LP_RDCR",
                Code = "CT_LP_RDCR_JOURNAL",
                Name = "Report Document Custom Rules Object",
                ObjectType = SAPbobsCOM.BoUDOObjType.boud_Document,
                CanCancel = SAPbobsCOM.BoYesNoEnum.tYES,
                CanClose = SAPbobsCOM.BoYesNoEnum.tYES,
                ManageSeries = SAPbobsCOM.BoYesNoEnum.tNO,
                CanFind = SAPbobsCOM.BoYesNoEnum.tYES,
                CanLog = SAPbobsCOM.BoYesNoEnum.tYES,
                LogTableName = "A" + "CT_LP_RDCR",
            };
        }

        /// <summary>
        /// Five entries: the system keys, then U_RuleName, U_Query and U_ReportCode.
        /// </summary>
        public static IEnumerable<DbFindField> BuildReportDocumentCustomRulesFindFields()
        {
            var fields = new List<DbFindField>();

            var docEntry = new DbFindField
            {
                ColumnAlias = "DocEntry",
                ColumnDescription = "Document Id",
            };
            fields.Add(docEntry);

            var docNum = new DbFindField
            {
                ColumnAlias = "DocNum",
                ColumnDescription = "Document number",
            };
            fields.Add(docNum);

            var ruleName = new DbFindField
            {
                ColumnAlias = "U_RuleName",
                ColumnDescription = "Name",
            };
            fields.Add(ruleName);

            var query = new DbFindField
            {
                ColumnAlias = "U_Query",
                ColumnDescription = "Query",
            };
            fields.Add(query);

            var reportCode = new DbFindField
            {
                ColumnAlias = "U_ReportCode",
                ColumnDescription = "ReportCode",
            };
            fields.Add(reportCode);

            return fields;
        }

        /// <summary>
        /// Request-query object for CT_LP_RQRY. Its code is CT_LP_RQRY_JOURNAL and its log table is
        /// ACT_LP_RQRY.
        /// </summary>
        public static DbUdo BuildRequestQueriesUdo()
        {
            return new DbUdo
            {
                TableName = "CT_LP_RQRY",
                Code = "CT_LP_RQRY_JOURNAL",
                Name = "Request Query Object",
                ObjectType = SAPbobsCOM.BoUDOObjType.boud_Document,
                CanCancel = SAPbobsCOM.BoYesNoEnum.tYES,
                CanClose = SAPbobsCOM.BoYesNoEnum.tYES,
                ManageSeries = SAPbobsCOM.BoYesNoEnum.tNO,
                CanFind = SAPbobsCOM.BoYesNoEnum.tYES,
                CanLog = SAPbobsCOM.BoYesNoEnum.tYES,
                LogTableName = "A" + "CT_LP_RQRY",
            };
        }

        /// <summary>
        /// Returns a single entry, U_TransactionType, with no DocEntry or DocNum.
        /// </summary>
        public static IEnumerable<DbFindField> BuildRequestQueriesFindFields()
        {
            var fields = new List<DbFindField>();

            // This alias and description match the transaction-type entry in the auto-trigger,
            // report-rules and template-rules lists.
            var transactionType = new DbFindField
            {
                ColumnAlias = "U_TransactionType",
                ColumnDescription = "TransactionType",
            };
            fields.Add(transactionType);

            return fields;
        }

        /// <summary>
        /// Binds CT_LP_TPLD under the display name "Template Def Object".
        /// </summary>
        public static DbUdo BuildTemplateDefinitionUdo()
        {
            return new DbUdo
            {
                TableName = "CT_LP_TPLD",
                Code = "CT_LP_TPLD_JOURNAL",
                Name = "Template Def Object",
                ObjectType = SAPbobsCOM.BoUDOObjType.boud_Document,
                CanCancel = SAPbobsCOM.BoYesNoEnum.tYES,
                CanClose = SAPbobsCOM.BoYesNoEnum.tYES,
                ManageSeries = SAPbobsCOM.BoYesNoEnum.tNO,
                CanFind = SAPbobsCOM.BoYesNoEnum.tYES,
                CanLog = SAPbobsCOM.BoYesNoEnum.tYES,
                LogTableName = "A" + "CT_LP_TPLD",
            };
        }

        /// <summary>
        /// The returned list holds DocEntry, DocNum and U_Desc, in that order.
        /// </summary>
        public static IEnumerable<DbFindField> BuildTemplateDefinitionFindFields()
        {
            var fields = new List<DbFindField>();

            var docEntry = new DbFindField
            {
                ColumnAlias = "DocEntry",
                ColumnDescription = "Document Id",
            };
            fields.Add(docEntry);

            var docNum = new DbFindField
            {
                ColumnAlias = "DocNum",
                ColumnDescription = "Document number",
            };
            fields.Add(docNum);

            var name = new DbFindField
            {
                ColumnAlias = "U_Name",
                ColumnDescription = "Name",
            };

            var description = new DbFindField
            {
                ColumnAlias = "U_Desc",
                ColumnDescription = "Description",
            };
            fields.Add(description);

            return fields;
        }

        /// <summary>
        /// Report document rules object on CT_LP_RDOR. Its log table resolves to ACT_LP_RDOR.
        /// </summary>
        public static DbUdo BuildReportDocumentRulesUdo()
        {
            return new DbUdo
            {
                TableName = "CT_LP_RDOR",
                Code = "CT_LP_RDOR_JOURNAL",
                Name = "Report Rules Object",
                ObjectType = SAPbobsCOM.BoUDOObjType.boud_Document,
                CanCancel = SAPbobsCOM.BoYesNoEnum.tYES,
                CanClose = SAPbobsCOM.BoYesNoEnum.tYES,
                ManageSeries = SAPbobsCOM.BoYesNoEnum.tNO,
                CanFind = SAPbobsCOM.BoYesNoEnum.tYES,
                CanLog = SAPbobsCOM.BoYesNoEnum.tYES,
                LogTableName = "A" + "CT_LP_RDOR",
            };
        }

        /// <summary>
        /// The longest list in this class, with twenty-four entries: the system keys; rule name,
        /// transaction type and requester; employee, user sign, document type and card columns;
        /// printer and report columns; then the mail settings and finally U_Enabled.
        /// </summary>
        public static IEnumerable<DbFindField> BuildReportDocumentRulesFindFields()
        {
            var fields = new List<DbFindField>();

            var docEntry = new DbFindField
            {
                ColumnAlias = "DocEntry",
                ColumnDescription = "Document Id",
            };
            fields.Add(docEntry);

            var docNum = new DbFindField
            {
                ColumnAlias = "DocNum",
                ColumnDescription = "Document number",
            };
            fields.Add(docNum);

            var ruleName = new DbFindField
            {
                ColumnAlias = "U_RuleName",
                ColumnDescription = "Name",
            };
            fields.Add(ruleName);

            var transactionType = new DbFindField
            {
                ColumnAlias = "U_TransactionType",
                ColumnDescription = "TransactionType",
            };
            fields.Add(transactionType);

            // The alias is U_Requester, although its description reads as an application name. The
            // alias is what names the column.
            var requester = new DbFindField
            {
                ColumnAlias = "U_Requester",
                ColumnDescription = "Application Name on wich created this",
            };
            fields.Add(requester);

            var empId = new DbFindField
            {
                ColumnAlias = "U_EmpID",
                ColumnDescription = "Employee ID",
            };
            fields.Add(empId);

            var userSign = new DbFindField
            {
                ColumnAlias = "U_UserSign",
                ColumnDescription = "User Sign",
            };
            fields.Add(userSign);

            var documentType = new DbFindField
            {
                ColumnAlias = "U_DocumentType",
                ColumnDescription = "Document Type",
            };
            fields.Add(documentType);

            var cardCode = new DbFindField
            {
                ColumnAlias = "U_CardCode",
                ColumnDescription = "CardCode",
            };
            fields.Add(cardCode);

            var cardGroup = new DbFindField
            {
                ColumnAlias = "U_CardGroup",
                ColumnDescription = "Card Group Code",
            };
            fields.Add(cardGroup);

            // Printer, recipient, copy and subject settings each come as a plain alias plus a
            // matching Query alias, for example U_PrinterCode with U_PrinterQuery and U_MTo with
            // U_MToQuery. U_MBody has no query counterpart.
            var printerCode = new DbFindField
            {
                ColumnAlias = "U_PrinterCode",
                ColumnDescription = "Printer Code",
            };
            fields.Add(printerCode);

            var printerQuery = new DbFindField
            {
                ColumnAlias = "U_PrinterQuery",
                ColumnDescription = "printer Query",
            };
            fields.Add(printerQuery);

            var report = new DbFindField
            {
                ColumnAlias = "U_Report",
                ColumnDescription = "Report",
            };
            fields.Add(report);

            // U_SendEmail and the next entry, U_AttachPDFToReqDoc, both carry the description "Y-
            // Yes N-No". That description is the only place this class states their Y/N
            // convention.
            var sendEmail = new DbFindField
            {
                ColumnAlias = "U_SendEmail",
                ColumnDescription = "Y- Yes N-No",
            };
            fields.Add(sendEmail);

            var attachPdfToReqDoc = new DbFindField
            {
                ColumnAlias = "U_AttachPDFToReqDoc",
                ColumnDescription = "Y- Yes N-No",
            };
            fields.Add(attachPdfToReqDoc);

            var emailAccount = new DbFindField
            {
                ColumnAlias = "U_EmailAccount",
                ColumnDescription = "Email Account",
            };
            fields.Add(emailAccount);

            var mailTo = new DbFindField
            {
                ColumnAlias = "U_MTo",
                ColumnDescription = "Mail To",
            };
            fields.Add(mailTo);

            var mailToQuery = new DbFindField
            {
                ColumnAlias = "U_MToQuery",
                ColumnDescription = "Mail To Query",
            };
            fields.Add(mailToQuery);

            var mailCc = new DbFindField
            {
                ColumnAlias = "U_MCC",
                ColumnDescription = "Mail CC",
            };
            fields.Add(mailCc);

            var mailCcQuery = new DbFindField
            {
                ColumnAlias = "U_MCCQuery",
                ColumnDescription = "Mail CC Query",
            };
            fields.Add(mailCcQuery);

            var mailSubject = new DbFindField
            {
                ColumnAlias = "U_MSubject",
                ColumnDescription = "Mail Subject",
            };
            fields.Add(mailSubject);

            var mailSubjectQuery = new DbFindField
            {
                ColumnAlias = "U_MSubjectQuery",
                ColumnDescription = "Mail Subject Query",
            };
            fields.Add(mailSubjectQuery);

            var mailBody = new DbFindField
            {
                ColumnAlias = "U_MBody",
                ColumnDescription = "Mail Body",
            };
            fields.Add(mailBody);

            // U_Enabled is added last, so it is the final entry of the returned list.
            var enabled = new DbFindField
            {
                ColumnAlias = "U_Enabled",
                ColumnDescription = "Report Enabled",
            };
            fields.Add(enabled);

            return fields;
        }

        /// <summary>
        /// Binds CT_LP_TPLR with the same flag set as the other document objects. Its log table
        /// resolves to ACT_LP_TPLR.
        /// </summary>
        public static DbUdo BuildTemplateRulesnUdo()
        {
            return new DbUdo
            {
                TableName = "CT_LP_TPLR",
                Code = "CT_LP_TPLR_JOURNAL",
                Name = "Template Rules Object",
                ObjectType = SAPbobsCOM.BoUDOObjType.boud_Document,
                CanCancel = SAPbobsCOM.BoYesNoEnum.tYES,
                CanClose = SAPbobsCOM.BoYesNoEnum.tYES,
                ManageSeries = SAPbobsCOM.BoYesNoEnum.tNO,
                CanFind = SAPbobsCOM.BoYesNoEnum.tYES,
                CanLog = SAPbobsCOM.BoYesNoEnum.tYES,
                LogTableName = "A" + "CT_LP_TPLR",
            };
        }

        /// <summary>
        /// Seventeen entries: the system keys; rule index, transaction type and requester; employee
        /// and user sign; document type, key and subkey; item code and group; U_DistNumber; card
        /// code and group; then template code and header.
        /// </summary>
        public static IEnumerable<DbFindField> BuildTemplateRulesFindFields()
        {
            var fields = new List<DbFindField>();

            var docEntry = new DbFindField
            {
                ColumnAlias = "DocEntry",
                ColumnDescription = "Document Id",
            };
            fields.Add(docEntry);

            var docNum = new DbFindField
            {
                ColumnAlias = "DocNum",
                ColumnDescription = "Document number",
            };
            fields.Add(docNum);

            var ruleIndex = new DbFindField
            {
                ColumnAlias = "U_RuleIndex",
                ColumnDescription = "Rule Index",
            };
            fields.Add(ruleIndex);

            var transactionType = new DbFindField
            {
                ColumnAlias = "U_TransactionType",
                ColumnDescription = "TransactionType",
            };
            fields.Add(transactionType);

            var requester = new DbFindField
            {
                ColumnAlias = "U_Requester",
                ColumnDescription = "Requester",
            };
            fields.Add(requester);

            var empId = new DbFindField
            {
                ColumnAlias = "U_EmpID",
                ColumnDescription = "Employee ID",
            };
            fields.Add(empId);

            var userSign = new DbFindField
            {
                ColumnAlias = "U_UserSign",
                ColumnDescription = "User Sign",
            };
            fields.Add(userSign);

            var documentType = new DbFindField
            {
                ColumnAlias = "U_DocumentType",
                ColumnDescription = "Document Type",
            };
            fields.Add(documentType);

            // Document key and subkey are added one after the other, right after document type.
            var documentKey = new DbFindField
            {
                ColumnAlias = "U_DocumentKey",
                ColumnDescription = "Document Key",
            };
            fields.Add(documentKey);

            var documentSubKey = new DbFindField
            {
                ColumnAlias = "U_DocumentSubKey",
                ColumnDescription = "Document SubKey",
            };
            fields.Add(documentSubKey);

            var itemCode = new DbFindField
            {
                ColumnAlias = "U_ItemCode",
                ColumnDescription = "Item Code",
            };
            fields.Add(itemCode);

            var itemGroup = new DbFindField
            {
                ColumnAlias = "U_ItemGroup",
                ColumnDescription = "Item Group",
            };
            fields.Add(itemGroup);

            // The alias U_DistNumber is paired with the description "Weight". Only the alias ties
            // this entry to a column.
            var weight = new DbFindField
            {
                ColumnAlias = "U_DistNumber",
                ColumnDescription = "Weight",
            };
            fields.Add(weight);

            var cardCode = new DbFindField
            {
                ColumnAlias = "U_CardCode",
                ColumnDescription = "Card Code",
            };
            fields.Add(cardCode);

            var cardGroup = new DbFindField
            {
                ColumnAlias = "U_CardGroup",
                ColumnDescription = "Card Group",
            };
            fields.Add(cardGroup);

            // The same U_TemplateCode alias carries the description "Rule Index" in the parameter
            // mapper list and "Template Code" here.
            var templateCode = new DbFindField
            {
                ColumnAlias = "U_TemplateCode",
                ColumnDescription = "Template Code",
            };
            fields.Add(templateCode);

            var header = new DbFindField
            {
                ColumnAlias = "U_Header",
                ColumnDescription = "Header",
            };
            fields.Add(header);
            return fields;
        }

        /// <summary>
        /// The only object in this class built as boud_MasterData rather than boud_Document. It
        /// binds CT_LP_TPDI, and its log table resolves to ACT_LP_TPDI.
        /// </summary>
        public static DbUdo BuildTemplateRulesDetailsUdo()
        {
            return new DbUdo
            {
                TableName = "CT_LP_TPDI",
                Code = "CT_LP_TPDI_JOURNAL",
                Name = "Template Details Object",
                ObjectType = SAPbobsCOM.BoUDOObjType.boud_MasterData,
                CanCancel = SAPbobsCOM.BoYesNoEnum.tYES,
                CanClose = SAPbobsCOM.BoYesNoEnum.tYES,
                ManageSeries = SAPbobsCOM.BoYesNoEnum.tNO,
                CanFind = SAPbobsCOM.BoYesNoEnum.tYES,
                CanLog = SAPbobsCOM.BoYesNoEnum.tYES,
                LogTableName = "A" + "CT_LP_TPDI",
            };
        }

        /// <summary>
        /// Master-data tables in SAP Business One are keyed by Code rather than DocEntry and
        /// DocNum, so the single find column here is Code.
        /// </summary>
        public static IEnumerable<DbFindField> BuildTemplateRulesDetailsFindFields()
        {
            var fields = new List<DbFindField>();

            var code = new DbFindField
            {
                ColumnAlias = "Code",
                ColumnDescription = "Code",
            };
            fields.Add(code);

            return fields;
        }

        /// <summary>
        /// Transaction types object on CT_LP_TSTS, using the same flag set as the other document
        /// objects.
        /// </summary>
        public static DbUdo BuildTransactionTypesUdo()
        {
            return new DbUdo
            {
                TableName = "CT_LP_TSTS",
                Code = "CT_LP_TSTS_JOURNAL",
                Name = "Transaction Types Object",
                ObjectType = SAPbobsCOM.BoUDOObjType.boud_Document,
                CanCancel = SAPbobsCOM.BoYesNoEnum.tYES,
                CanClose = SAPbobsCOM.BoYesNoEnum.tYES,
                ManageSeries = SAPbobsCOM.BoYesNoEnum.tNO,
                CanFind = SAPbobsCOM.BoYesNoEnum.tYES,
                CanLog = SAPbobsCOM.BoYesNoEnum.tYES,
                LogTableName = "A" + "CT_LP_TSTS",
            };
        }

        /// <summary>
        /// Returns an empty list because nothing is added before the return. A caller looping over
        /// the result does no work for this object.
        /// </summary>
        public static IEnumerable<DbFindField> BuildTransactionTypesFindFields()
        {
            var fields = new List<DbFindField>();

            return fields;
        }
    }
}
