/*
 * Checks and adjusts user-defined field values against their definitions, which are read from the
 * CUFD and UFD1 tables. A caller passes either a BusinessItem whose header holds a "Table" entry
 * plus name/value pairs, or a transaction type and property list; ValidatingUDFData maps the
 * transaction type to a table and wraps the properties into such an item. For each field,
 * LoadModel queries the definition and builds a UDFCorrectModel holding the field's type, size and
 * kind of validation. CheckingCorrectValue then rejects bad values, while CorrectUDFValue
 * truncates over-long values and writes them back. A failed check throws an exception whose
 * message carries the field name and a translated text.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.Tools.UDF;
using CylaLia.Tools.UDF.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;


using CylaLia.Base.Extensions;

namespace CylaLia.Base.UDF
{
    /// <summary>
    /// Reached through the lazily created Manager instance; the class keeps no per-call state, so
    /// each method works only on its arguments and the connection.
    /// </summary>
    public class UDFChecking
    {
        /// <summary>
        /// Backing store for Manager; it stays null until the first read of Manager creates the
        /// single instance.
        /// </summary>
        private static UDFChecking _manager { get; set; }
        public static UDFChecking Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new UDFChecking();
                }
                return _manager;
            }
        }

        #region Public method

        /// <summary>
        /// Maps docType to a table name, then copies each property's data type, name and value into
        /// a new BusinessItem. It runs ValidationData over that item and copies the possibly
        /// truncated values back into the original properties by name. Exceptions from
        /// ValidationData are not caught here, so an invalid value skips the copy-back and leaves
        /// udfs as they were.
        /// </summary>
        public void ValidatingUDFData(WMSConnection conn, UDFConfigReader.ConfigTransactionType docType, BusinessProperties udfs)
        {
            string table = string.Empty;
            // A docType with no mapping makes the mapper throw; the catch leaves table empty, so
            // the check below returns without validating anything.
            try
            {
                table = this.GetDocumentTableFromConfigTransactionType(docType);
            }
            catch (Exception)
            {
            }

            if (string.IsNullOrEmpty(table))
            {
                return;
            }

            CylaLia.WebAPI.Model.BusinessItem.BusinessItem udf = new CylaLia.WebAPI.Model.BusinessItem.BusinessItem();
            // ValidationData and CheckingValidData both read the table name from this "Table"
            // header entry, so it must be present before validation runs.
            udf["Table"] = table;
            // Each copy is a new BusinessProperty, so ValidationData changes the copies and not
            // the caller's properties until the copy-back below.
            udfs.ForEach(k =>
            {
                BusinessProperty d = new BusinessProperty();
                d.DataType = k.DataType;
                d.Name = k.Name;
                d.Value = k.Value;
                udf.Header.Add(d);
            });

            this.ValidationData(conn, udf);

            // Values are matched back by name, so a property whose value was truncated in
            // ValidationData now holds the shortened text.
            udfs.ForEach(k =>
            {
                k.Value = udf.Header[k.Name];
            });
        }

        /// <summary>
        /// Read-only check: loads each field's definition and throws on the first value that breaks
        /// its length, numeric, valid-value or rule constraint; values are never changed. A field
        /// with no definition row gives a null model and is passed over.
        /// </summary>
        public void CheckingValidData(WMSConnection conn, CylaLia.WebAPI.Model.BusinessItem.BusinessItem udfs)
        {
            string table = udfs.Header["Table"];

            foreach (var pair in udfs.Header)
            {
                //Skip working parameters
                if (UDFConfigReader.ListWorkingParameters.Contains(pair.Name))
                {
                    continue;
                }

                // LoadModel runs one query per field, plus a second for fields with listed values,
                // so the number of queries grows with the number of header entries.
                UDFCorrectModel udf = this.LoadModel(conn, table, pair.Name);
                if (udf != null)
                {
                    this.CheckingCorrectValue(udf, pair.Value, conn.Translator());
                }
            }
        }

        /// <summary>
        /// Same walk as CheckingValidData, but each value goes through CorrectUDFValue by ref. An
        /// over-long alpha or numeric value is truncated and written back into the header, while
        /// every other failure still throws.
        /// </summary>
        public void ValidationData(WMSConnection conn, CylaLia.WebAPI.Model.BusinessItem.BusinessItem udfs)
        {
            string table = udfs.Header["Table"];

            foreach (var pair in udfs.Header)
            {
                //Skip working parameters
                if (UDFConfigReader.ListWorkingParameters.Contains(pair.Name))
                {
                    continue;
                }

                UDFCorrectModel udf = this.LoadModel(conn, table, pair.Name);
                if (udf != null)
                {
                    // The header value is copied into a local because a property cannot be passed
                    // by ref; the assignment after the call stores the result back.
                    object value = pair.Value;
                    this.CorrectUDFValue(udf, ref value, conn.Translator());
                    pair.Value = value;
                }
            }
        }

        #endregion Public method

        #region Private method

        /// <summary>
        /// Builds a UDFCorrectModel from the CUFD row matched by table and alias, joined to UFD1 to
        /// count that field's listed values. When no row matches it logs an error and returns null,
        /// which both callers treat as "no checks for this field".
        /// </summary>
        public UDFCorrectModel LoadModel(WMSConnection conn, string tableName, string nameUDF)
        {
            UDFCorrectModel model = new UDFCorrectModel();
            // The GROUP BY collapses the left join to one row per field definition, so
            // CountValValue is the number of UFD1 values and is 0 when there are none. Table and
            // alias are embedded as quoted literals after EscapeSqlValue doubles their single
            // quotes.
            string buildQuery =
@"SELECT 
""TypeID"", 
""EditSize"",
COUNT(T1.""FldValue"") AS ""CountValValue"",
COALESCE(T0.""ValidRule"", '') AS ""ValidRule"",
T0.""RTable"" AS ""LinkedTable"",
T0.""FieldID""
FROM ""CUFD"" T0
    LEFT OUTER JOIN ""UFD1"" T1 ON T1.""FieldID"" = T0.""FieldID"" AND T1.""TableID"" = T0.""TableID""
WHERE T0.""TableID"" = '" + this.EscapeSqlValue(tableName) + @"' AND T0.""AliasID"" = '" + this.EscapeSqlValue(nameUDF) + @"'
GROUP BY T0.""TypeID"", T0.""EditSize"", T0.""ValidRule"", T0.""RTable"", T0.""FieldID""
";

            CylaLia.WebAPI.Model.BusinessItem.SimpleBusinessItem data = conn.ExecuteMultiFieldQuery(buildQuery);

            if(data.Header.Count == 0)
            {
                NLog.LogManager.GetLogger("CylaLia WMS Server").Error($"UDFChecking - LoadModel UDF {nameUDF} on Table {tableName} not exist");
                return null;
            }
            model.TableName = tableName;
            model.Name = nameUDF;
            // FieldID is kept so GetValidValueData can read this field's listed values from UFD1.
            model.FieldID = data.Header.GetValue<int>("FieldID");
            // EditSize becomes the maximum length enforced for alpha and numeric fields by both
            // checkers.
            model.Lenght = data.Header["EditSize"];
            model.Type = this.GetFieldType(data.Header["TypeID"]);
            // The validation kind must be set before GetValidationModel, which switches on it to
            // decide what, if anything, to load.
            model.ValidationType = this.GetDFieldValidationType(data);
            model.ValidationObject = this.GetValidationModel(conn, model, data);

            return model;
        }

        /// <summary>
        /// A null value passes with no checks. Otherwise the checks run in order: length (alpha and
        /// numeric only), numeric parse (numeric only), listed values, then rule; the first failure
        /// throws. Example: with Lenght 5 and value "ABCDEF", length 6 exceeds 5 and the method
        /// throws "Invalid string length".
        /// </summary>
        private void CheckingCorrectValue(UDFCorrectModel model, object value, CylaLia.Tools.Translations.Translator t)
        {
            if (value == null)
                return;

            //check length
            if (model.Type == BoFieldTypes.db_Alpha || BoFieldTypes.db_Numeric == model.Type)
            {
                // The length test uses the value's string form, so a numeric 1234.5 counts as six
                // characters, the separator included.
                if (model.Lenght < value.ToString().Length)
                {
                    throw new System.Exception($"{model.Name} - {t.Translate("Invalid string length")}");
                }
            }

            //Numeric type of value and content
            if (BoFieldTypes.db_Numeric == model.Type && !this.CheckingNumericValue(value.ToString()))
            {
                throw new System.Exception($"{model.Name} - {t.Translate("Invalid numeric value")}");
            }

            //Validation value based on Valid value
            if (model.ValidationType.Equals(UDFValidationTypeEnum.ValidValues) && !String.IsNullOrEmpty(value.ToString()))
            {
                List<string> valueList = model.ValidationObject as List<string>;
                var linqVal = valueList.Find(x => x == value.ToString());
                if (linqVal == null)
                    throw new System.Exception($"{model.Name} - {t.Translate("Invalid 'validValue' field value")}");
            }

            //Validation value based on validation rule
            if (model.ValidationType.Equals(UDFValidationTypeEnum.Advanced))
            {
                CheckingValidationRuleValue(model.ValidationObject as UDFValidationRuleModel, model.Type, value.ToString(), t);
            }
        }

        /// <summary>
        /// Runs the same checks in the same order as CheckingCorrectValue, except for the length
        /// step. Example: with Lenght 3 and value "12345", value becomes "123", and for a numeric
        /// field that text must still parse as a number.
        /// </summary>
        private void CorrectUDFValue(UDFCorrectModel model, ref object value, CylaLia.Tools.Translations.Translator t)
        {
            if (value == null)
                return;

            //check length
            if (model.Type == BoFieldTypes.db_Alpha || BoFieldTypes.db_Numeric == model.Type)
            {
                // Over-long alpha or numeric values are truncated, and the truncated value then
                // goes through the numeric, valid-value and rule checks below.
                // CheckingCorrectValue throws in the same case instead.
                if (model.Lenght < value.ToString().Length)
                {
                    value = value.ToString().Substring(0, Math.Min(model.Lenght, value.ToString().Length));
                }
            }

            //Numeric type of value and content
            if (BoFieldTypes.db_Numeric == model.Type && !this.CheckingNumericValue(value.ToString()))
            {
                throw new System.Exception($"{model.Name} - {t.Translate("Invalid numeric value")}");
            }

            //Validation value based on Valid value
            if (model.ValidationType.Equals(UDFValidationTypeEnum.ValidValues) && !String.IsNullOrEmpty(value.ToString()))
            {
                List<string> valueList = (model.ValidationObject as List<string>);
                string strValue = value.ToString();
                var linqVal = valueList.Find(x => x == strValue);

                if (linqVal == null)
                {
                    throw new System.Exception($"{model.Name} - {t.Translate("Invalid 'validValue' field value")}");
                }
            }

            //Validation value based on validation rule
            if (model.ValidationType.Equals(UDFValidationTypeEnum.Advanced))
            {
                CheckingValidationRuleValue( model.ValidationObject as UDFValidationRuleModel, model.Type, value.ToString(), t);
            }
        }

        /// <summary>
        /// Returns the list of allowed strings for ValidValues, a parsed rule for Advanced, and
        /// null for every other kind; the checkers cast ValidationObject back to the matching type.
        /// </summary>
        private object GetValidationModel(WMSConnection conn, UDFCorrectModel model, CylaLia.WebAPI.Model.BusinessItem.SimpleBusinessItem data)
        {
            switch (model.ValidationType)
            {
                case UDFValidationTypeEnum.ValidValues:
                    return this.GetValidValueData(conn, model);
                case UDFValidationTypeEnum.Advanced:
                    return this.GetValidRuleData(model, data.Header["ValidRule"]);
            }
            return null;
        }

        /// <summary>
        /// Reads every UFD1 value stored for the field's table and FieldID; the table name is
        /// escaped and quoted, while the integer FieldID is embedded directly.
        /// </summary>
        private List<string> GetValidValueData(WMSConnection conn, UDFCorrectModel model)
        {
            List<string> listValue = new List<string>();
            string queryValue = $@"
SELECT ""FldValue"" FROM ""UFD1"" 
WHERE ""TableID"" = '{this.EscapeSqlValue(model.TableName)}' AND ""FieldID"" = {model.FieldID}";
            int cnt;
            foreach (var pair in conn.ExecuteList(queryValue, out cnt))
            {
                listValue.Add(pair.Header.GetValue<string>("FldValue"));
            }
            return listValue;
        }

        /// <summary>
        /// Splits the stored rule text into its operator and operand and keeps a link to the model,
        /// so that error messages can name the field.
        /// </summary>
        private UDFValidationRuleModel GetValidRuleData(UDFCorrectModel model, string ruleDbValue)
        {
            return new UDFValidationRuleModel()
            {
                Rule = this.GetFieldRole(ruleDbValue),
                Value = this.GetValidationRuleValue(ruleDbValue),
                UDFCorrectModel = model
            };
        }

        /// <summary>
        /// Returns the text after the first '=', for example "sw=AB" gives "AB". With no '=',
        /// IndexOf returns -1 and the whole text is returned.
        /// </summary>
        private string GetValidationRuleValue(string ruleDbValue)
        {
            return ruleDbValue.Substring(ruleDbValue.IndexOf('=') + 1);

        }

        /// <summary>
        /// Precedence: a linked table wins over a rule, and a rule wins over listed values.
        /// Example: a field with a ValidRule and three UFD1 values is classed Advanced, so its
        /// listed values are never loaded or checked.
        /// </summary>
        private UDFValidationTypeEnum GetDFieldValidationType(CylaLia.WebAPI.Model.BusinessItem.SimpleBusinessItem data)
        {
            if (!String.IsNullOrEmpty(data.Header.GetValue<string>("LinkedTable")))
            {
                return UDFValidationTypeEnum.LinkedToEntities;
            }

            if (!String.IsNullOrEmpty(data.Header.GetValue<string>("ValidRule")))
            {
                return UDFValidationTypeEnum.Advanced;
            }

            if (data.Header.GetValue<int>("CountValValue") > 0)
            {
                return UDFValidationTypeEnum.ValidValues;
            }

            return UDFValidationTypeEnum.None;
        }

        /// <summary>
        /// Maps the one-letter TypeID code to a field type. Any code not listed, null included,
        /// falls back to Alpha, so unknown types get the alpha length check.
        /// </summary>
        private BoFieldTypes GetFieldType(string str)
        {
            switch (str)
            {
                case "A":
                    return BoFieldTypes.db_Alpha;
                case "D":
                    return BoFieldTypes.db_Date;
                case "B":
                    return BoFieldTypes.db_Float;
                case "N":
                    return BoFieldTypes.db_Numeric;
                case "M":
                    return BoFieldTypes.db_Memo;
            }
            return BoFieldTypes.db_Alpha;
        }

        /// <summary>
        /// Takes the lower-cased prefix up to and including the first '=' and maps it to a rule.
        /// Example: "MinL=3" gives "minl=", which is LenghtGreaterThanOrEqualTo. Text without '='
        /// yields an empty prefix, and every unknown prefix throws.
        /// </summary>
        private UDFValidationRuleEnum GetFieldRole(string str)
        {
            switch (str.ToLower(System.Globalization.CultureInfo.InvariantCulture).Substring(0, str.IndexOf('=') + 1))
            {
                case "sw=":
                    return UDFValidationRuleEnum.StartsWith;
                case "ew=":
                    return UDFValidationRuleEnum.EndsWith;
                case "con=":
                    return UDFValidationRuleEnum.Contains;
                case "ncon=":
                    return UDFValidationRuleEnum.DoesNotContain;
                case "len=":
                    return UDFValidationRuleEnum.LenghtEqualTo;
                case "minl=":
                    return UDFValidationRuleEnum.LenghtGreaterThanOrEqualTo;
                case "maxl=":
                    return UDFValidationRuleEnum.LenghtLessThanOrEqualTo;
                case "eq=":
                    return UDFValidationRuleEnum.EqualTo;
                case "ne=":
                    return UDFValidationRuleEnum.NotEqualTo;
                case "lt=":
                    return UDFValidationRuleEnum.LessThan;
                case "le=":
                    return UDFValidationRuleEnum.LessThanOrEqualTo;
                case "gt=":
                    return UDFValidationRuleEnum.GreaterThan;
                case "ge=":
                    return UDFValidationRuleEnum.GreaterThanOrEqualTo;
                case "bt=":
                    return UDFValidationRuleEnum.Between;
                case "nb=":
                    return UDFValidationRuleEnum.NotBetween;
            }
            throw new System.Exception("UDFValidationRuleEnum not found");
        }

        /// <summary>
        /// Maps a transaction type to the table name queried in CUFD. Document and line types map
        /// to different tables, and several pairs of types share one table. Types not listed throw,
        /// which ValidatingUDFData turns into a silent return.
        /// </summary>
        private string GetDocumentTableFromConfigTransactionType(UDFConfigReader.ConfigTransactionType docType)
        {
            switch (docType)
            {
                case UDFConfigReader.ConfigTransactionType.UDFDeliveryDoc:
                    return "ODLN";
                case UDFConfigReader.ConfigTransactionType.UDFDeliveryLine:
                    return "DLN1";
                case UDFConfigReader.ConfigTransactionType.UDFGoodsReceiptDoc:
                case UDFConfigReader.ConfigTransactionType.UDFSAPReceiptFromProductionDoc:
                    return "OIGN";
                case UDFConfigReader.ConfigTransactionType.UDFGoodsReceiptLine:
                case UDFConfigReader.ConfigTransactionType.UDFSAPReceiptFromProductionLine:
                    return "IGN1";
                case UDFConfigReader.ConfigTransactionType.UDFGoodsIssueDoc:
                case UDFConfigReader.ConfigTransactionType.UDFSAPIssueForProductionDoc:
                    return "OIGE";
                case UDFConfigReader.ConfigTransactionType.UDFGoodsIssueLine:
                case UDFConfigReader.ConfigTransactionType.UDFSAPIssueForProductionLine:
                    return "IGE1";
                case UDFConfigReader.ConfigTransactionType.UDFReturnDoc:
                    return "ORDN";
                case UDFConfigReader.ConfigTransactionType.UDFReturnLine:
                    return "RDN1";
                case UDFConfigReader.ConfigTransactionType.UDFStockTransferDoc:
                    return "OWTR";
                case UDFConfigReader.ConfigTransactionType.UDFStockTransferLine:
                    return "WTR1";
                case UDFConfigReader.ConfigTransactionType.UDFStockTransferRequestDoc:
                    return "OWTQ";
                case UDFConfigReader.ConfigTransactionType.UDFStockTransferRequestLine:
                    return "WTQ1";
                case UDFConfigReader.ConfigTransactionType.UDFPFPickOrderDoc:
                    return "OPOR";
                case UDFConfigReader.ConfigTransactionType.UDFPFPickOrderLine:
                    return "POR1";
                case UDFConfigReader.ConfigTransactionType.UDFPFPickReceiptDoc:
                    return "OPRE";
                case UDFConfigReader.ConfigTransactionType.UDFPFPickReceiptLine:
                    return "PRE1";
                case UDFConfigReader.ConfigTransactionType.UDFGPRODoc:
                    return "OPDN";
                case UDFConfigReader.ConfigTransactionType.UDFGPROLine:
                    return "PDN1";
            }
            throw new System.Exception("Invalid document type");
        }

        /// <summary>
        /// Maps a business object type to its header table name and throws for types not listed.
        /// </summary>
        private string GetDocumentTableFromDocType(BoObjectTypes docType)
        {
            switch (docType)
            {
                case BoObjectTypes.oCorrectionInvoice:
                    return "OCSI";
                case BoObjectTypes.oCorrectionInvoiceReversal:
                    return "OCSV";
                case BoObjectTypes.oCorrectionPurchaseInvoice:
                    return "OCPI";
                case BoObjectTypes.oCorrectionPurchaseInvoiceReversal:
                    return "OCPV";
                case BoObjectTypes.oCreditNotes:
                    return "ORIN";
                case BoObjectTypes.oDeliveryNotes:
                    return "ODLN";
                case BoObjectTypes.oDrafts:
                    return "ODRF";
                case BoObjectTypes.oInventoryGenEntry:
                    return "OIGN";
                case BoObjectTypes.oInventoryGenExit:
                    return "OIGE";
                case BoObjectTypes.oInvoices:
                    return "OINV";
                case BoObjectTypes.oOrders:
                    return "ORDR";
                case BoObjectTypes.oPurchaseCreditNotes:
                    return "ORPC";
                case BoObjectTypes.oPurchaseDeliveryNotes:
                    return "OPDN";
                case BoObjectTypes.oPurchaseInvoices:
                    return "OPCH";
                case BoObjectTypes.oPurchaseOrders:
                    return "OPOR";
                case BoObjectTypes.oPurchaseQuotations:
                    return "OPQT";
                case BoObjectTypes.oPurchaseRequest:
                    return "OPRQ";
                case BoObjectTypes.oPurchaseReturns:
                    return "ORPD";
                case BoObjectTypes.oQuotations:
                    return "OQUT";
                case BoObjectTypes.oReturns:
                    return "ORDN";
                case BoObjectTypes.oStockTransfer:
                    return "OWTR";
                case BoObjectTypes.oInventoryTransferRequest:
                    return "OWTQ";
            }
            throw new System.Exception("Invalid document type");
        }

        /// <summary>
        /// Applies a parsed rule according to the field type, acting only on rules that fit that
        /// type. A text rule such as "sw=" on a numeric field, or a numeric rule on an alpha field,
        /// matches no case and passes. Memo fields match no outer case, so they are not checked
        /// here.
        /// </summary>
        private void CheckingValidationRuleValue(UDFValidationRuleModel validationRuleModel, CylaLia.BaseLayer.DI.BoFieldTypes fieldType, string value, CylaLia.Tools.Translations.Translator t)
        {
            switch (fieldType)
            {
                case BoFieldTypes.db_Alpha:
                    switch (validationRuleModel.Rule)
                    {
                        case UDFValidationRuleEnum.StartsWith:
                            // Alpha comparisons ignore case, so "sw=ab" accepts "ABC".
                            if (!value.StartsWith(validationRuleModel.Value, StringComparison.InvariantCultureIgnoreCase))
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Value does not beginning with")} '{validationRuleModel.Value}'");
                            break;
                        case UDFValidationRuleEnum.EndsWith:
                            if (!value.EndsWith(validationRuleModel.Value, StringComparison.InvariantCultureIgnoreCase))
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Value does not ending with")} '{validationRuleModel.Value}'");
                            break;
                        case UDFValidationRuleEnum.Contains:
                            if (value.IndexOf(validationRuleModel.Value, StringComparison.InvariantCultureIgnoreCase) < 0)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Value have to contain")} '{validationRuleModel.Value}'");
                            break;
                        case UDFValidationRuleEnum.DoesNotContain:
                            if (value.IndexOf(validationRuleModel.Value, StringComparison.InvariantCultureIgnoreCase) >= 0)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Value cannot contain")} '{validationRuleModel.Value}'");
                            break;
                        // A rule operand that is not an integer makes int.Parse throw a format
                        // exception instead of a translated validation message.
                        case UDFValidationRuleEnum.LenghtEqualTo:
                            // These length rules compare against the numeric value of the rule
                            // text: "len=5" allows only five-character values.
                            if (value.Length != int.Parse(validationRuleModel.Value, CultureInfo.InvariantCulture))
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Length have to be equal with")} '{validationRuleModel.Value}'");
                            break;
                        case UDFValidationRuleEnum.LenghtGreaterThanOrEqualTo:
                            if (value.Length < int.Parse(validationRuleModel.Value, CultureInfo.InvariantCulture))
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Length must be greater or equal")} '{validationRuleModel.Value}'");
                            break;
                        case UDFValidationRuleEnum.LenghtLessThanOrEqualTo:
                            if (value.Length > int.Parse(validationRuleModel.Value, CultureInfo.InvariantCulture))
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Length must be less or equal")} '{validationRuleModel.Value}'");
                            break;
                    }
                    break;
                case BoFieldTypes.db_Numeric:
                case BoFieldTypes.db_Float:
                    // TryParse here uses the current culture and leaves 0 on failure, so a value
                    // or operand that does not parse is compared as 0; for example, "gt=abc"
                    // behaves like "gt=0".
                    Double.TryParse(value, out double numVal);
                    Double.TryParse(validationRuleModel.Value, out double checkingUDMValue);

                    switch (validationRuleModel.Rule)
                    {
                        case UDFValidationRuleEnum.EqualTo:
                            if (numVal != checkingUDMValue)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Number must be equal")} '{validationRuleModel.Value}'");
                            break;
                        case UDFValidationRuleEnum.NotEqualTo:
                            if (numVal == checkingUDMValue)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Number cannot be equal")} '{validationRuleModel.Value}'");
                            break;
                        case UDFValidationRuleEnum.LessThan:
                            if (numVal >= checkingUDMValue)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Number have to be smaller than")} '{validationRuleModel.Value}'");
                            break;
                        case UDFValidationRuleEnum.LessThanOrEqualTo:
                            if (numVal > checkingUDMValue)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Number have to be smaller or equal")} '{validationRuleModel.Value}'");
                            break;
                        case UDFValidationRuleEnum.GreaterThan:
                            if (numVal <= checkingUDMValue)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Number have to be bigger than")} '{validationRuleModel.Value}'");
                            break;
                        case UDFValidationRuleEnum.GreaterThanOrEqualTo:
                            if (numVal < checkingUDMValue)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Number have to be bigger or equal")} '{validationRuleModel.Value}'");
                            break;

                        case UDFValidationRuleEnum.Between:
                            // The operand has the form "[from,to]": the brackets are trimmed and
                            // the text is split on commas. Example: "[1,10]" gives 1 and 10, and
                            // since the bounds are inclusive, 10 passes and 10.5 throws. An
                            // operand with fewer than two parts makes the index access throw.
                            string[] arrStrBt = validationRuleModel.Value.Trim(new char[] { '[' }).Trim(new char[] { ']' }).Split(new char[] { ',' });
                            var fromBt = Double.Parse(arrStrBt[0]);
                            var toBt = Double.Parse(arrStrBt[1]);

                            if (numVal < fromBt || numVal > toBt)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { string.Format(t.Translate("Number must be in range between {0} and {1}"), arrStrBt[0], arrStrBt[1])}");

                            break;
                        case UDFValidationRuleEnum.NotBetween:
                            // Uses the same inclusive bounds as Between, so with "[1,10]" both 1
                            // and 10 throw, while 0.9 passes.
                            string[] arrStrNb = validationRuleModel.Value.Trim(new char[] { '[' }).Trim(new char[] { ']' }).Split(new char[] { ',' });
                            var fromNb = Double.Parse(arrStrNb[0]);
                            var toNb = Double.Parse(arrStrNb[1]);
                            if (fromNb <= numVal && numVal <= toNb)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { string.Format(t.Translate("Number can't be be in range between {0} and {1}"), arrStrNb[0], arrStrNb[1])}");
                            break;
                    }
                    break;
                case BoFieldTypes.db_Date:
                    // A value that does not parse leaves dt at DateTime.MinValue. The operand date
                    // is read as the seven characters after the first '('. With no '(' the first
                    // seven characters are taken, and shorter text makes Substring throw.
                    DateTime.TryParse(value, out DateTime dt);
                    string dateEq = validationRuleModel.Value.Substring(validationRuleModel.Value.IndexOf('(') + 1, 7);

                    // This conversion runs before the rule switch for every date rule, so Between
                    // and NotBetween operands also need at least seven characters after their
                    // first '('.
                    DateTime dateTimeEq = this.ConverterDateTimeSAP(dateEq);

                    switch (validationRuleModel.Rule)
                    {
                        case UDFValidationRuleEnum.EqualTo:
                            // The comparisons include the time of day, so a value with a time part
                            // never equals the midnight date returned by ConverterDateTimeSAP.
                            if (dt != dateTimeEq)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Date must be equal")} '{dateTimeEq.ToShortDateString()}'");
                            break;
                        case UDFValidationRuleEnum.NotEqualTo:
                            if (dt == dateTimeEq)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Date cannot be equal")} '{dateTimeEq.ToShortDateString()}'");
                            break;
                        case UDFValidationRuleEnum.LessThan:
                            if (dt >= dateTimeEq)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Date have to be older than")} '{dateTimeEq.ToShortDateString()}'");
                            break;
                        case UDFValidationRuleEnum.LessThanOrEqualTo:
                            if (dt > dateTimeEq)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Date can not be newer than")} '{dateTimeEq.ToShortDateString()}'");
                            break;
                        case UDFValidationRuleEnum.GreaterThan:
                            if (dt <= dateTimeEq)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Date have to be newer than")} '{dateTimeEq.ToShortDateString()}'");
                            break;
                        case UDFValidationRuleEnum.GreaterThanOrEqualTo:
                            if (dt < dateTimeEq)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { t.Translate("Date can not be older than")} '{dateTimeEq.ToShortDateString()}'");
                            break;
                        case UDFValidationRuleEnum.Between:
                            // Each bound is taken from the seven characters after the '(' in its
                            // own comma-separated part and converted like a single date; the
                            // bounds are inclusive.
                            string[] arrStrBt = validationRuleModel.Value.Trim(new char[] { '[' }).Trim(new char[] { ']' }).Split(new char[] { ',' });

                            string dateBtFrom = arrStrBt[0].Substring(arrStrBt[0].IndexOf('(') + 1, 7);
                            string dateBtTo = arrStrBt[1].Substring(arrStrBt[1].IndexOf('(') + 1, 7);

                            DateTime dateTimeBtFrom = this.ConverterDateTimeSAP(dateBtFrom);
                            DateTime dateTimeBtTo = this.ConverterDateTimeSAP(dateBtTo);

                            if (dt < dateTimeBtFrom || dt > dateTimeBtTo)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { string.Format(t.Translate("Date must be in the range from {0} to {1}"), dateTimeBtFrom.ToShortDateString(), dateTimeBtTo.ToShortDateString())}");

                            break;
                        // Uses the same bound parsing as Between; a date equal to either bound
                        // throws.
                        case UDFValidationRuleEnum.NotBetween:
                            string[] arrStrNb = validationRuleModel.Value.Trim(new char[] { '[' }).Trim(new char[] { ']' }).Split(new char[] { ',' });

                            string dateNbFrom = arrStrNb[0].Substring(arrStrNb[0].IndexOf('(') + 1, 7);
                            string dateNbTo = arrStrNb[1].Substring(arrStrNb[1].IndexOf('(') + 1, 7);

                            DateTime dateTimeNbFrom = this.ConverterDateTimeSAP(dateNbFrom);
                            DateTime dateTimeNbTo = this.ConverterDateTimeSAP(dateNbTo);

                            if (dateTimeNbFrom <= dt && dt <= dateTimeNbTo)
                                throw new System.Exception($"{validationRuleModel.UDFCorrectModel.Name} - { string.Format(t.Translate("Date cannot be in the range from {0} to {1}"), dateTimeNbFrom.ToShortDateString(), dateTimeNbTo.ToShortDateString())}");
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Parses the text as an integer and adds the absolute difference from 2421595, in days, to
        /// 1 January 1918. Example: "2421600" gives 5 days, so 6 January 1918, and "2421590" also
        /// gives 5 days and the same date. Text that does not parse counts as 0, which adds 2421595
        /// days.
        /// </summary>
        private DateTime ConverterDateTimeSAP(string dateString)
        {
            DateTime dtStart = new DateTime(1918, 1, 1);

            Int32.TryParse(dateString, out int checkingValue);

            return dtStart.AddDays(Math.Abs(2421595 - checkingValue));
        }

        /// <summary>
        /// Null or empty text passes. Otherwise, any text that Double.TryParse accepts in the
        /// current culture counts as numeric, including "1.5e3".
        /// </summary>
        private bool CheckingNumericValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return true;

            return Double.TryParse(value, out double numValue);
        }

        /// <summary>
        /// Doubles single quotes so that "a'b" becomes "a''b" inside the quoted literal; null comes
        /// back as null.
        /// </summary>
        private string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        #endregion Private method
    }

}
