/*
 * Checks scanned confirmation values against the expected SSCC and ParentSSCC, and records each
 * match as "Y" flags on the serial-number model and the SU hierarchy entries. CheckCloseParentSU
 * moves the parent's details into the current slots of the same BusinessItem once the parent entry
 * has layer status "F", so the item then describes the next level up. All methods change the
 * PlaceHolderSerializationDoc and the BusinessItem in place. The only output is a bool, a thrown
 * exception, or flags written into the item.
 */
using System;
using System.Linq;

using NLog;

using CylaLia.Base.Serialization.Model;
using CylaLia.Base.Serialization.Model.SerializationTransactionInput;

namespace CylaLia.Base.Serialization
{
    public partial class SerializationDocument
    {
        /// <summary>
        /// Returns false and changes nothing unless SSCC equals SSCCConfirmationValue, ignoring
        /// case. On a match it sets confirm and accepted on the serial-number model and confirm on
        /// the first hierarchy entry with that SSCC.
        /// </summary>
        private bool SSCCConfirmationValue(PlaceHolderSerializationDoc resultRegisterTransactionSerialNumber, WebAPI.Model.BusinessItem.BusinessItem value)
        {
            if (!value["SSCC"].Equals(value["SSCCConfirmationValue"], StringComparison.InvariantCultureIgnoreCase))
                return false;

            resultRegisterTransactionSerialNumber.SerialNumberModel.U_Confirm = "Y";
            resultRegisterTransactionSerialNumber.SerialNumberModel.U_Accepted = "Y";
            resultRegisterTransactionSerialNumber.ListSUHierarchyModel.FirstOrDefault(prp => prp.U_SSCC.Equals(value["SSCC"], StringComparison.InvariantCultureIgnoreCase)).U_Confirm = "Y";

            return true;
        }

        /// <summary>
        /// Returns true on any case-insensitive match, even when no hierarchy entry has that
        /// ParentSSCC. In that case nothing is flagged.
        /// </summary>
        private bool ParentSSCCConfirmationValue(PlaceHolderSerializationDoc resultRegisterTransactionSerialNumber, WebAPI.Model.BusinessItem.BusinessItem value)
        {
            if (!value["ParentSSCC"].Equals(value["ParentSSCCConfirmationValue"], StringComparison.InvariantCultureIgnoreCase))
                return false;

            var su = resultRegisterTransactionSerialNumber.ListSUHierarchyModel.FirstOrDefault(prp => prp.U_SSCC.Equals(value["ParentSSCC"], StringComparison.InvariantCultureIgnoreCase));
            if (su != null)
            {
                su.U_Confirm = "Y";
                // Sets DoUpdate alongside the confirm flag for the matched entry.
                su.DoUpdate = true;
            }

            return true;
        }

        private void CheckCloseParentSU(CylaLia.Connection.WMSConnection conn, PlaceHolderSerializationDoc resultRegisterTransactionSerialNumber, WebAPI.Model.BusinessItem.BusinessItem value)
        {
            // Looks only for the parent entry, and only when its layer status is "F".
            var su = resultRegisterTransactionSerialNumber.ListSUHierarchyModel.FirstOrDefault(prp => prp.U_LayerStatus.Equals("F", StringComparison.InvariantCultureIgnoreCase) && prp.U_SSCC.Equals(value["ParentSSCC"], StringComparison.InvariantCultureIgnoreCase));
            if (su != null)
            {
                var parent = resultRegisterTransactionSerialNumber.ListSUHierarchyModel.FirstOrDefault(prp => prp.U_SSCC.Equals(su.U_ParentSSCC, StringComparison.InvariantCultureIgnoreCase));
                if (parent != null)
                {
                    // Example: ParentSSCC is A, A's entry has U_ParentSSCC B, and B exists. SSCC
                    // becomes A and ParentSSCC becomes B, with B's pack size and description.
                    value["SSCC"] = value["ParentSSCC"];
                    value["MaxPackSize"] = value["ParentMaxPackSize"];
                    value["Description"] = value["ParentDescription"];
                    // True only when the new parent is still unconfirmed ("N").
                    value["NewParentSUConfirmation"] = (parent.U_Confirm.Equals("N", StringComparison.InvariantCultureIgnoreCase)) ? true : false;
                    value["ParentSSCC"] = parent.U_SSCC;
                    value["ParentSSCCConfirmationValue"] = "";
                    value["ParentMaxPackSize"] = parent.U_MaxPackSize;
                    value["ParentDescription"] = parent.Description;
                    value["CloseParentSU"] = value["CloseSU"] = true;
                }
                else
                {
                    // No entry exists above the full parent, so the parent slots are reset to
                    // empty or zero and CloseLastSU is set.
                    value["SSCC"] = value["ParentSSCC"];
                    value["MaxPackSize"] = value["ParentMaxPackSize"];
                    value["Description"] = value["ParentDescription"];
                    value["ParentSSCC"] = "";
                    value["ParentSSCCConfirmationValue"] = "";
                    value["ParentMaxPackSize"] = 0;
                    value["ParentDescription"] = "";
                    value["CloseParentSU"] = value["CloseSU"] = true;
                    value["CloseLastSU"] = true;
                    value["NewParentSUConfirmation"] = false;
                }        
            }
            else
                value["CloseParentSU"] = value["CloseSU"] = false;

        }

        private void ValidationSUDetailsIsFilled(WebAPI.Model.BusinessItem.BusinessItem value)
        {
            // A zero MaxPackSize is rejected with a generic Exception.
            if (value["MaxPackSize"] == 0)
                throw new Exception("Must set Max Pack Size");
        }
    }
}
