/*
 * Validates the user-defined field values carried in a business item against the field definitions
 * stored in the database, and throws an exception with a translated message at the first value
 * that breaks a rule. CheckingValidData walks the header entries. For each one, LoadModel queries
 * the field's type, size, linked table, validation rule and count of allowed values into a
 * UDFCorrectModel, and CheckingCorrectValue then applies length, numeric, allowed-value and rule
 * checks to the value. Rule text is split into an operator prefix and an operand, and date
 * operands are turned into DateTime through a fixed day offset. Nothing is cached, so every check
 * re-reads the definitions.
 */
using CylaLia.Connection;
using CylaLia.Tools.Translations;
using CylaLia.Tools.UDF.Enums;
using CylaLia.WebAPI.Model.BusinessItem;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CylaLia.Tools.UDF
{
    public class UDFChecking
    {
        /// <summary>
        /// Backing store for Manager; it stays null until Manager is first read.
        /// </summary>
        private static UDFChecking _manager { get; set; }
        /// <summary>
        /// Creates one instance on first access and returns that same instance afterwards.
        /// </summary>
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

        /// <summary>
        /// Reads the table id from the "Table" header entry and checks every header entry whose
        /// name is not in UDFConfigReader.ListWorkingParameters as a field of that table. Entries
        /// whose definitions are not found are logged by LoadModel and skipped. The first failing
        /// value throws, so later entries are not checked.
        /// </summary>
        public void CheckingValidData(WMSConnection conn, BusinessItem udfs)
        {

            // Every field lookup below is scoped to this table id.
            string tableName = udfs.Header["Table"];

            foreach (var udf in udfs.Header)
            {
                if (!UDFConfigReader.ListWorkingParameters.Contains(udf.Name))
                {
                    // One database query per field, plus a second one when the field has a list of
                    // allowed values.
                    UDFCorrectModel udfCorrectModel = LoadModel(conn, tableName, udf.Name);
                    if (udfCorrectModel != null)
                    {
                        // udf.Value is passed as object; a null value skips all checks.
                        CheckingCorrectValue(udfCorrectModel, udf.Value);
                    }
                }
            }
        }
        /// <summary>
        /// Returns null when no definition row matches the table and alias. The query's LEFT OUTER
        /// JOIN keeps fields that have no allowed values, giving CountValValue 0. COALESCE turns a
        /// missing rule into an empty string, so both can be tested by the type detection below.
        /// Grouping by the definition columns gives one row per field.
        /// </summary>
        public UDFCorrectModel LoadModel(WMSConnection conn, string tableName, string nameUDF)
        {
            #region Preparing model
            //tu bede trzymał pobrany technicznie zgodny model z rzeczywistością
            UDFCorrectModel udfCorrectModel = new UDFCorrectModel();

            //Zapytanie na pobieranie podstawowych informacji o UDF, FieldId dla ułatwienia dostepu do danych o UF w metodzie pobierającej listę dozwolonych wartości
            string sqlString = $@"SELECT 
""TypeID"", 
""EditSize"",
COUNT(T1.""FldValue"") AS ""CountValValue"",
COALESCE(T0.""ValidRule"", '') AS ""ValidRule"",
T0.""RTable"" AS ""LinkedTable"",
T0.""FieldID""
FROM ""CUFD"" T0
    LEFT OUTER JOIN ""UFD1"" T1 ON T1.""FieldID"" = T0.""FieldID"" AND T1.""TableID"" = T0.""TableID""
WHERE T0.""TableID"" = '{EscapeSqlValue(tableName)}' AND T0.""AliasID"" = '{EscapeSqlValue(nameUDF)}'
GROUP BY T0.""TypeID"", T0.""EditSize"", T0.""ValidRule"", T0.""RTable"", T0.""FieldID""
";
            //execution
            SimpleBusinessItem dataUDF = conn.ExecuteMultiFieldQuery(sqlString);
            //check if data exist in database
            if (dataUDF.Header.Count == 0)
            {
                // Reached when the definition query returned nothing, for example a wrong alias or
                // table id. The caller treats the null return as nothing to check.
                NLog.LogManager.GetLogger("CylaLia WMS Server").Error("UDFChecking - LoadModel UDF " + nameUDF + " on Table " + tableName + " not exist");
                return null;
            }
            //Zapisuje informacje
            udfCorrectModel.TableName = tableName;
            udfCorrectModel.Name = nameUDF;
            // FieldID is kept for the allowed-values query, which filters UFD1 by table and field
            // id instead of by alias.
            udfCorrectModel.FieldID = dataUDF.Header.GetValue<int>("FieldID");
            udfCorrectModel.Lenght = dataUDF.Header["EditSize"]; //lenght
            udfCorrectModel.Type = GetFieldType(dataUDF.Header["TypeID"]); //field type
            udfCorrectModel.ValidationType = GetDFieldValidationType(dataUDF);
            // Must follow the ValidationType assignment above, because GetValidationModel switches
            // on model.ValidationType. The allowed-values lookup it may run also uses FieldID and
            // TableName, which are set just before.
            udfCorrectModel.ValidationObject = GetValidationModel(conn, udfCorrectModel, dataUDF);
            #endregion
            return udfCorrectModel;
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literal: it's becomes
        /// it''s. A null input returns null, which string interpolation renders as nothing, so the
        /// query then compares against ''.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }
        /// <summary>
        /// Runs the checks in order: length, numeric format, allowed values, then rule. The first
        /// failure throws an Exception whose message is the field name plus a translated reason.
        /// Each check works on value.ToString().
        /// </summary>
        private void CheckingCorrectValue(UDFCorrectModel model, object value)
        {
            // A null value is treated as not supplied and skips every check.
            if(value == null) { return; }

            //Checking length
            if ((model.Type == BoFieldTypes.db_Alpha
                || BoFieldTypes.db_Numeric == model.Type)
                && model.Lenght < value.ToString().Length)
            {
                // Only Alpha and Numeric fields are length-checked, against EditSize. With
                // EditSize 10, an 11-character value throws here and a 10-character value passes.
                // Date, Float and Memo values skip this test.
                throw new Exception($"{model.Name} - {Translator.CurrentTranslator.Translate("Invalid string length")}");

            }
            //checking numeric value content
            if (
                BoFieldTypes.db_Numeric == model.Type
                && !CheckingNumericValue(value.ToString()))
            {
                // Numeric fields must parse as a double. An empty string counts as valid; "12a"
                // does not.
                throw new Exception($"{model.Name} - {Translator.CurrentTranslator.Translate("Invalid numeric value")}");
            }
            //checking valid values
            if (
                model.ValidationType == UDFValidationTypeEnum.ValidValues
                && !string.IsNullOrEmpty(value.ToString())
                && !(model.ValidationObject as List<string>).Contains(value.ToString()))
            {
                // Applies only to fields with an allowed-values list. An empty string is accepted;
                // otherwise the text must equal one list entry exactly, case included, so "a"
                // fails against a list holding "A".
                throw new Exception($"{model.Name} - {Translator.CurrentTranslator.Translate("Invalid 'validValue' field value")}");
            }
            //checking valid rule
            if (model.ValidationType == UDFValidationTypeEnum.Advanced)
            {
                // Gets the parsed operator and operand built by LoadModel. The field type decides
                // which operators have any effect.
                CheckingValidationRuleValue(model.ValidationObject as UDFValidationRuleModel, model.Type, value.ToString());
            }
        }
        /// <summary>
        /// Picks the object stored in ValidationObject: a List&lt;string&gt; of allowed values, a
        /// UDFValidationRuleModel for a rule, or null for linked-table fields and fields without
        /// validation. CheckingCorrectValue checks those null cases only for length and numeric
        /// format.
        /// </summary>
        private object GetValidationModel(WMSConnection conn, UDFCorrectModel model, SimpleBusinessItem data)
        {
            switch (model.ValidationType)
            {
                case UDFValidationTypeEnum.ValidValues:
                    {
                        return GetValidValueData(conn, model);
                    }
                case UDFValidationTypeEnum.Advanced:
                    {
                        return GetValidRuleData(model, data.Header["ValidRule"]);
                    }
                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// Reads every FldValue row for the field. FieldID is an int, so it goes into the query
        /// without quotes or escaping.
        /// </summary>
        private List<string> GetValidValueData(WMSConnection conn, UDFCorrectModel model)
        {
            List<string> validValue = new List<string>();

            string sqlString = $@"
SELECT ""FldValue"" FROM ""UFD1"" 
WHERE ""TableID"" = '{EscapeSqlValue(model.TableName)}' AND ""FieldID"" = {model.FieldID}";
            foreach (var item in conn.ExecuteList(sqlString, out int errorCode))
            {
                validValue.Add(item.Header.GetValue<string>("FldValue"));
            }
            return validValue;
        }
        /// <summary>
        /// Keeps the owning model so rule failures can name the field in their messages.
        /// </summary>
        private UDFValidationRuleModel GetValidRuleData(UDFCorrectModel model, string ruleDbValue)
        {
            return new UDFValidationRuleModel()
            {
                Rule = GetFieldRole(ruleDbValue),
                Value = GetValidationRuleValue(ruleDbValue),
                UDFCorrectModel = model,
            };
        }
        /// <summary>
        /// Returns everything after the first '=', keeping its case: "MinL=5" gives "5" and
        /// "bt=[1,10]" gives "[1,10]". Text without '=' is returned whole, since IndexOf gives -1
        /// and the substring starts at 0.
        /// </summary>
        private string GetValidationRuleValue(string ruleDbValue)
        {
            return ruleDbValue.Substring(
                ruleDbValue.IndexOf('=') + 1
                );
        }
        /// <summary>
        /// Precedence is linked table, then rule, then allowed values. A field with both a linked
        /// table and a rule is treated as linked, and its rule is not applied. Example: ValidRule
        /// "" with CountValValue 3 gives ValidValues.
        /// </summary>
        private UDFValidationTypeEnum GetDFieldValidationType(SimpleBusinessItem data)
        {
            if (!string.IsNullOrEmpty(data.Header.GetValue<string>("LinkedTable")))
            {
                return UDFValidationTypeEnum.LinkedToEntities;
            }
            else if (!string.IsNullOrEmpty(data.Header.GetValue<string>("ValidRule")))
            {
                return UDFValidationTypeEnum.Advanced;
            }
            else if (data.Header.GetValue<int>("CountValValue") > 0)
            {
                return UDFValidationTypeEnum.ValidValues;
            }
            else
            {
                return UDFValidationTypeEnum.None;
            }
        }
        /// <summary>
        /// Maps the one-letter type code from CUFD. Any other code, including an empty one, falls
        /// back to Alpha and therefore gets the Alpha length check.
        /// </summary>
        private BoFieldTypes GetFieldType(string str)
        {
            switch (str)
            {
                case "A": return BoFieldTypes.db_Alpha;
                case "D": return BoFieldTypes.db_Date;
                case "B": return BoFieldTypes.db_Float;
                case "N": return BoFieldTypes.db_Numeric;
                case "M": return BoFieldTypes.db_Memo;
                default: return BoFieldTypes.db_Alpha;
            }
        }
        /// <summary>
        /// Matches the lowercased prefix up to and including the first '=', so "MinL=5" gives
        /// "minl=" and LenghtGreaterThanOrEqualTo. Text without '=' yields an empty prefix, which
        /// like any unknown operator throws and aborts LoadModel for that field.
        /// </summary>
        private UDFValidationRuleEnum GetFieldRole(string str)
        {
            switch (str.ToLower(CultureInfo.InvariantCulture)
                .Substring(0, (str.IndexOf('=') + 1)))
            {
                case "sw=": return UDFValidationRuleEnum.StartsWith;
                case "ew=": return UDFValidationRuleEnum.EndsWith;
                case "con=": return UDFValidationRuleEnum.Contains;
                case "ncon=": return UDFValidationRuleEnum.DoesNotContain;
                case "len=": return UDFValidationRuleEnum.LenghtEqualTo;
                case "minl=": return UDFValidationRuleEnum.LenghtGreaterThanOrEqualTo;
                case "maxl=": return UDFValidationRuleEnum.LenghtLessThanOrEqualTo;
                case "eq=": return UDFValidationRuleEnum.EqualTo;
                case "ne=": return UDFValidationRuleEnum.NotEqualTo;
                case "lt=": return UDFValidationRuleEnum.LessThan;
                case "le=": return UDFValidationRuleEnum.LessThanOrEqualTo;
                case "gt=": return UDFValidationRuleEnum.GreaterThan;
                case "ge=": return UDFValidationRuleEnum.GreaterThanOrEqualTo;
                case "bt=": return UDFValidationRuleEnum.Between;
                case "nb=": return UDFValidationRuleEnum.NotBetween;
                default: throw new Exception("UDFValidationRuleEnum not found");
            }
        }
        /// <summary>
        /// Applies one rule to one value according to field type. Alpha fields honour only the text
        /// and length operators, Numeric and Float only the numeric comparisons, Date only the date
        /// comparisons, and Memo none. An operator with no case under the field's type passes
        /// silently.
        /// </summary>
        private void CheckingValidationRuleValue(UDFValidationRuleModel validationRuleModel, BoFieldTypes fieldType, string value)
        {
            switch (fieldType)
            {
                case BoFieldTypes.db_Alpha:
                    {
                        switch (validationRuleModel.Rule)
                        {
                            case UDFValidationRuleEnum.StartsWith:
                                {
                                    // StartsWith and EndsWith here use the default
                                    // culture-sensitive, case-sensitive comparison. Contains and
                                    // DoesNotContain below ignore case.
                                    if (!value.StartsWith(validationRuleModel.Value))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Value does not beginning with")} '{validationRuleModel.Value}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.EndsWith:
                                {
                                    if (!value.EndsWith(validationRuleModel.Value))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Value does not ending with")} '{validationRuleModel.Value}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.Contains:
                                {
                                    // Case-insensitive, so rule "con=abc" accepts "xABCx".
                                    if (!(value.IndexOf(validationRuleModel.Value, StringComparison.InvariantCultureIgnoreCase) >= 0))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Value have to contain")} '{validationRuleModel.Value}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.DoesNotContain:
                                {
                                    if (!(value.IndexOf(validationRuleModel.Value, StringComparison.InvariantCultureIgnoreCase) < 0))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Value cannot contain")} '{validationRuleModel.Value}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.LenghtEqualTo:
                                {
                                    // An operand that is not an integer leaves requiredLength at
                                    // 0, so only an empty value passes. Example: "len=5" accepts
                                    // "abcde" and rejects "abcd".
                                    int.TryParse(validationRuleModel.Value, out int requiredLength);
                                    if (!(value.Length == requiredLength))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Length have to be equal with")} '{validationRuleModel.Value}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.LenghtGreaterThanOrEqualTo:
                                {
                                    // Inclusive bound: "minl=3" accepts "abc". A bad operand
                                    // becomes 0 and accepts every value.
                                    int.TryParse(validationRuleModel.Value, out int requiredLength);
                                    if (!(value.Length >= requiredLength))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Length must be greater or equal")} '{validationRuleModel.Value}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.LenghtLessThanOrEqualTo:
                                {
                                    // Inclusive bound: "maxl=3" rejects "abcd". A bad operand
                                    // becomes 0 and accepts only an empty value.
                                    int.TryParse(validationRuleModel.Value, out int requiredLength);
                                    if (!(value.Length <= requiredLength))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Length must be less or equal")} '{validationRuleModel.Value}'");
                                    }
                                    else break;
                                }
                        }
                        break;
                    }
                case BoFieldTypes.db_Numeric:
                case BoFieldTypes.db_Float:
                    {
                        // Both sides parse with the current culture, and a failed parse leaves 0.
                        // An empty or non-numeric value therefore compares as 0, so "" passes
                        // "lt=5". For Between and NotBetween the operand parse fails and its
                        // result is not used.
                        double.TryParse(value, out double tempValue);
                        double.TryParse(validationRuleModel.Value, out double tempValidationRuleValue);
                        switch (validationRuleModel.Rule)
                        {
                            case UDFValidationRuleEnum.EqualTo:
                                {
                                    if (!(tempValue == tempValidationRuleValue))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Number must be equal")} '{validationRuleModel.Value}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.NotEqualTo:
                                {
                                    if (!(tempValue != tempValidationRuleValue))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Number cannot be equal")} '{validationRuleModel.Value}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.LessThan:
                                {
                                    if (!(tempValue < tempValidationRuleValue))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Number have to be smaller than")} '{validationRuleModel.Value}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.LessThanOrEqualTo:
                                {
                                    if (!(tempValue <= tempValidationRuleValue))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Number have to be smaller or equal")} '{validationRuleModel.Value}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.GreaterThan:
                                {
                                    if (!(tempValue > tempValidationRuleValue))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Number have to be bigger than")} '{validationRuleModel.Value}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.GreaterThanOrEqualTo:
                                {
                                    if (!(tempValue >= tempValidationRuleValue))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Number have to be bigger or equal")} '{validationRuleModel.Value}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.Between:
                                {
                                    // The operand "[1,10]" trims to "1,10" and splits into bounds
                                    // 1 and 10, both inclusive: 10 passes and 10.5 throws.
                                    // double.Parse throws FormatException on a non-numeric bound,
                                    // and an operand without a comma makes split[1] throw
                                    // IndexOutOfRangeException.
                                    string[] split = validationRuleModel.Value.Trim('[').Trim(']').Split(',');
                                    if (!(double.Parse(split[0]) <= tempValue && tempValue <= double.Parse(split[1])))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {string.Format(Translator.CurrentTranslator.Translate("Number must be in range between {0} and {1}"), split[0], split[1])}");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.NotBetween:
                                {
                                    string[] split = validationRuleModel.Value.Trim('[').Trim(']').Split(',');
                                    // Passes only strictly outside the bounds: with "[1,10]", 0.5
                                    // and 11 pass while 1 and 10 throw.
                                    if (!(double.Parse(split[0]) > tempValue || tempValue > double.Parse(split[1])))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {string.Format(Translator.CurrentTranslator.Translate("Number can't be be in range between {0} and {1}"), split[0], split[1])}");
                                    }
                                    else break;
                                }
                        }
                        break;
                    }
                case BoFieldTypes.db_Date:
                    {
                        //konwersja daty z SAP na daty .net
                        DateTime.TryParse(value, out DateTime tempValue);
                        // The operand's date is the seven characters after its first '('. With no
                        // '(' the read starts at index 0, and a shorter operand throws
                        // ArgumentOutOfRangeException. This runs for every date rule, including
                        // Between and NotBetween, which parse their own bounds again below. An
                        // unparsable value becomes DateTime.MinValue, which passes the less-than
                        // rules.
                        DateTime tempValidationRuleValue = ConverterDateTimeSAP(validationRuleModel.Value.Substring(validationRuleModel.Value.IndexOf('(') + 1, 7));
                        switch (validationRuleModel.Rule)
                        {
                            case UDFValidationRuleEnum.EqualTo:
                                {
                                    // Comparisons include the time of day, while the converted
                                    // operand is always midnight, so a value carrying a time never
                                    // equals it.
                                    if (!(tempValue == tempValidationRuleValue))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Date must be equal")} '{tempValidationRuleValue.ToShortDateString()}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.NotEqualTo:
                                {
                                    if (!(tempValue != tempValidationRuleValue))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Date cannot be equal")} '{tempValidationRuleValue.ToShortDateString()}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.LessThan:
                                {
                                    if (!(tempValue < tempValidationRuleValue))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Date have to be older than")} '{tempValidationRuleValue.ToShortDateString()}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.LessThanOrEqualTo:
                                {
                                    if (!(tempValue <= tempValidationRuleValue))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Date can not be newer than")} '{tempValidationRuleValue.ToShortDateString()}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.GreaterThan:
                                {
                                    if (!(tempValue > tempValidationRuleValue))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Date have to be newer than")} '{tempValidationRuleValue.ToShortDateString()}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.GreaterThanOrEqualTo:
                                {
                                    if (!(tempValue >= tempValidationRuleValue))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {Translator.CurrentTranslator.Translate("Date can not be older than")} '{tempValidationRuleValue.ToShortDateString()}'");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.Between:
                                {
                                    string[] split = validationRuleModel.Value.Trim('[').Trim(']').Split(',');
                                    // Each bound is read like the single operand, from the seven
                                    // characters after its own '(' within the comma-separated
                                    // pair.
                                    DateTime date1 = ConverterDateTimeSAP(split[0].Substring(split[0].IndexOf('(') + 1, 7));
                                    DateTime date2 = ConverterDateTimeSAP(split[1].Substring(split[1].IndexOf('(') + 1, 7));
                                    if (!(date1 <= tempValue && tempValue <= date2))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {string.Format(Translator.CurrentTranslator.Translate("Date must be in the range from {0} to {1}"), date1.ToShortDateString(), date2.ToShortDateString())}");
                                    }
                                    else break;
                                }
                            case UDFValidationRuleEnum.NotBetween:
                                {
                                    string[] split = validationRuleModel.Value.Trim('[').Trim(']').Split(',');
                                    DateTime date1 = ConverterDateTimeSAP(split[0].Substring(split[0].IndexOf('(') + 1, 7));
                                    DateTime date2 = ConverterDateTimeSAP(split[1].Substring(split[1].IndexOf('(') + 1, 7));
                                    // Passes only when the date lies strictly before date1 or
                                    // strictly after date2; dates equal to either bound throw.
                                    if (!(date1 > tempValue || tempValue > date2))
                                    {
                                        throw new Exception($"{validationRuleModel.UDFCorrectModel.Name} - {string.Format(Translator.CurrentTranslator.Translate("Date cannot be in the range from {0} to {1}"), date1.ToShortDateString(), date2.ToShortDateString())}");
                                    }
                                    else break;
                                }
                        }
                        break;
                    }
                // Memo fields get no rule checks.
                case BoFieldTypes.db_Memo: break;
            }
        }
        /// <summary>
        /// Converts the number to days as the absolute difference from the fixed constant and adds
        /// them to the base date. "2421600" gives five days after the base date, and so does
        /// "2421590" because of Math.Abs. An unparsable string leaves 0 and adds the whole
        /// constant.
        /// </summary>
        private DateTime ConverterDateTimeSAP(string dateString)
        {
            DateTime dataBase = new DateTime(1918, 1, 1);
            int.TryParse(dateString, out int numberOfDays);
            return dataBase.AddDays(Math.Abs(2421595 - numberOfDays));
        }
        /// <summary>
        /// Empty or null counts as numeric, so an unset numeric field is not rejected. Otherwise
        /// double.TryParse with the current culture decides, so whether "1,5" is accepted depends
        /// on the thread culture.
        /// </summary>
        private bool CheckingNumericValue(string value)
        {
            if (string.IsNullOrEmpty(value)) return true;
            return double.TryParse(value, out _);
        }
    }
}
