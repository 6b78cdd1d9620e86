/*
 * Links the item lines of a storage unit to the lines of a document by writing DocLineNum onto the
 * unit's items in place. The general method can also write LinkedWMSLineNum. An item whose
 * ItemType is SU is looked up among the parent unit's LicensePlates by SUCode and processed
 * recursively against the same document. The general method matches either through an existing
 * LinkedWMSLineNum or by WMSLineNum plus ItemCode, while the transfer variant matches only by the
 * item's own WMSLineNum. Both methods read only the first child collection of the unit and of the
 * document.
 */
using CylaLia.Base.Extensions;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Linq;

namespace CylaLia.Base.SU
{
    public partial class SUTools
    {
        public void CheckSUForDocument(BusinessItem document, BusinessItem su)
        {
            foreach (var item in su.Childs[0].Properties)
            {
                // Defaulting to an empty string lets items without an ItemType fall through to the
                // line-matching branches.
                string itemType = item.GetValue<string>("ItemType", string.Empty);
                string itemCode = item.GetValue<string>("ItemCode");

                if (itemType.Equals("SU", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The nested unit is the first license plate whose SUCode equals this item's
                    // ItemCode, ignoring case.
                    var subSu = su.LicensePlates.FirstOrDefault(s => s["SUCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase));
                    CheckSUForDocument(document, subSu);
                }
                else if (item.Properties.Count(pr => pr.Name.Equals("LinkedWMSLineNum", StringComparison.InvariantCultureIgnoreCase)) > 0)
                {
                    // An item that already has a LinkedWMSLineNum takes its DocLineNum from the
                    // DocLineId of the document line with that WMSLineNum. The value is -1 when no
                    // such line exists or the line has no DocLineId.
                    int wmsLineNum = item.GetValue<int>("LinkedWMSLineNum");

                    var subSu = document.Childs[0].Properties.FirstOrDefault(ln => ln.GetValue<int>("WMSLineNum") == wmsLineNum);
                    if (subSu != null)
                    {
                        if (subSu.Properties.Count(l => l.Name.Equals("DocLineId", StringComparison.InvariantCultureIgnoreCase)) > 0)
                            item["DocLineNum"] = subSu["DocLineId"];
                        else
                            item["DocLineNum"] = -1;
                    }
                    else
                        item["DocLineNum"] = -1;
                }
                else
                {
                    // Otherwise a document line must match both WMSLineNum and ItemCode, with the
                    // code compared ignoring case. For example, an item with 3 and "a1" matches a
                    // line with 3 and "A1".
                    var subSu = document.Childs[0].Properties.FirstOrDefault(ln => ln.GetValue<int>("WMSLineNum") == item.GetValue<int>("WMSLineNum") && ln.GetValue<string>("ItemCode").EqualsICIC(item.GetValue<string>("ItemCode")));
                    if (subSu != null)
                    {
                        // When the matched line has a BaseDocLineNum, that value is preferred over
                        // its WMSLineNum as the DocLineNum.
                        if (subSu.Properties.Exists(k => k.Name.EqualsICIC("BaseDocLineNum")))
                        {
                            item["DocLineNum"] = subSu["BaseDocLineNum"];
                        }
                        else
                        {
                            item["DocLineNum"] = subSu["WMSLineNum"];
                        }
                        // Storing the matched WMSLineNum as LinkedWMSLineNum sends a later pass
                        // over this item into the linked branch above.
                        item["LinkedWMSLineNum"] = subSu["WMSLineNum"];
                    }
                    else
                    {
                        // With no match, only LinkedWMSLineNum is set to -1, and any existing
                        // DocLineNum is kept.
                        item["LinkedWMSLineNum"] = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the general method, this variant never writes LinkedWMSLineNum. Items that are
        /// neither of type SU nor carry a WMSLineNum are left unchanged.
        /// </summary>
        public void CheckSUForDocumentInventoryTransfer(BusinessItem document, BusinessItem su)
        {
            foreach (var item in su.Childs[0].Properties)
            {
                string itemType = item.GetValue<string>("ItemType", string.Empty);
                string itemCode = item.GetValue<string>("ItemCode");

                if (itemType.Equals("SU", StringComparison.InvariantCultureIgnoreCase))
                {
                    var subSu = su.LicensePlates.FirstOrDefault(s => s["SUCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase));
                    // The nested unit goes through this transfer variant, so its items are
                    // matched by their own WMSLineNum.
                    CheckSUForDocumentInventoryTransfer(document, subSu);
                }
                else if (item.Properties.Count(pr => pr.Name.Equals("WMSLineNum", StringComparison.InvariantCultureIgnoreCase)) > 0)
                {
                    int wmsLineNum = item.GetValue<int>("WMSLineNum");

                    var subSu = document.Childs[0].Properties.FirstOrDefault(ln => ln.GetValue<int>("WMSLineNum") == wmsLineNum);
                    if (subSu != null)
                    {
                        // DocLineNum comes only from DocLineId and is -1 when the line or its
                        // DocLineId is missing.
                        if (subSu.Properties.Count(l => l.Name.Equals("DocLineId", StringComparison.InvariantCultureIgnoreCase)) > 0)
                            item["DocLineNum"] = subSu["DocLineId"];
                        else
                            item["DocLineNum"] = -1;
                    }
                    else
                        item["DocLineNum"] = -1;
                }
            }
        }
    }
}
