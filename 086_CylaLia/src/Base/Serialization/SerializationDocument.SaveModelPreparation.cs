/*
 * Turns a workflow BusinessItem into storage models for a serialization save and sets the
 * storage-unit confirmation and close flags that the workflow reads next.
 * PreparingSerialNumberModelSave checks each template attribute and copies header values onto
 * serial-number properties by reflection. Hierarchy rows come from the first child collection of
 * the item. SetDefaulValueStorageUnitPropertyWorkflow resets every flag. CheckIsDoConfirmationSSCC
 * looks up the serial number's SSCC in ListSUHierarchyModel and hands the matched unit to
 * CheckIsDoCloseBottomSU, which decides whether the unit and its parent are closed.
 * CheckIsSSCCExist looks for an SSCC in the database and in the pending list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.Core.DI.Database;
using CylaLia.Tools.Translations;
using System.Reflection;
using CylaLia.Base.Extensions;
using CylaLia.Connection;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.Base.Serialization.Model.SerializationTransactionInput;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;

namespace CylaLia.Base.Serialization
{
    public partial class SerializationDocument
    {
        /// <summary>
        /// Returns "Ok" on success, or a translated message naming the first attribute that fails,
        /// so the serial-number model may be partly filled when a message comes back.
        /// </summary>
        private string PreparingSerialNumberModelSave(TransactionSerialNumber serialNumberModel, List<SerializationTemplateAttribute> listSerializationTemplateAttributes, BusinessItem value, Translator t)
        {
            // The template code is taken from the first attribute in the list.
            serialNumberModel.U_STempl = listSerializationTemplateAttributes.FirstOrDefault().Code;

            var isGoodsReceipt = value.GetValue("ParentWorkflowID", "").EqualsICIC("GOODSRECEIPT");
            var listFieldNotvalid = new List<string> { "PO", "PL" };

            // For goods receipts, PO and PL are blanked in the header and skip the empty check,
            // but the copy below still writes these blank values to their mapped properties.
            if (isGoodsReceipt)
            {
                value.Header["PO"] = "";
                value.Header["PL"] = "";
            }
            foreach (var item in listSerializationTemplateAttributes)
            {
                if (!isGoodsReceipt || !listFieldNotvalid.Contains(item.U_AttributeCode))
                {
                    // An attribute flagged U_MGRMOR or U_MGRPO returns the message only when
                    // ValidationEmptyField finds the value empty. Either way the loop stops at the
                    // first failing attribute.
                    if ((item.U_MGRMOR.Equals("Y", StringComparison.InvariantCultureIgnoreCase) || item.U_MGRPO.Equals("Y", StringComparison.InvariantCultureIgnoreCase)) && ValidationEmptyField(value, item))
                    {
                        return string.Format(t.Translate("{0} can not be empty"), item.U_DescriptionWMS);
                    }
                }
                // U_SNField names a property on the serial-number model. The header value is
                // converted to that property's type, or to the underlying type when the property
                // is nullable; for example, an int? property receives an int.
                var pi = serialNumberModel.GetType().GetProperty(item.U_SNField);
                pi.SetValue(serialNumberModel, Convert.ChangeType(value.Header[item.U_AttributeCode], Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType), null);
            }

            return "Ok";
        }
        /// <summary>
        /// Returns true when the attribute's value counts as empty for its data type: zero for "I"
        /// and "F", the OLE Automation zero date for "D", and null or an empty string for any other
        /// type.
        /// </summary>
        private bool ValidationEmptyField(BusinessItem value, SerializationTemplateAttribute attribute)
        {
            if (attribute.U_DataType.Equals("I", StringComparison.InvariantCultureIgnoreCase) ||
                    attribute.U_DataType.Equals("F", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value[attribute.U_AttributeCode] == 0)
                {
                    return true;
                }
            }
            else if (attribute.U_DataType.Equals("D", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value[attribute.U_AttributeCode] == DateTime.FromOADate(0))
                {
                    return true;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(value[attribute.U_AttributeCode]))
                {
                    return true;
                }
            }
            return false;
        }
        private void PreparingListTransactionStorageUnitHierarchyModelSave(List<TransactionStorageUnitHierarchy> transactionStorageUnitHierarchyList, BusinessItem value)
        {
            // Adds one hierarchy row for each property set in the first child collection. Rows are
            // appended, so entries already in the list are kept.
            foreach (var properties in value.Childs[0].Properties)
            {
                var objadd = new TransactionStorageUnitHierarchy()
                {
                    U_SSCC = properties["SSCC"],
                    U_ParentSSCC = properties["ParentSSCC"],
                    U_MaxPackSize = properties["MaxPackSize"],
                    Reuse = properties["Reuse"],
                    U_LayerId = properties["LayerId"]
                };
                transactionStorageUnitHierarchyList.Add(objadd);
            }
        }
        /// <summary>
        /// Does nothing when no hierarchy row has the serial number's SSCC, compared without regard
        /// to case. The flags then keep their earlier values, for example the defaults set by
        /// SetDefaulValueStorageUnitPropertyWorkflow.
        /// </summary>
        private void CheckIsDoConfirmationSSCC(WMSConnection conn, PlaceHolderSerializationDoc resultRegister, BusinessItem value)
        {
            var searchSU = resultRegister.ListSUHierarchyModel.FirstOrDefault(prp => prp.U_SSCC.Equals(resultRegister.SerialNumberModel.U_SSCC, StringComparison.InvariantCultureIgnoreCase));
            if (searchSU != null)
            {
                value["MaxPackSize"] = searchSU.U_MaxPackSize;
                value["Description"] = searchSU.Description;

                // A new confirmation is requested only when the unit is still unconfirmed ("N")
                // and PosibilityChangeSSCCCode allows it for this connection.
                if (searchSU.U_Confirm.Equals("N", StringComparison.InvariantCultureIgnoreCase) && PosibilityChangeSSCCCode(conn))
                {
                    value["NewSUConfirmation"] = true;
                }
                else
                {
                    value["NewSUConfirmation"] = false;
                }
                value["SUConfirmation"] = true;
                value["SSCC"] = resultRegister.SerialNumberModel.U_SSCC;
                value["SSCCConfirmationValue"] = "";
                // Sets the close flags only after the unit's own fields are filled in.
                CheckIsDoCloseBottomSU(conn, resultRegister, searchSU, value);
            }
        }
        private void CheckIsDoCloseBottomSU(WMSConnection conn, PlaceHolderSerializationDoc resultRegister, TransactionStorageUnitHierarchy suBottom, BusinessItem value)
        {
            // This comparison is case-sensitive, unlike the other flag checks here. For status "O"
            // only CloseSU is written, and the parent fields keep whatever they held before.
            if (suBottom.U_LayerStatus.Equals("O"))
            {
                value["CloseSU"] = false;
                return;
            }
            // The parent is the hierarchy row whose SSCC equals this unit's U_ParentSSCC.
            var searchSU = resultRegister.ListSUHierarchyModel.FirstOrDefault(prp => prp.U_SSCC.Equals(suBottom.U_ParentSSCC, StringComparison.InvariantCultureIgnoreCase));
            if (searchSU != null)
            {
                if (searchSU.U_Confirm.Equals("N", StringComparison.InvariantCultureIgnoreCase) && PosibilityChangeSSCCCode(conn))
                {
                    value["NewParentSUConfirmation"] = true;
                }
                else
                {
                    value["NewParentSUConfirmation"] = false;
                }
                value["ParentSSCC"] = searchSU.U_SSCC;
                value["ParentSSCCConfirmationValue"] = "";
                value["ParentMaxPackSize"] = searchSU.U_MaxPackSize;
                value["ParentDescription"] = searchSU.Description;
                value["CloseParentSU"] = true;
                value["CloseSU"] = true;
            }
            else
            {
                // With no parent in the list, the parent fields are cleared and the unit, the
                // parent level and the last unit are all marked to close.
                value["ParentSSCC"] = "";
                value["ParentSSCCConfirmationValue"] = "";
                value["ParentMaxPackSize"] = 0;
                value["ParentDescription"] = "";
                value["CloseParentSU"] = value["CloseSU"] = true;
                value["CloseLastSU"] = true;
            }
        }
        /// <summary>
        /// Returns true when the SSCC is in either table or in the pending list, whichever is found
        /// first.
        /// </summary>
        private bool CheckIsSSCCExist(WMSConnection conn, BusinessItem value, List<TransactionStorageUnitHierarchy> listTransactionStorageUnitHierarchies, string SSCC)
        {
            // Counts rows with this SSCC in both tables. The second table counts only rows with
            // direction "Out", and UNION ALL keeps duplicates, so any match in either table gives
            // a count above zero.
            string sqlQuery =
$@"
SELECT 
    COUNT(T0.""Code"") ""Count"" 
FROM 
(
    SELECT 
        T0.""Code"" 
    FROM ""@CT_WMS_OSTU"" T0
	WHERE 
        T0.""U_SSCC"" = {SSCC.ParseParameter()}
    UNION ALL
    SELECT 
        T0.""Code"" 
    FROM ""@CT_SR_ODSU"" T0
    WHERE
        T0.""U_Direction"" = {"Out".ParseParameter()}
        AND T0.""U_SSCC"" = {SSCC.ParseParameter()}
) T0";

            if (conn.ExecuteScalar<int>(sqlQuery) > 0)
                return true;

            // Also catches SSCCs in the current hierarchy list that are not yet saved, compared
            // without regard to case.
            if (listTransactionStorageUnitHierarchies.Where(prp => prp.U_SSCC.Equals(SSCC, StringComparison.InvariantCultureIgnoreCase)).Count() > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Requires the first child collection to exist, because the SSCC default is read from it.
        /// </summary>
        private void SetDefaulValueStorageUnitPropertyWorkflow(BusinessItem value)
        {
            value["NewSUConfirmation"] = false;
            value["NewParentSUConfirmation"] = false;
            value["SUConfirmation"] = false;
            value["SSCCConfirmationValue"] = "";
            value["ParentSSCC"] = "";
            value["ParentSSCCConfirmationValue"] = "";
            value["ParentMaxPackSize"] = 0;
            value["MaxPackSize"] = 0;
            value["CloseSU"] = false;
            value["CloseParentSU"] = false;
            value["CloseLastSU"] = false;
            value["Description"] = "";
            value["ParentDescription"] = "";

            // When rows exist, the SSCC defaults to the SSCC of the last row in the first child
            // collection; for example, with rows A, B and C it becomes C's SSCC.
            if (value.Childs[0].Properties.Count > 0)
                value["SSCC"] = value.Childs[0].Properties.Last().Properties["SSCC"];
            else
                value["SSCC"] = "";
        }
    }
}
