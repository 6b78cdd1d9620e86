/*
 * Builds the definitions of user fields for SAP Business One tables and returns them as lists that
 * other code reads. Each static method covers one table named in TableName: the configuration,
 * trigger, request-query, template, report-document, parameter-mapper and transaction-type tables,
 * and single fields on the system tables OHEM and OUDG. Each method creates a new List<DBField>,
 * fills it with DBField objects set through object initializers, and returns it fully built, so
 * calls share no state and nothing is written to a database here. Some groups point at tables
 * built by other methods through LinkedTable. The parameter mapper and template rules point at the
 * template-definition table, and the report-document custom rules point at the report-document
 * rules table.
 */
using CylaLia.LabelPrinting.Database.SAPSetup;
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Database.SAPDBSetup.Infrastructure
{
    /// <summary>
    /// Has no fields or instance state, and every member is a static factory, so the methods can be
    /// called in any order and any number of times. Each call returns new DBField objects, so
    /// changing an object from one call does not touch another call's result.
    /// </summary>
    public class FieldBuilder
    {
        
        /// <summary>
        /// Returns the four columns of the configuration table, all set to IsMandatory tYES. The
        /// two numeric columns are one-digit flags with defaults, so a row created without them
        /// reads UseProcedures 0 and IsEnabled 1.
        /// </summary>
        public static IEnumerable<DBField> BuildConfigurationFields()
        {
            // Fields go into the list in the order they are added, and a consumer that walks the
            // result in order meets CurrentVersion first and IsEnabled last.
            List<DBField> loGeneratedFields = new List<DBField>();
            

            // Alphanumeric with EditSize 50, so a version string longer than 50 characters does
            // not fit this column.
            DBField currentVersion = new DBField
            {
                Name = "CurrentVersion",
                Description = "App's version",
                Type = BoFieldTypes.db_Alpha,
                EditSize = 50,

                IsMandatory = BoYesNoEnum.tYES,

                TableName = "@CT_LP_CONF"
            };

            loGeneratedFields.Add(currentVersion);

            // Twice as wide as CurrentVersion, so a server address of up to 100 characters fits.
            DBField printingServer = new DBField
            {
                Name = "PrintingServer",
                Description = "Server Address",
                Type = BoFieldTypes.db_Alpha,
                EditSize = 100,
                                                
                IsMandatory = BoYesNoEnum.tYES,

                TableName = "@CT_LP_CONF"
            };

            loGeneratedFields.Add(printingServer);

            // A db_Numeric with EditSize 1 holds a single digit, so the column can store 0 to 9.
            // The "0" default means procedures are off until a row sets otherwise.
            DBField useProcedures = new DBField
            {
                Name = "UseProcedures",
                Description = "Use Procedures",
                Type = BoFieldTypes.db_Numeric,
                EditSize = 1,

                IsMandatory = BoYesNoEnum.tYES,
                DefaultValue = "0",
                TableName = "@CT_LP_CONF"
            };

            loGeneratedFields.Add(useProcedures);

            // Same shape as UseProcedures but with default "1", so the service counts as on in a
            // row that never sets it.
            DBField isEnabled = new DBField
            {
                Name = "IsEnabled",
                Description = "Is Service Enabled",
                Type = BoFieldTypes.db_Numeric,
                EditSize = 1,

                IsMandatory = BoYesNoEnum.tYES,
                DefaultValue = "1",
                TableName = "@CT_LP_CONF"
            };

            loGeneratedFields.Add(isEnabled);


            // The list is filled before it is returned, so there is no deferred enumeration: every
            // pass over the result sees the same four objects.
            return loGeneratedFields;
        }

        /// <summary>
        /// Adds one column to OHEM, the employee master table of SAP Business One. The name has no
        /// "@" because OHEM is a system table and not a user-defined one.
        /// </summary>
        public static IEnumerable<DBField> BuildEmployeesFields()
        {
            List<DBField> loGeneratedFields = new List<DBField>();

            // Mandatory, alphanumeric and 100 characters wide. The OUDG column built in
            // BuildUsersFields is only 50 wide, so a printer name of 51 to 100 characters fits
            // here but not there.
            DBField printer = new DBField
            {
                Name = "Printer",
                Description = "SelectedPrinter",
                Type = BoFieldTypes.db_Alpha,
                EditSize = 100,

                IsMandatory = BoYesNoEnum.tYES,

                TableName = "OHEM"
            };
            loGeneratedFields.Add(printer);

            return loGeneratedFields;
        }

        /// <summary>
        /// Returns eight columns for the event-trigger table. Only Employee and EmployeeDepartment
        /// are mandatory, and the other six are optional alphanumeric columns of width 50.
        /// </summary>
        public static IEnumerable<DBField> BuildEventTriggersFields()
        {
            List<DBField> loGeneratedFields = new List<DBField>();

            // The only column in this group with PrimaryKey set. It is numeric with EditSize 11,
            // the same as EmployeeDepartment.
            DBField employee = new DBField
            {
                Name = "Employee",
                Description = "Employee Id",
                Type = BoFieldTypes.db_Numeric,
                PrimaryKey = true,
                EditSize = 11,

                IsMandatory = BoYesNoEnum.tYES,
                TableName = "@CT_LP_ETRG"
            };
            loGeneratedFields.Add(employee);

            // Mandatory like Employee but without PrimaryKey, so it stays an ordinary numeric
            // column of width 11.
            DBField employeeDepartment = new DBField
            {
                Name = "EmployeeDepartment",
                Description = "Employee Department",
                Type = BoFieldTypes.db_Numeric,

                EditSize = 11,

                IsMandatory = BoYesNoEnum.tYES,
                TableName = "@CT_LP_ETRG"
            };
            loGeneratedFields.Add(employeeDepartment);

            // Optional: no IsMandatory is set here, so it stays at whatever DBField uses when the
            // property is not set.
            DBField objectType = new DBField
            {
                Name = "ObjectType",
                Description = "Object Type",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,

                TableName = "@CT_LP_ETRG"
            };
            loGeneratedFields.Add(objectType);

            // SAP, PDC, WMS and PF are four columns with identical settings that differ only in
            // name. The same four names come back as the UsedIn flags of the request-query table.
            DBField sap = new DBField
            {
                Name = "SAP",
                Description = "SAP",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,

                TableName = "@CT_LP_ETRG"
            };
            loGeneratedFields.Add(sap);


            DBField pdc = new DBField
            {
                Name = "PDC",
                Description = "PDC",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,

                TableName = "@CT_LP_ETRG"
            };
            loGeneratedFields.Add(pdc);


            DBField wms = new DBField
            {
                Name = "WMS",
                Description = "WMS",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,

                TableName = "@CT_LP_ETRG"
            };
            loGeneratedFields.Add(wms);

            DBField pf = new DBField
            {
                Name = "PF",
                Description = "PF",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,

                TableName = "@CT_LP_ETRG"
            };
            loGeneratedFields.Add(pf);

            // The column is created under the Name value PrintLayout. The variable name
            // defaultLabelPrint plays no part in the stored column.
            DBField defaultLabelPrint = new DBField
            {
                Name = "PrintLayout",
                Description = "Print Layout",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,


                TableName = "@CT_LP_ETRG"
            };
            loGeneratedFields.Add(defaultLabelPrint);

            // Returns the eight event-trigger columns in the order they were added.
            return loGeneratedFields;
        }

        /// <summary>
        /// The fields of the automatic triggers (019's AutoTriggersTR): sized as the same fields of
        /// "@CT_LP_RDOR", the two queries as memos.
        /// </summary>
        public static IEnumerable<DBField> BuildAutoTriggersFields()
        {
            // Three alphanumeric columns followed by two memo columns; none of them sets
            // IsMandatory.
            List<DBField> loGeneratedFields = new List<DBField>();

            // Widths here are 50, 50 and 100 for TransactionType, Requester and PrinterCode. A
            // change to one of these widths in BuildReportDocumentRulesFields needs the same
            // change here to keep the two tables alike.
            DBField tranType = new DBField
            {
                Name = "TransactionType",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                Description = "TransactionType",

                TableName = "@CT_LP_ATRG"
            };
            loGeneratedFields.Add(tranType);

            DBField requester = new DBField
            {
                Name = "Requester",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                Description = "Requester",

                TableName = "@CT_LP_ATRG"
            };
            loGeneratedFields.Add(requester);

            DBField printercode = new DBField
            {
                Name = "PrinterCode",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 100,
                Description = "Printer Code",

                TableName = "@CT_LP_ATRG"
            };
            loGeneratedFields.Add(printercode);

            // Plain alphanumeric of width 50 with no LinkedTable, so nothing links it to the
            // request-query table. Any match with a request-query code has to be handled by the
            // code that reads it.
            DBField requestQueryCode = new DBField
            {
                Name = "RequestQueryCode",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                Description = "Request Query Code",

                TableName = "@CT_LP_ATRG"
            };
            loGeneratedFields.Add(requestQueryCode);

            // Memo columns have no EditSize set, which suits long text such as a full SQL
            // statement that would not fit a 50- or 100-character alphanumeric column.
            DBField surveillanceQuery = new DBField
            {
                Name = "SurveillanceQuery",
                Type = BoFieldTypes.db_Memo,

                Description = "Surveillance Query",

                TableName = "@CT_LP_ATRG"
            };
            loGeneratedFields.Add(surveillanceQuery);

            DBField postWorkoutQuery = new DBField
            {
                Name = "PostWorkoutQuery",
                Type = BoFieldTypes.db_Memo,

                Description = "Post Workout Query",

                TableName = "@CT_LP_ATRG"
            };
            loGeneratedFields.Add(postWorkoutQuery);

            return loGeneratedFields;
        }

        public static IEnumerable<DBField> BuildReportParameterMapperFields()
        {
            List<DBField> loGeneratedFields = new List<DBField>();

            // PrimaryKey and IsMandatory are both set, so this is the column that identifies a
            // parameter-mapping row in this table.
            DBField templateCode = new DBField
            {
                Name = "DocCode",
                Description = "Doc Index",
                Type = BoFieldTypes.db_Alpha,
                PrimaryKey = true,

                EditSize = 50,

                IsMandatory = BoYesNoEnum.tYES,
                TableName = "@CT_LP_RPMP"
            };
            loGeneratedFields.Add(templateCode);

            // Mandatory and alphanumeric of width 50, laid out the same as the ParameterName
            // column built for @CT_LP_PRMP.
            DBField parameterName = new DBField
            {
                Name = "ParameterName",
                Description = "Transaction Type",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,

                IsMandatory = BoYesNoEnum.tYES,

                TableName = "@CT_LP_RPMP"
            };
            loGeneratedFields.Add(parameterName);

            // Only 10 characters wide, so it holds a short type tag and not a full description.
            // The value itself goes into the memo column below.
            DBField type = new DBField
            {
                Name = "Type",
                Description = "Type",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 10,

                TableName = "@CT_LP_RPMP"
            };
            loGeneratedFields.Add(type);

            // Memo with SubType st_None set explicitly, so the column takes free text of any form
            // rather than a formatted subtype.
            DBField value = new DBField
            {
                Name = "Value",
                Description = "Value",
                Type = BoFieldTypes.db_Memo,
                SubType = BoFldSubTypes.st_None,

                TableName = "@CT_LP_RPMP"
            };
            loGeneratedFields.Add(value);
            return loGeneratedFields;
        }
       

        public static IEnumerable<DBField> BuildParameterMapperFields()
        {
            List<DBField> loGeneratedFields = new List<DBField>();

            // LinkedTable is written as CT_LP_TPLD without the "@" that TableName values carry,
            // which is the form SAP Business One uses for a link to a user table. That link needs
            // the template-definition table built from BuildTemplateDefinitionFields to exist when
            // this field is created.
            DBField templateCode = new DBField
            {
                Name = "TemplateCode",
                Description = "Rule Index",
                Type = BoFieldTypes.db_Alpha,
                PrimaryKey = true,

                EditSize = 50,

                IsMandatory = BoYesNoEnum.tYES,
                LinkedTable = "CT_LP_TPLD",

                TableName = "@CT_LP_PRMP"
            };
            loGeneratedFields.Add(templateCode);

            // Mandatory, so every mapping row has to name its parameter alongside the TemplateCode
            // key.
            DBField parameterName = new DBField
            {
                Name = "ParameterName",
                Description = "Transaction Type",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,

                IsMandatory = BoYesNoEnum.tYES,

                TableName = "@CT_LP_PRMP"
            };
            loGeneratedFields.Add(parameterName);

            DBField type = new DBField
            {
                Name = "Type",
                Description = "Type",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 10,                

                TableName = "@CT_LP_PRMP"
            };
            loGeneratedFields.Add(type);

            // Same memo settings as the Value column of @CT_LP_RPMP, so the two tables store
            // parameter values alike.
            DBField value = new DBField
            {
                Name = "Value",
                Description = "Value",
                Type = BoFieldTypes.db_Memo,
                SubType = BoFldSubTypes.st_None,

                TableName = "@CT_LP_PRMP"
            };
            loGeneratedFields.Add(value);
            return loGeneratedFields;
        }


        /// <summary>
        /// Returns three columns for the custom rules of report documents: a rule name, a memo
        /// query and a reference to the report-document rules table.
        /// </summary>
        public static IEnumerable<DBField> BuildReportDocumentCustomRulesFields()
        {

            List<DBField> loGeneratedFields = new List<DBField>();

            DBField rulename = new DBField
            {
                Name = "RuleName",
                Type = BoFieldTypes.db_Alpha,


                EditSize = 100,
                Description = "Name",
                TableName = "@CT_LP_RDCR"
            };
            loGeneratedFields.Add(rulename);

            // Memo without EditSize, so the rule's query text has no fixed width limit here.
            DBField query = new DBField
            {
                Name = "Query",
                Type = BoFieldTypes.db_Memo,

                Description = "Query",

                TableName = "@CT_LP_RDCR"
            };
            loGeneratedFields.Add(query);          

            // Links to CT_LP_RDOR, the table whose columns BuildReportDocumentRulesFields returns.
            // That table has to exist before this field is created, and the field's values are
            // then meant to be its codes.
            DBField reportCode = new DBField
            {
                Name = "ReportCode",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                LinkedTable = "CT_LP_RDOR",
                Description = "Report Document Code Reference",

                TableName = "@CT_LP_RDCR"
            };
            loGeneratedFields.Add(reportCode);
            return loGeneratedFields;
        }
        /// <summary>
        /// Returns eight columns for the request-query table: two memo query strings, a
        /// TransactionType and five one-character flags.
        /// </summary>
        public static IEnumerable<DBField> BuildRequestQueryFields()
        {

            List<DBField> loGeneratedFields = new List<DBField>();
            

            // The add query and the update query are both memo columns with SubType st_None. The
            // table stores separate SQL text for adding and for updating.
            DBField addQuery = new DBField
            {
                Name = "AddQuery",
                Description = "Add Query string",
                Type = BoFieldTypes.db_Memo,
                SubType = BoFldSubTypes.st_None,

                TableName = "@CT_LP_RQRY"
            };

            loGeneratedFields.Add(addQuery);

            DBField updateQuery = new DBField
            {
                Name = "UpdateQuery",
                Description = "Update Query string",
                Type = BoFieldTypes.db_Memo,
                SubType = BoFldSubTypes.st_None,

                TableName = "@CT_LP_RQRY"

            };

            loGeneratedFields.Add(updateQuery);


            // A mandatory single-character alphanumeric with default "0", so a row that never sets
            // the flag still has a value.
            DBField isUpdatable = new DBField
            {
                Name = "IsUpdatable",
                Description = "T - yes, N - no",

                EditSize = 1,

                Type = BoFieldTypes.db_Alpha,

                DefaultValue = "0",

                IsMandatory = BoYesNoEnum.tYES,
                TableName = "@CT_LP_RQRY"
            };

            loGeneratedFields.Add(isUpdatable);

            // 100 characters wide, while the TransactionType columns in the trigger, rule and
            // report tables are 50 wide. A value of 51 to 100 characters fits here but not in
            // those columns.
            DBField transactionType = new DBField
            {
                Name = "TransactionType",
                Description = "Transaction Type",

                EditSize = 100,

                Type = BoFieldTypes.db_Alpha,


                IsMandatory = BoYesNoEnum.tYES,
                TableName = "@CT_LP_RQRY"
            };

            loGeneratedFields.Add(transactionType);

            // UsedInSAP, UsedInWMS, UsedInPDC and UsedInPF share one pattern: mandatory, one
            // character and default "0". Each row therefore has all four flags filled, and a new
            // row starts as "0" for each of them.
            DBField UsedInSAP = new DBField
            {
                Name = "UsedInSAP",
                Description = "Used in SAP",

                EditSize = 1,

                DefaultValue = "0",
                Type = BoFieldTypes.db_Alpha,

                IsMandatory = BoYesNoEnum.tYES,
                TableName = "@CT_LP_RQRY"
            };

            loGeneratedFields.Add(UsedInSAP);

            DBField UsedInWMS = new DBField
            {
                Name = "UsedInWMS",
                Description = "Used in WMS",

                EditSize = 1,

                DefaultValue = "0",
                Type = BoFieldTypes.db_Alpha,

                IsMandatory = BoYesNoEnum.tYES,
                TableName = "@CT_LP_RQRY"
            };

            loGeneratedFields.Add(UsedInWMS);

            DBField UsedInPDC = new DBField
            {
                Name = "UsedInPDC",
                Description = "Used in PDC",

                EditSize = 1,

                DefaultValue = "0",
                Type = BoFieldTypes.db_Alpha,

                IsMandatory = BoYesNoEnum.tYES,
                TableName = "@CT_LP_RQRY"
            };

            loGeneratedFields.Add(UsedInPDC);


            DBField UsedInPF = new DBField
            {
                Name = "UsedInPF",
                Description = "Used in PF",

                EditSize = 1,

                DefaultValue = "0",
                Type = BoFieldTypes.db_Alpha,

                IsMandatory = BoYesNoEnum.tYES,
                TableName = "@CT_LP_RQRY"
            };

            loGeneratedFields.Add(UsedInPF);

            return loGeneratedFields;
        }
        public static IEnumerable<DBField> BuildTemplateDefinitionFields()
        {
            List<DBField> loGeneratedFields = new List<DBField>();

            // Mandatory, 100 characters wide.
            DBField name = new DBField
            {
                Name = "Name",
                Description = "Name",

                EditSize = 100,

                Type = BoFieldTypes.db_Alpha,

                IsMandatory = BoYesNoEnum.tYES,

                TableName = "@CT_LP_TPLD"
            };

            loGeneratedFields.Add(name);

            // The widest alphanumeric column in this group at 200 characters, and mandatory as
            // well, so every template has to carry a description.
            DBField desc = new DBField
            {
                Name = "Desc",
                Description = "Template Description",

                EditSize = 200,

                Type = BoFieldTypes.db_Alpha,

                IsMandatory = BoYesNoEnum.tYES,

                TableName = "@CT_LP_TPLD"
            };

            loGeneratedFields.Add(desc);

            return loGeneratedFields;
        }

        /// <summary>
        /// Returns 22 columns for the report-document rules table and sets IsMandatory on none of
        /// them. They hold matching criteria (transaction type, requester, employee, user, document
        /// type, card), printer settings, a report, three Y/N flags and mail settings.
        /// </summary>
        public static IEnumerable<DBField> BuildReportDocumentRulesFields()
        {
            List<DBField> loGeneratedFields = new List<DBField>();

            DBField rulename = new DBField
            {
                Name = "RuleName",
                Type = BoFieldTypes.db_Alpha,


                EditSize = 100,
                Description = "Name",
                TableName = "@CT_LP_RDOR"
            };
            loGeneratedFields.Add(rulename);

            // TransactionType and Requester both use width 50, matching the same columns in the
            // automatic-trigger and template-rule tables.
            DBField tranType = new DBField
            {
                Name = "TransactionType",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                Description = "TransactionType",

                TableName = "@CT_LP_RDOR"
            };
            loGeneratedFields.Add(tranType);

            DBField requester = new DBField
            {
                Name = "Requester",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                Description = "Application Name on wich created this",

                TableName = "@CT_LP_RDOR"
            };
            loGeneratedFields.Add(requester);


            // EmpID and UserSign are numeric and set no EditSize, so their width is whatever
            // DBField supplies when none is given.
            DBField empID = new DBField
            {
                Name = "EmpID",
                Type = BoFieldTypes.db_Numeric,

                Description = "Employee ID",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(empID);


            DBField usersign = new DBField
            {
                Name = "UserSign",
                Type = BoFieldTypes.db_Numeric,

                Description = "SAP User",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(usersign);

            DBField doctype = new DBField
            {
                Name = "DocumentType",
                Type = BoFieldTypes.db_Alpha,
                EditSize = 50,
                Description = "Document Type",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(doctype);

            // CardCode and CardGroup are 20 characters wide, the same as the columns of the same
            // name built for @CT_LP_TPLR.
            DBField cardcode = new DBField
            {
                Name = "CardCode",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 20,
                Description = "CardCode",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(cardcode);

            DBField cardgroup = new DBField
            {
                Name = "CardGroup",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 20,
                Description = "card Group Code",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(cardgroup);


            // PrinterCode holds a fixed printer of up to 100 characters. The PrinterQuery memo
            // after it is a separate column for query text.
            DBField printercode = new DBField
            {
                Name = "PrinterCode",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 100,
                Description = "",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(printercode);

            DBField printquery = new DBField
            {
                Name = "PrinterQuery",
                Type = BoFieldTypes.db_Memo,


                Description = "printer Query",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(printquery);


            DBField report = new DBField
            {
                Name = "Report",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 100,
                Description = "Report",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(report);


            // SendEmail, AttachPDFToReqDoc and Enabled are one-character flags with no
            // DefaultValue, unlike the flags of the request-query table. A row that never sets
            // them may hold no value, so reading code has to handle that case as well as Y and N.
            DBField sendemail = new DBField
            {
                Name = "SendEmail",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 1,
                Description = "Y-Yes N-No",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(sendemail);

            DBField attach = new DBField
            {
                Name = "AttachPDFToReqDoc",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 1,
                Description = "Y-Yes N-No",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(attach);

            DBField Enabled = new DBField
            {
                Name = "Enabled",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 1,

                Description = "Y-Yes N-No",
                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(Enabled);


            // Numeric with no EditSize and no default, so a rule may carry no mail account at all.
            DBField emailaccount = new DBField
            {
                Name = "EmailAccount",
                Type = BoFieldTypes.db_Numeric,


                Description = "",
                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(emailaccount);


            // Each mail part is stored twice: MTo, MCC, MSubject and MBody as memo text, and
            // MToQuery, MCCQuery and MSubjectQuery as memo query text. The body has no query
            // column in this list.
            DBField mto = new DBField
            {
                Name = "MTo",
                Type = BoFieldTypes.db_Memo,


                Description = "Mail To",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(mto);

            DBField mtoquery = new DBField
            {
                Name = "MToQuery",
                Type = BoFieldTypes.db_Memo,


                Description = "Mail To Query",


                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(mtoquery);

            DBField mcc = new DBField
            {
                Name = "MCC",
                Type = BoFieldTypes.db_Memo,


                Description = "Mail CC",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(mcc);

            DBField mccquery = new DBField
            {
                Name = "MCCQuery",
                Type = BoFieldTypes.db_Memo,


                Description = "Mail CC Query",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(mccquery);


            DBField msubject = new DBField
            {
                Name = "MSubject",
                Type = BoFieldTypes.db_Memo,


                Description = "Mail Subject",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(msubject);

            DBField msubjectquery = new DBField
            {
                Name = "MSubjectQuery",
                Type = BoFieldTypes.db_Memo,


                Description = "Mail Subject Query",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(msubjectquery);

            DBField mbody = new DBField
            {
                Name = "MBody",
                Type = BoFieldTypes.db_Memo,


                Description = "mail Body",

                TableName = "@CT_LP_RDOR"
            };

            loGeneratedFields.Add(mbody);

            // Returns the 22 report-rule columns in the order they were added.
            return loGeneratedFields;
        }

        /// <summary>
        /// Returns 18 columns for the template-rule table. RuleIndex is the only mandatory one; the
        /// rest are optional matching criteria, two flags and a link to a template definition.
        /// </summary>
        public static IEnumerable<DBField> BuildTemplateRulesFields()
        {
            List<DBField> loGeneratedFields = new List<DBField>();

            // Numeric and mandatory without EditSize, so its width is left to DBField while every
            // rule row must still carry an index.
            DBField ruleIndex = new DBField
            {
                Name = "RuleIndex",
                Type = BoFieldTypes.db_Numeric,

                Description = "Rule Index",
                IsMandatory = BoYesNoEnum.tYES,

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(ruleIndex);

            DBField tranType = new DBField
            {
                Name = "TransactionType",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                Description = "TransactionType",

                TableName = "@CT_LP_TPLR"
            };
            loGeneratedFields.Add(tranType);

            DBField requester = new DBField
            {
                Name = "Requester",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                Description = "Application Name",

                TableName = "@CT_LP_TPLR"
            };
            loGeneratedFields.Add(requester);


            DBField empID = new DBField
            {
                Name = "EmpID",
                Type = BoFieldTypes.db_Numeric,

                Description = "Employee ID",

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(empID);


            DBField usersign = new DBField
            {
                Name = "UserSign",
                Type = BoFieldTypes.db_Numeric,

                Description = "SAP User",

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(usersign);

            DBField doctype = new DBField
            {
                Name = "DocumentType",
                Type = BoFieldTypes.db_Alpha,
                EditSize = 50,
                Description = "Document Type",

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(doctype);

            // DocumentKey and DocumentSubKey are both alphanumeric of width 50, so a document can
            // be matched at two levels of key.
            DBField dockey = new DBField
            {
                Name = "DocumentKey",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                Description = "Document Code",

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(dockey);

            DBField docSubKey = new DBField
            {
                Name = "DocumentSubKey",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                Description = "Document SubKey",

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(docSubKey);
            // ItemCode is 100 characters wide while ItemGroup is 50.
            DBField itemCode = new DBField
            {
                Name = "ItemCode",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 100,
                Description = "ItemCode",

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(itemCode);
            DBField itemGroup = new DBField
            {
                Name = "ItemGroup",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                Description = "ItemGroup",

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(itemGroup);
            DBField distNumber = new DBField
            {
                Name = "DistNumber",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                Description = "Weight",

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(distNumber);

            DBField cardcode = new DBField
            {
                Name = "CardCode",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 20,
                Description = "Card Code",

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(cardcode);

            DBField cardgroup = new DBField
            {
                Name = "CardGroup",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 20,
                Description = "Card Group Code",

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(cardgroup);

            // A one-character flag with default "N", so a rule row that does not set it reads "N".
            DBField ignoreAllOthers = new DBField
            {
                Name = "IgnoreAllOthers",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 1,
                DefaultValue = "N",
                Description = "Ignore all",

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(ignoreAllOthers);
            // Uses the same link to CT_LP_TPLD as the parameter mapper's TemplateCode, so both
            // tables refer to the same template definitions. The definition table needs to exist
            // before this field is created.
            DBField templateCode = new DBField
            {
                Name = "TemplateCode",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                LinkedTable = "CT_LP_TPLD",
                Description = "Template Code Reference",

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(templateCode);

            DBField uom = new DBField
            {
                Name = "UoM",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,
                Description = "Unit of Measure",

                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(uom);


            // Another one-character flag, but its default is "F" where IgnoreAllOthers uses "N".
            // Code that reads both flags has to check for each one's own letters.
            DBField header = new DBField
            {
                Name = "Header",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 1,
                DefaultValue = "F",

                Description = "Header Yes=T",
                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(header);



            // WhsCode is only 10 characters wide, while Branch below allows 100.
            DBField whscode = new DBField
            {
                Name = "WhsCode",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 10,

                Description = "WhsCode",
                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(whscode);

            DBField branch = new DBField
            {
                Name = "Branch",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 100,

                Description = "Branch",
                TableName = "@CT_LP_TPLR"
            };

            loGeneratedFields.Add(branch);
            // Returns the 18 template-rule columns in the order they were added.
            return loGeneratedFields;
        }

        public static IEnumerable<DBField> BuildTemplateRulesDetailsFields()
        {
            List<DBField> loGeneratedFields = new List<DBField>();


            // At 200 characters it is the widest alphanumeric column in the file, so a key can be
            // long while the value it pairs with goes into the memo column.
            DBField Key = new DBField
            {
                Name = "Key",
                Description = "Key",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 200,

                IsMandatory = BoYesNoEnum.tYES,


                TableName = "@CT_LP_TPDI"
            };

            loGeneratedFields.Add(Key);

            DBField Value = new DBField
            {
                Name = "Value",
                Description = "Value",
                Type = BoFieldTypes.db_Memo,
                IsMandatory = BoYesNoEnum.tYES,

                TableName = "@CT_LP_TPDI"
            };

            loGeneratedFields.Add(Value);

            // Type and RuleType share the same settings: mandatory, 30 characters wide.
            DBField type = new DBField
            {
                Name = "Type",
                Description = "Type",
                Type = BoFieldTypes.db_Alpha,


                EditSize = 30,

                IsMandatory = BoYesNoEnum.tYES,
                TableName = "@CT_LP_TPDI"
            };

            loGeneratedFields.Add(type);

            DBField rtype = new DBField
            {
                Name = "RuleType",
                Description = "Rule Type",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 30,

                IsMandatory = BoYesNoEnum.tYES,
                TableName = "@CT_LP_TPDI"
            };

            loGeneratedFields.Add(rtype);
            // Called IsChecked but set up as a mandatory 100-character alphanumeric column rather
            // than a one-character flag, so any text up to 100 characters fits.
            DBField IsChecked = new DBField
            {
                Name = "IsChecked",
                Description = "IsChecked",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 100,

                IsMandatory = BoYesNoEnum.tYES,

                TableName = "@CT_LP_TPDI"
            };

            loGeneratedFields.Add(IsChecked);

            return loGeneratedFields;
        }

        public static IEnumerable<DBField> BuildTransactionTypesFields()
        {
            List<DBField> loGeneratedFields = new List<DBField>();


            DBField name = new DBField
            {
                Name = "Name",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 100,
                Description = "Name",
                IsMandatory = BoYesNoEnum.tYES,
                TableName = "@CT_LP_TSTS"
            };

            loGeneratedFields.Add(name);

            // Description here is both the column's Name and its Description property. It is 100
            // characters wide and optional.
            DBField description = new DBField
            {
                Name = "Description",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 100,
                Description = "Description",

                TableName = "@CT_LP_TSTS"
            };

            loGeneratedFields.Add(description);

            // FormType is 50 characters wide and optional.
            DBField ft = new DBField
            {
                Name = "FormType",
                Type = BoFieldTypes.db_Alpha,


                EditSize = 50,
                Description = "FormType",

                TableName = "@CT_LP_TSTS"
            };
            loGeneratedFields.Add(ft);


            return loGeneratedFields;
        }

        /// <summary>
        /// Adds one column to OUDG, a system table of SAP Business One, so the name is used without
        /// the "@" of the user tables.
        /// </summary>
        public static IEnumerable<DBField> BuildUsersFields()
        {
            List<DBField> loGeneratedFields = new List<DBField>();

            // Mandatory and 50 characters wide, half the width of the Printer column on OHEM from
            // BuildEmployeesFields.
            DBField printer = new DBField
            {
                Name = "UserPrinter",
                Description = "SelectedPrinter",
                Type = BoFieldTypes.db_Alpha,

                EditSize = 50,


                IsMandatory = BoYesNoEnum.tYES,

                TableName = "OUDG"
            };
            loGeneratedFields.Add(printer);

            return loGeneratedFields;
        }
    }
}
