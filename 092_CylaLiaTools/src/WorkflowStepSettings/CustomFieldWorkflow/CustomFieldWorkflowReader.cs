/*
 * Reads semicolon-separated field lists from configuration, keyed by transaction and item type,
 * and splits them into fixed SAP batch fields and other user-defined fields. Those lists then
 * drive copying values between a BusinessItem and a document sub-line in both directions,
 * resetting values to defaults, and checking required fields. The list getters return empty lists
 * except for the GRPO, SAPReceiptFromProduction and GoodsReceipt transactions. The reader holds no
 * state beyond the transaction and item type set in the constructor, and each call reads the
 * configuration again.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Documents.Enums;
using CylaLia.Tools.Documents.Models;
using CylaLia.Tools.UDF;
using CylaLia.Tools.UDF.Designer;
using CylaLia.Tools.UDF.Messages;
using CylaLia.WebAPI.Model.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Tools.Translations;

namespace CylaLia.Tools.WorkflowStepSettings.CustomFieldWorkflow
{
    public class CustomFieldWorkflowReader
    {
        private TransactionWMS transaction { get; set; }

        private CustomFieldItemTypeEnum itemType { get; set; }

        //
        // Summary:
        //     constructor
        //
        // Parameters:
        //   transaction:
        //     Target Document
        public CustomFieldWorkflowReader(TransactionWMS transaction, CustomFieldItemTypeEnum itemType)
        {
            this.transaction = transaction;
            this.itemType = itemType;
        }

        //
        // Summary:
        //     return key defined in config file
        public string GetConfigKey()
        {
            // Enum ToString yields the member name, so for GRPO the key starts with
            // "CustomFieldGRPO" followed by the item type's name. Callers append "Display" or
            // "Required" to it.
            return "CustomField" + transaction.ToString() + itemType.ToString();
        }

        //
        // Summary:
        //     return defined display field list
        public string[] GetDisplayField()
        {
            // RemoveEmptyEntries drops empty pieces, so "LotNumber;;U_Color;" gives two names.
            // Pieces are not trimmed, so "A; B" yields " B". The later Contains checks are exact
            // and case-sensitive, so such a name would not match.
            return CustomConfigReader.Manager.ReadValue(GetConfigKey() + "Display")
                  .Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        //
        // Summary:
        //     return defined required field list

        public string[] GetRequiredField()
        {
            // Same parsing as the display list. A name listed here but not in the display list is
            // filtered out by the required getters below.
            return CustomConfigReader.Manager.ReadValue(GetConfigKey() + "Required")
                .Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        //
        // Summary:
        //     return SAP List of UDF Fields that link with BatchManufacturing fields

        private List<string> GetSAPFields()
        {
            TransactionWMS transactionWMS = transaction;
            // The six batch field names are fixed in code. A new list is built on each call, so
            // callers can use RemoveAll on it without affecting later calls.
            if (transactionWMS == TransactionWMS.GRPO || transactionWMS == TransactionWMS.SAPReceiptFromProduction || transactionWMS == TransactionWMS.GoodsReceipt)
            {
                return new List<string>
                {
                    "MnfSerial",
                    "LotNumber",
                    "ExpDate",
                    "MnfDate",
                    "InDate",
                    "Notes",
                };
            }

            return new List<string>();
        }

        //
        // Summary:
        //     return SAP Fields List of UDF Fields that are used depend on defined display field in configfile

        public List<string> GetAvailableSAPFields()
        {
            TransactionWMS transactionWMS = transaction;
            if (transactionWMS == TransactionWMS.GRPO || transactionWMS == TransactionWMS.SAPReceiptFromProduction || transactionWMS == TransactionWMS.GoodsReceipt)
            {
                List<string> listUDFs = GetDisplayField().ToList();
                List<string> sAPFields = GetSAPFields();
                // This keeps only the SAP names that also appear in the display list. For example,
                // display "LotNumber;U_Color" gives ["LotNumber"].
                sAPFields.RemoveAll((string prp) => !listUDFs.Contains(prp) || string.IsNullOrEmpty(prp));
                return sAPFields;
            }

            return new List<string>();
        }

        //
        // Summary:
        //     return Required SAP Fields List of UDF Fields that are used depend on defined required field in configfile

        public List<string> GetRequiredSAPFields()
        {
            TransactionWMS transactionWMS = transaction;
            if (transactionWMS == TransactionWMS.GRPO || transactionWMS == TransactionWMS.SAPReceiptFromProduction || transactionWMS == TransactionWMS.GoodsReceipt)
            {
                List<string> listDisplay = GetDisplayField().ToList();
                List<string> listUDFs = GetRequiredField().ToList();
                List<string> sAPFields = GetSAPFields();
                // A SAP field counts as required only if it is in both the required and the
                // display lists. For example, required "ExpDate;LotNumber" with display
                // "LotNumber" gives ["LotNumber"].
                sAPFields.RemoveAll((string prp) => !listUDFs.Contains(prp) || string.IsNullOrEmpty(prp) || !listDisplay.Contains(prp));
                return sAPFields;
            }

            return new List<string>();
        }

        //
        // Summary:
        //     return UDF Fields List of UDF Fields

        public List<string> GetAvailableUDFsFields()
        {
            TransactionWMS transactionWMS = transaction;
            if (transactionWMS == TransactionWMS.GRPO || transactionWMS == TransactionWMS.SAPReceiptFromProduction || transactionWMS == TransactionWMS.GoodsReceipt)
            {
                List<string> list = GetDisplayField().ToList();
                List<string> sapUDFs = GetAvailableSAPFields();
                // This keeps the display names that are not displayed SAP fields. For example,
                // display "LotNumber;U_Color" gives ["U_Color"].
                list.RemoveAll((string prp) => sapUDFs.Contains(prp) || string.IsNullOrEmpty(prp));
                return list;
            }

            return new List<string>();
        }

        //
        // Summary:
        //     return Required UDF Fields List of UDF Fields

        public List<string> GetRequiredUDFsFields()
        {
            TransactionWMS transactionWMS = transaction;
            if (transactionWMS == TransactionWMS.GRPO || transactionWMS == TransactionWMS.SAPReceiptFromProduction || transactionWMS == TransactionWMS.GoodsReceipt)
            {
                List<string> listDisplay = GetDisplayField().ToList();
                List<string> list = GetRequiredField().ToList();
                List<string> sapUDFs = GetRequiredSAPFields();
                // Required UDFs are the required names minus the required SAP fields, limited to
                // displayed names. For example, display "LotNumber;U_Color" with required
                // "LotNumber;U_Color;U_Size" gives required SAP ["LotNumber"] and a result of
                // ["U_Color"].
                list.RemoveAll((string prp) => sapUDFs.Contains(prp) || string.IsNullOrEmpty(prp) || !listDisplay.Contains(prp));
                return list;
            }

            return new List<string>();
        }

        //
        // Summary:
        //     saving BusinessItem data in document line

        public void UpdateSubLine(WMSConnection conn, SubBusinessItemContainer subLine, BusinessItem from)
        {
            // SAP fields are written first. UDF values are already on the sub-line before the
            // validation call at the end of the UDF step runs.
            UpdateSubLineSAPFields(subLine, from);
            UpdateSubLineUDFFields(conn, subLine, from);
        }

        private void UpdateSubLineUDFFields(WMSConnection conn, SubBusinessItemContainer subLine, BusinessItem from)
        {
            // This is a scratch item that exists only for validation. It carries the table name
            // and the copied UDF values, and it is never written back.
            BusinessItem businessItem = new BusinessItem();
            businessItem["Table"] = GetTableName(transaction);
            foreach (
                string udf in GetAvailableUDFsFields()
                    .Where(udf => from.Header.Exists((prp) => prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase))))
            {
                // The chained assignment puts the same value into the sub-line's user fields and
                // into the scratch item.
                subLine.UserFields[udf] = businessItem[udf] = from[udf];
            }

            UDFChecking.Manager.CheckingValidData(conn, businessItem);
        }

        private void UpdateSubLineSAPFields(SubBusinessItemContainer subLine, BusinessItem from)
        {
            // Unlike the load and clean paths, this uses the full six-name SAP list rather than
            // the display-filtered one. Any of those names present in the header is therefore
            // copied. The header match ignores case, but the indexers receive the name as spelled
            // in code or configuration.
            foreach (
                string udf in GetSAPFields().Where(udf => from.Header.Exists((prp) => prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase))))
            {
                subLine[udf] = from[udf];
            }
        }

        //
        // Summary:
        //     loading document line data in BusinessItem table

        public void LoadSubLine(SubBusinessItemContainer subLine, BusinessItem from)
        {
            LoadSubLineSAPFields(subLine, from);
            LoadSubLineUDFFields(subLine, from);
        }

        private void LoadSubLineUDFFields(SubBusinessItemContainer subLine, BusinessItem from)
        {
            // This copies only the configured UDFs that exist on the sub-line. Fields missing
            // there keep their current value in the item.
            foreach (
                string udf in GetAvailableUDFsFields()
                    .Where(udf => subLine.UserFields.Exists((prp) => prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase))))
            {
                from[udf] = subLine.UserFields[udf];
            }
        }

        private void LoadSubLineSAPFields(SubBusinessItemContainer subLine, BusinessItem from)
        {
            foreach (
                string udf in GetAvailableSAPFields()
                    .Where(udf => subLine.Properties.Exists((prp) => prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase))))
            {
                from[udf] = subLine[udf];
            }
        }

        //
        // Summary:
        //     clean BusinessItem

        public void Clean(BusinessItem from)
        {
            CleanSAPFields(from);
            CleanUDFFields(from);
        }

        private void CleanSAPFields(BusinessItem from)
        {
            foreach (
                string udf in GetAvailableSAPFields()
                    .Where(udf => from.Header.Exists(prp => prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase))))
            {
                object value = from[udf];
                // A null value resets to an empty string; otherwise its runtime type chooses the
                // reset value.
                from[udf] = PreparingDefaultValue(value?.GetType());
            }
        }

        private void CleanUDFFields(BusinessItem from)
        {
            foreach (
                string udf in GetAvailableUDFsFields()
                    .Where(udf => from.Header.Exists((prp) => prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase))))
            {
                // This follows the same reset rule as the SAP fields: a null value becomes an
                // empty string, and a double or int value becomes zero.
                object value = from[udf];
                from[udf] = PreparingDefaultValue(value?.GetType());
            }
        }

        private object PreparingDefaultValue(Type type)
        {
            // Both the double and the int case return a boxed int 0. Any other type, including
            // DateTime or a null type, gives an empty string.
            if (type == typeof(double) || type == typeof(int)) return 0;
            return "";
        }

        //
        // Summary:
        //     checking required field in BusinessItem
        public void CheckRequiredFields(BusinessItem from)
        {
            // SAP fields are checked before UDFs, and the first unfilled field throws, so only
            // that one field is reported.
            CheckRequiredSAPFields(from);
            CheckRequiredUDFFields(from);
        }

        private void CheckRequiredSAPFields(BusinessItem from)
        {
            foreach (string field in GetRequiredSAPFields())
            {
                // First throws InvalidOperationException when a required name has no matching
                // header property. The check therefore assumes that every required field exists on
                // the item.
                if (!CheckIfRequiredFieldIsFilled(from.Header.First(prp => prp.Name.Equals(field, StringComparison.InvariantCultureIgnoreCase))))
                {
                    // The message text goes through the translator, and the inner exception's
                    // message "UDF_Filled" identifies this kind of failure.
                    throw new Exception(string.Format(Translator.CurrentTranslator.Translate("{0} must be filled"), field), new Exception("UDF_Filled"));
                }
            }
        }

        private void CheckRequiredUDFFields(BusinessItem from)
        {
            foreach (string udf in GetRequiredUDFsFields())
            {
                if (!CheckIfRequiredFieldIsFilled(from.Header.First(prp => prp.Name.Equals(udf, StringComparison.InvariantCultureIgnoreCase))))
                {
                    throw new Exception(string.Format(Translator.CurrentTranslator.Translate("{0} must be filled"), udf), new Exception("UDF_Filled"));
                }
            }
        }

        private bool CheckIfRequiredFieldIsFilled(BusinessProperty udf)
        {
            bool result = true;
            // A date counts as empty when it is null, has an empty string form, or equals OLE date
            // 0, which is 30 December 1899.
            if (udf.DataType == PropertyDataType.Date)
            {
                if (udf.Value == null || string.IsNullOrEmpty(udf.Value.ToString()) || udf.Value == DateTime.FromOADate(0.0))
                {
                    result = false;
                }
            }
            else if (udf.DataType == PropertyDataType.Integer)
            {
                // For integers, both null and zero count as not filled, so a required integer
                // field cannot be 0.
                if (udf.Value == null || udf.Value == 0)
                {
                    result = false;
                }
            }
            else if (udf.Value == null || string.IsNullOrEmpty(udf.Value.ToString()))
            {
                result = false;
            }

            return result;
        }

        private string GetTableName(TransactionWMS transaction)
        {
            // The three receipt transactions share the batch table name "OBTN". Every other
            // transaction gets an empty string.
            switch (transaction)
            {
                case TransactionWMS.GRPO:
                case TransactionWMS.SAPReceiptFromProduction:
                case TransactionWMS.GoodsReceipt:
                    return "OBTN";

                default:
                    return string.Empty;
            }
        }
    }
}
