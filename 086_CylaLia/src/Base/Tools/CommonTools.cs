/*
 * Provides helpers for warehouse document handling. A lazily created shared instance offers input
 * checks, and static methods match an item line against storage units. GetItemFromSUWhenInSU reads
 * the document header's area settings, finds that unit with FindLicencePlate's recursive search of
 * nested license plates, and uses the matching line from it.
 */
using System;
using System.Linq;

using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Barcode.Decoder;
using CylaLia.Base.Extensions;
using CylaLia.ProcessForce.API;

namespace CylaLia.Base.Tools
{
    public class CommonTools
    {
        /// <summary>
        /// Created on the first read of Manager and reused by every later read.
        /// </summary>
        private static CommonTools _manager { get; set; }

        public static CommonTools Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new CommonTools();
                }
                return _manager;
            }
        }

        public void CheckForbiddenCharacter(string distNumber)
        {
            // Only the single-quote character is rejected, and any other content passes; a null
            // value throws before the check runs.
            if(distNumber.IndexOf('\'')>=0)
            {
                throw new Exception("Batch/Serial number has forbidden character");
            }
        }

        public bool IsInteger(double number)
        {
            // True when the value has no fractional part: 3.0 gives true, while 3.5 gives false
            // because Truncate(3.5) is 3.
            return number == Math.Truncate(number);
        }

        public static SubBusinessItemContainer GetItemFromSUWhenInSU(BusinessItem to, SubBusinessItemContainer itm)
        {
            // The header needs both a true EnableArea flag and a non-empty EnableAreaCode;
            // otherwise the given line comes back unchanged.
            if (to.Header.Exists(k => k.Name.EqualsICIC("EnableArea")) && to.Header["EnableArea"] && to.Header.Exists(k => k.Name.EqualsICIC("EnableAreaCode")) && (!string.IsNullOrEmpty(to.Header["EnableAreaCode"])))
            {
                var licensePlate = FindLicencePlate(to, to.Header.GetValue<string>("EnableAreaCode"));
                if (licensePlate != null)
                {
                    // Matches on WMSLineNum within the plate's first child only, and keeps the
                    // original item if no line matches.
                    var sub = licensePlate.Childs[0].Properties.Where(k => k.GetValue<int>("WMSLineNum") == itm.GetValue<int>("WMSLineNum")).FirstOrDefault();
                    if (sub != null)
                    {
                        itm = sub;
                    }
                }
            }
            return itm;
        }
        /// <summary>
        /// Depth-first search in which a plate matches on its own SUCode, ignoring case. Otherwise
        /// each SU-type line names a nested plate, which is checked and then searched recursively.
        /// Returns null when nothing matches.
        /// </summary>
        public static LicensePlate FindLicencePlate(BusinessItem header, string suCode)
        {
            LicensePlate result = null;
            foreach (LicensePlate lp in header.LicensePlates)
            {
                if (lp != null)
                {
                    if (lp["SUCode"].ToString().Equals(suCode, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return lp;
                    }
                    foreach (SubBusinessItemContainer itm in lp.Childs[0].Properties)
                    {
                        // Lines with no ItemType default to empty, so they are never treated as
                        // storage units.
                        var ItemType = itm.GetValue<string>("ItemType", string.Empty);
                        string itemCode = itm["ItemCode"];              
                        if (ItemType.Equals("SU", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var existingSERA = lp.LicensePlates.FirstOrDefault(s => s["SUCode"].ToString().Equals(itemCode, StringComparison.InvariantCultureIgnoreCase));
                            if (existingSERA!=null)
                            {
                                if (existingSERA["SuCode"].ToString().Equals(suCode, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    return existingSERA;
                                }
                                var item = FindLicencePlate(existingSERA, suCode);
                                if (item!=null)
                                {
                                    return item;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
