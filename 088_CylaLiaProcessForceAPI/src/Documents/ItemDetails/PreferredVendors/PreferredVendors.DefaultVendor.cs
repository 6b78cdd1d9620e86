/*
 * Picks a default vendor by code, passing the first matching row's position to the index-based
 * SetDefaultVendor overload, and reads back the code of the first row flagged as default.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{
    internal partial class PreferredVendors : UDOBean, IPreferredVendors
    {
        public void SetDefaultVendor(string vendorCode)
        {
            // Starting at -1 means the first increment gives 0, so rowIndex is the zero-based
            // position of the matching row.
            int rowIndex = -1;
            bool vendorFound = false;
            try
            {
                foreach (var row in Rows)
                {
                    rowIndex++;
                    if (row.U_VendorCode == vendorCode)
                    {
                        vendorFound = true;
                        break;
                    }
                }
                // An unknown code leaves the rows unchanged and raises nothing.
                if (vendorFound)
                {
                    SetDefaultVendor(rowIndex);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetDefaultVendorCode()
        {
            var defVendorRow = Rows.Where(x => x.U_IsDefault == YesNoType.Yes).FirstOrDefault();
            // Returns an empty string when no row is flagged default.
            if (defVendorRow == null || defVendorRow.Count() == 0) return "";
            return defVendorRow.U_VendorCode;

        }
    }
}
