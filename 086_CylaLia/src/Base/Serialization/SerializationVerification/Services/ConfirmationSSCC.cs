/*
 * Runs a stepwise confirmation of storage-unit codes (SSCCs), keeping all its state in the
 * BusinessItem passed in. PreparingFirstStepConfirmation loads the unit's pack size and clears the
 * entered values, then decides whether the unit closes and, if it does, loads its parent. The two
 * Execute methods compare the entered value with the expected code and return false on a mismatch.
 * On a parent match, CheckCloseParentSU can move the parent into the SSCC slot and the next parent
 * into the parent slot, so each confirmation climbs one level. When no close is pending, the
 * fields go back to defaults.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Linq;

namespace CylaLia.Base.Serialization.SerializationVerification.Services
{
    public class ConfirmationSSCC
    {
        /// <summary>
        /// Set in the constructor; every database lookup in this class goes through it.
        /// </summary>
        private SerializationVerificationTools serializationVerificationTools { get; set; }

        #region Singleton

        private static ConfirmationSSCC _manager { get; set; }

        /// <summary>
        /// Created on first access and then reused, though the public constructor still allows
        /// separate instances.
        /// </summary>
        public static ConfirmationSSCC Manager => _manager ?? (_manager = new ConfirmationSSCC());

        #endregion Singleton

        public ConfirmationSSCC()
        {
            serializationVerificationTools = SerializationVerificationTools.Manager;
        }

        /// <summary>
        /// Must run before SSCCConfirmationExecute, because it sets the SSCC and empties
        /// SSCCConfirmationValue, the two fields that method compares.
        /// </summary>
        public void PreparingFirstStepConfirmation(WMSConnection conn, BusinessItem value, string ssccToConfirm)
        {
            var maxPackSize = serializationVerificationTools.GetMaxPackSizeSSCCOut(conn, ssccToConfirm);
            value["MaxPackSize"] = maxPackSize;

            value["Description"] = "";
            value["SUConfirmation"] = true;
            value["SSCC"] = ssccToConfirm;
            value["SSCCConfirmationValue"] = "";
            CheckIsDoCloseBottomSU(conn, value, ssccToConfirm);
        }

        private void CheckIsDoCloseBottomSU(WMSConnection conn, BusinessItem value, string ssccToConfirm)
        {
            var count = serializationVerificationTools.GetCountSerialNumberNotAccepted(conn, value["DocEntry"], ssccToConfirm);

            // The test means count > 1, so the unit stays open while more than one serial number
            // is not accepted: a count of 3 gives CloseSU false, while a count of 1 or 0 closes
            // it.
            if (count - 1 > 0)
            {
                value["CloseSU"] = false;
                return;
            }

            value["CloseSU"] = true;
            // The parent is looked up only when the unit closes; if there is no parent, the Parent
            // fields keep their previous values.
            var nextParentSSCC = serializationVerificationTools.GetParentOutSSCCForSSCC(conn, ssccToConfirm);
            if (!string.IsNullOrEmpty(nextParentSSCC))
            {
                value["ParentSSCC"] = nextParentSSCC;
                value["ParentSSCCConfirmationValue"] = "";
                value["ParentMaxPackSize"] = serializationVerificationTools.GetMaxPackSizeSSCCOut(conn, nextParentSSCC);
                value["ParentDescription"] = "";
            }
        }

        private void SetDefaulValueStorageUnitPropertyWorkflow(BusinessItem value)
        {
            value["SUConfirmation"] = false;
            value["SSCC"] = "";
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

            // Reads Childs[0], so at least one child is expected. The SSCC becomes the last
            // entry's SSCC property, or empty if that child has no entries.
            if (value.Childs[0].Properties.Count > 0)
                value["SSCC"] = value.Childs[0].Properties.Last().Properties["SSCC"];
            else
                value["SSCC"] = "";
        }

        public bool SSCCConfirmationExecute(WMSConnection conn, BusinessItem value)
        {
            // On a mismatch nothing is changed, so the user can enter the value again.
            if (!SSCCConfirmationValue(value))
                return false;

            // When CloseSU is true the fields are kept, so the flow can go on to confirm the
            // parent.
            if (!value["CloseSU"])
                SetDefaulValueStorageUnitPropertyWorkflow(value);
            return true;
        }

        public bool ParentSSCCConfirmationExecute(WMSConnection conn, BusinessItem value)
        {
            if (!ParentSSCCConfirmationValue(value)) return false;
            // The parent close check runs only after a matching entry.
            CheckCloseParentSU(conn, value);

            if (!value["CloseParentSU"])
                SetDefaulValueStorageUnitPropertyWorkflow(value);
            return true;
        }

        private bool SSCCConfirmationValue(BusinessItem value)
        {
            // The comparison ignores case, so "ab12" matches "AB12".
            if (!value["SSCC"].Equals(value["SSCCConfirmationValue"], StringComparison.InvariantCultureIgnoreCase))
                return false;

            return true;
        }

        private bool ParentSSCCConfirmationValue(BusinessItem value)
        {
            if (!value["ParentSSCC"].Equals(value["ParentSSCCConfirmationValue"], StringComparison.InvariantCultureIgnoreCase))
                return false;

            return true;
        }

        private void CheckCloseParentSU(WMSConnection conn, BusinessItem value)
        {
            // The parent closes only when it is set and has zero unaccepted serial numbers. The
            // first step instead closes the child at a count of 1 or less.
            if (String.IsNullOrEmpty(value["ParentSSCC"])
                || serializationVerificationTools.GetCountSerialNumberNotAccepted(conn, value["DocEntry"], value["ParentSSCC"]) != 0)
            {
                value["CloseSU"] = false;
                value["CloseParentSU"] = false;
                return;
            }

            var nextLevelParentSSCC = serializationVerificationTools.GetParentOutSSCCForSSCC(conn, value["ParentSSCC"]);

            if (!string.IsNullOrEmpty(nextLevelParentSSCC))
            {
                // Shift up one level: the confirmed parent becomes the current unit, and its own
                // parent becomes the next to confirm.
                value["SSCC"] = value["ParentSSCC"];
                value["MaxPackSize"] = value["ParentMaxPackSize"];
                value["Description"] = value["ParentDescription"];
                value["ParentSSCC"] = nextLevelParentSSCC;
                value["ParentSSCCConfirmationValue"] = "";
                value["ParentMaxPackSize"] = serializationVerificationTools.GetMaxPackSizeSSCCOut(conn, nextLevelParentSSCC);
                value["ParentDescription"] = "";
                value["CloseSU"] = true;
                value["CloseParentSU"] = true;
            }
            else
            {
                // No further parent exists, so CloseLastSU marks the top of the hierarchy and the
                // parent fields are cleared.
                value["SSCC"] = value["ParentSSCC"];
                value["MaxPackSize"] = value["ParentMaxPackSize"];
                value["Description"] = value["ParentDescription"];
                value["ParentSSCC"] = "";
                value["ParentSSCCConfirmationValue"] = "";
                value["ParentMaxPackSize"] = 0;
                value["ParentDescription"] = "";
                value["CloseSU"] = true;
                value["CloseParentSU"] = true;
                value["CloseLastSU"] = true;
            }
        }
    }
}
