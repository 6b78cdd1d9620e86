/*
 * Manages the batch or serial fields shown and required in a workflow step for one transaction and
 * item type. Configuration keys built from the transaction and item type give semicolon-separated
 * Display and Required lists. Fixed-name fields come from hard-coded per-transaction lists
 * filtered by those lists; user-defined fields are the displayed names left after removing the
 * available fixed-name ones. UpdateSubLine copies values from an item onto a sub-line, LoadSubLine
 * copies them back, and Clean resets them to type defaults. CheckRequiredFields throws on the
 * first required field that is not filled.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Extensions;
using CylaLia.Base.Tools;
using CylaLia.Connection;
using CylaLia.Core;
using CylaLia.Tools.CustomConfig;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Documents.Enums;
using CylaLia.Tools.Translations;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.WorkflowStepSettings.CustomFieldWorkflow
{
    public class CustomFieldWorkflowReader
    {
        /// <summary>
        /// Obtained once from the connection and used only for the required-field error text.
        /// </summary>
        Translator _translator;
        TransactionWMS transaction { get; set; }
        CustomFieldItemTypeEnum itemType { get; set; }
        WMSConnection _conn { get; set; }

        public CustomFieldWorkflowReader(WMSConnection conn, TransactionWMS transaction, CustomFieldItemTypeEnum itemType)
        {
            this.transaction = transaction;
            this.itemType = itemType;
            this._conn = conn;
            this._translator = _conn.Translator();
        }

        /// <summary>
        /// Example: transaction GRPO gives "CustomFieldGRPO" followed by the item type name; the
        /// Display and Required suffixes are appended to this.
        /// </summary>
        public string GetConfigKey()
        {
            return "CustomField" + transaction.ToString() + itemType.ToString();
        }

        public string[] GetDisplayField()
        {
            // Empty entries are removed, so a missing or blank setting gives an empty array.
            return CustomConfigurationManager.GetReader(_conn).ReadValue(GetConfigKey() + "Display").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public string[] GetRequiredField()
        {
            return CustomConfigurationManager.GetReader(_conn).ReadValue(GetConfigKey() + "Required").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Full fixed-name list used when writing onto a sub-line, regardless of the Display
        /// setting; transactions not listed get an empty list.
        /// </summary>
        List<string> GetSAPFields()
        {
            switch (transaction)
            {
                case TransactionWMS.GRPO:
                case TransactionWMS.GRPOWithInspection:
                case TransactionWMS.GRSO:
                    return new List<string>() { "MnfSerial", "LotNumber", "ExpDate", "MnfDate", "InDateSAP", "Notes" };

                case TransactionWMS.ProductionReceipt:
                    return new List<string> { "SnSysNumber", "SnMnfNumber", "BnMnfSerial", "BnLotNumber", "BnInDate", "BnMnfDate", "BnExpDate", "BnNotes", "BnWExpDate", "BnConsDate", "BnWConsDate", "BnStatus", "BnQCStatus", "BnInspDate", "BnLInspDate", "BnNInspDate", "SupNumber", "BestBefDate", "Remarks" };
            }
            return new List<string>();
        }

        /// <summary>
        /// Keeps the fixed-name fields that also appear in Display, in the fixed order. Example:
        /// Display "LotNumber;U_Color" for GRPO gives ["LotNumber"]. The production receipt list
        /// here differs from the one in GetSAPFields.
        /// </summary>
        public List<string> GetAvailableSAPFields()
        {
            switch (transaction)
            {
                case TransactionWMS.GRPOWithInspection:
                case TransactionWMS.GRPO:
                case TransactionWMS.GRSO:
                    {
                        var listUDFs = GetDisplayField().ToList();
                        var list = new List<string>() { "MnfSerial", "LotNumber", "ExpDate", "MnfDate", "InDateSAP", "Notes" };
                        list.RemoveAll(prp => !listUDFs.Contains(prp) || String.IsNullOrEmpty(prp) );
                        return list;
                    }
                case TransactionWMS.ProductionReceipt:
                    {
                        var listUDFs = GetDisplayField().ToList();
                        var list = new List<string> { "BnDistNumber", "SnMnfNumber", "MnfSerial", "LotNumber", "ExpDate", "MnfDate", "InDateSAP", "Notes", "Remarks" };
                        list.RemoveAll(prp => !listUDFs.Contains(prp) || String.IsNullOrEmpty(prp));
                        return list;
                    }
            }
            return new List<string>();
        }

        /// <summary>
        /// A fixed-name field counts as required only if it is listed in both Required and Display;
        /// production receipts and other transactions return none.
        /// </summary>
        public List<string> GetRequiredSAPFields()
        {
            switch (transaction)
            {
                case TransactionWMS.GRPOWithInspection:
                case TransactionWMS.GRPO:
                case TransactionWMS.GRSO:
                    {
                        var listDisplay = GetDisplayField().ToList();
                        var listUDFs = GetRequiredField().ToList();
                        var list = new List<string>() { "MnfSerial", "LotNumber", "ExpDate", "MnfDate", "InDateSAP", "Notes" };
                        list.RemoveAll(prp => !listUDFs.Contains(prp) || String.IsNullOrEmpty(prp) || !listDisplay.Contains(prp));
                        return list;
                    }
            }

            return new List<string>();
        }

        /// <summary>
        /// Displayed names minus the available fixed-name ones, in configuration order. Example:
        /// Display "LotNumber;U_Color" for GRPO gives ["U_Color"].
        /// </summary>
        public List<string> GetAvailableUDFsFields()
        {

            switch (transaction)
            {
                case TransactionWMS.GRSO:
                case TransactionWMS.GRPO:
                case TransactionWMS.GRPOWithInspection:
                case TransactionWMS.ProductionReceipt:
                    {
                        var udffields = GetDisplayField().ToList();
                        var sapUDFs = GetAvailableSAPFields().ToList();
                        udffields.RemoveAll(prp => sapUDFs.Contains(prp) || String.IsNullOrEmpty(prp));
                        return udffields;
                    }

                default:
                    return new List<string>();
            }
        }

        /// <summary>
        /// Required names that are also displayed, minus the required fixed-name fields. Example:
        /// Required and Display both "LotNumber;U_Color" give ["U_Color"]; production receipts
        /// return none.
        /// </summary>
        public List<string> GetRequiredUDFsFields()
        {
            switch (transaction)
            {
                case TransactionWMS.GRSO:
                case TransactionWMS.GRPO:
                case TransactionWMS.GRPOWithInspection:
                    {
                        var listDisplay = GetDisplayField().ToList();
                        var udffields = GetRequiredField().ToList();
                        var sapUDFs = GetRequiredSAPFields().ToList();
                        udffields.RemoveAll(prp => sapUDFs.Contains(prp) || String.IsNullOrEmpty(prp) || !listDisplay.Contains(prp));
                        return udffields;
                    }
                default:
                    return new List<string>();
            }
        }

        /// <summary>
        /// Fixed-name fields are written first, then user-defined fields, which are also validated.
        /// </summary>
        public void UpdateSubLine(WMSConnection conn, SubBusinessItemContainer subLine, BusinessItem from)
        {
            UpdateSubLineSAPFields(subLine, from);
            UpdateSubLineUDFFields(conn, subLine, from);
        }

        void UpdateSubLineUDFFields(WMSConnection conn, SubBusinessItemContainer subLine, BusinessItem from)
        {
            // Scratch item carrying the table name and the copied user-defined values so
            // UDFChecking can validate them. The check runs after the sub-line has already been
            // changed.
            var bi = new BusinessItem();
            bi["Table"] = GetTableName(transaction);
            foreach (var udf in GetAvailableUDFsFields())
            {
                // Names match case-insensitively; fields missing from the source item are skipped
                // and keep their sub-line value.
                if (from.Header.Exists(prp => prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase)))
                {
                    // The chained assignment puts the same value on the sub-line and on the
                    // scratch item.
                    subLine.UserFields[udf] = bi[udf] = from[udf];
                }
            }
            UDF.UDFChecking.Manager.CheckingValidData(conn, bi);
        }

        void UpdateSubLineSAPFields(SubBusinessItemContainer subLine, BusinessItem from)
        {
            // Uses the full fixed-name list, so fields not in Display are copied here even though
            // LoadSubLine reads back only the displayed ones.
            foreach (var udf in GetSAPFields())
            {
                if (from.Header.Exists(prp => prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase)))
                {
                    subLine[udf] = from[udf];
                }
            }
        }

        /// <summary>
        /// Reverse direction of UpdateSubLine: values flow from the sub-line into the item, without
        /// validation.
        /// </summary>
        public void LoadSubLine(SubBusinessItemContainer subLine, BusinessItem from)
        {
            LoadSubLineSAPFields(subLine, from);
            LoadSubLineUDFFields(subLine, from);
        }
        void LoadSubLineUDFFields(SubBusinessItemContainer subLine, BusinessItem from)
        {
            foreach (var udf in GetAvailableUDFsFields())
            {
                // User-defined values are looked up in the sub-line's UserFields, whereas
                // fixed-name values below come from its Properties.
                if (subLine.UserFields.Exists(prp => prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase)))
                {
                    from[udf] = subLine.UserFields[udf];
                }
            }
        }

        void LoadSubLineSAPFields(SubBusinessItemContainer subLine, BusinessItem from)
        {
            foreach (var udf in GetAvailableSAPFields())
            {
                if (subLine.Properties.Exists(prp => prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase)))
                {
                    from[udf] = subLine[udf];
                }
            }
        }

        public void Clean(BusinessItem from)
        {
            CleanSAPFields(from);
            CleanUDFFields(from);
        }

        void CleanSAPFields(BusinessItem from)
        {
            foreach (var udf in GetAvailableSAPFields())
            {
                if (from.Header.Exists(prp => prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase)))
                {
                    var val = from[udf];
                    // The default follows the current value's runtime type; a field holding null
                    // resets to an empty string.
                    from[udf] = PreparingDefaultValue(val?.GetType());
                }
            }
        }

        void CleanUDFFields(BusinessItem from)
        {
            foreach (var udf in GetAvailableUDFsFields())
            {
                if (from.Header.Exists(prp => prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase)))
                {
                    var val = from[udf];
                    from[udf] = PreparingDefaultValue(val?.GetType());
                }
            }
        }

        /// <summary>
        /// double and Int32 both reset to a boxed int 0, DateTime resets to the OLE Automation zero
        /// date, and any other type, or null, resets to an empty string.
        /// </summary>
        object PreparingDefaultValue(Type type)
        {
            if (type == typeof(double) || type == typeof(Int32))
            {
                return 0;
            }
            if (type == typeof(DateTime))
            {
                return DateTime.FromOADate(0);
            }
            return "";
        }

        /// <summary>
        /// Fixed-name fields are checked before user-defined ones, and the first unfilled field
        /// stops the check.
        /// </summary>
        public void CheckRequiredFields(BusinessItem from)
        {
            CheckRequiredSAPFields(from);
            CheckRequiredUDFFields(from);
        }

        void CheckRequiredSAPFields(BusinessItem from)
        {
            foreach (var field in GetRequiredSAPFields())
            {
                // First throws if the item header has no property with that name, so every
                // required field must be present on the item, not merely filled.
                if (!BusinessPropertyTools.FieldIsFilled(from.Header.First(prp => { return prp.Name.Equals(field, StringComparison.InvariantCultureIgnoreCase); })))
                {
                    // The message uses the translated format with the field name; the inner
                    // exception's "UDF_Filled" text marks the error kind.
                    throw new Exception(String.Format(_translator.Translate("{0} must be filled"), field), new Exception("UDF_Filled"));
                }
            }
        }

        void CheckRequiredUDFFields(BusinessItem from)
        {
            foreach (var udf in GetRequiredUDFsFields())
            {
                if (!BusinessPropertyTools.FieldIsFilled(from.Header.First(prp => { return prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase); })))
                {
                    throw new Exception(String.Format(_translator.Translate("{0} must be filled"), udf), new Exception("UDF_Filled"));
                }
            }
        }

        /// <summary>
        /// Table name passed to validation through the scratch item; transactions not listed give
        /// an empty string.
        /// </summary>
        string GetTableName(TransactionWMS transaction)
        {
            switch (transaction)
            {
                case TransactionWMS.GRPO:
                case TransactionWMS.GRPOWithInspection:
                case TransactionWMS.GRSO:
                    return "OBTN";

                case TransactionWMS.ProductionReceipt:
                    return "@CT_PF_PRE2";
            }
            return "";
        }
    }
}
