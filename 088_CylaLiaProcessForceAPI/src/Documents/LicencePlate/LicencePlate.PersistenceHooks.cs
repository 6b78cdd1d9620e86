/*
 * Runs before-save, after-save and after-load hooks for a licence plate, plus a lookup by plate
 * code. Before an add or update, each batch- or serial-managed item's quantity is recomputed from
 * its detail lines and temporary plates are refused. An add also fills in a generated code when
 * none is set and requires a plate code and a warehouse code. After an add or load, the outcome is
 * stored in U_IsSavedInDatabase.
 */
using System;
using System.Linq;

using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    internal partial class LicencePlate : UDOBean, ILicencePlate
    {
        protected override bool BeforeAdd()
        {
            // Quantities are recomputed before the status check, so they change even when the save
            // is then refused.
            ClearUpdatesQuantities();
            if (U_Status == LicencePlateStatusConstants.TEMP)
                throw new UDOException("Cannot Save temporary Plate ", UDOCode);
            // A code is generated only when empty, but the name is always overwritten with the
            // code.
            if (string.IsNullOrEmpty(_code))
            {
                var code = new UDOCodeGeneratorEx(this, true, "Code").NextCode();
                _code = code;
            }
            _name = _code;

            if (string.IsNullOrWhiteSpace(U_LplCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_LICENSE_PLATE_CODE_INVALID"), "CT_PF_LicPlate");
            if (string.IsNullOrWhiteSpace(U_WhsCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_LICENSE_PLATE_WAREHOUSE_CODE_INVALID"), "CT_PF_LicPlate");
            return base.BeforeAdd();
        }
        protected override bool BeforeUpdate()
        {
            ClearUpdatesQuantities();
            if (U_Status == LicencePlateStatusConstants.TEMP)
                throw new UDOException("Cannot Update temporary Plate ", UDOCode);
            return base.BeforeUpdate();
        }
        public override void AfterAdd(bool sucess)
        {
            // Records whether the add succeeded.
            U_IsSavedInDatabase = sucess;
        }

        public override void AfterLoadFromDB(bool success)
        {
            base.AfterLoadFromDB(success);
            U_IsSavedInDatabase = success;
        }
        private void ClearUpdatesQuantities()
        {
            // Qty becomes the sum of matching batch lines that have a distribution number, e.g.
            // lines of 3 and 2 give 5; QtySel and QtyLeft are reset to 0.
            foreach (var item in from p in Items
                                 where p.U_MngType == "BatchNumbers"
                                       && !string.IsNullOrEmpty(p.U_ItemCode)
                                 select p)
            {
                var sum = (from p in BatchNumbers
                           where p.U_LplItmsCode == item.U_LplItmsCode
                                 && !string.IsNullOrEmpty(p.U_BnDistNumber)
                           select p.U_Qty).Sum();
                item.U_Qty = sum;
                item.U_QtySel = 0;
                item.U_QtyLeft = 0;
            }
            foreach (var item in from p in Items
                                 where p.U_MngType == "SerialNumbers"
                                       && !string.IsNullOrEmpty(p.U_ItemCode)
                                 select p)
            {
                // Counts matching serial lines with a nonzero system number, e.g. three lines
                // where one is 0 give 2.
                var count = (from p in SerialNumbers
                             where p.U_LplItmsCode == item.U_LplItmsCode
                                   && p.U_SnSysNumber!=0
                             select 1).Count();
                item.U_Qty = count;
                item.U_QtySel = 0;
                item.U_QtyLeft = 0;
            }
        }
        public int GetByLplCode(string lplCode)
        {
            // Looks up the Code in @CT_PF_OLPL whose U_LplCode equals lplCode.
            var result = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OLPL", "Code",
                "U_LplCode", lplCode);
            // Returns -1 when no row matches; otherwise returns what GetByKey returns.
            if (string.IsNullOrEmpty(result))
                return -1;
            return GetByKey(result);
        }
    }
}
