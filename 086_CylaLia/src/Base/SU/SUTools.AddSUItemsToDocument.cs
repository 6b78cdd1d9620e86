/*
 * Copies a storage unit's contents onto the first child collection of a document, adding a line
 * only where no matching one exists. The unit's own type is added first, then each contained item.
 * Nested units are looked up among the unit's license plates and handled recursively with the same
 * arguments, so their items land in the same document. New lines are created through
 * AddItemToOutTeransaction with the unit's warehouse and the chosen card code.
 */
using System;
using System.Data;
using System.Linq;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CylaLia.Base.SU
{
    public partial class SUTools
    {

        public void AddSUItemsToDocument(BusinessItem su, BusinessItem document, string cardCode = "", int docWMSLineNum = -1, string docItemCodeToMatch = "")
        {

            dynamic whsCode = su["WhsCode"];
            string binCode = su["BinCode"];
            int binAbs = su.Header.GetValue<int>("BinAbs");
            var documentLine = document.Childs[0];
            string suType = su["Type"];
            if (!string.IsNullOrEmpty(suType))
            {
                SubBusinessItemContainer existingItem = null;

                // Prefers a line with the same item code in this unit's warehouse; the fallback
                // below accepts any warehouse, so a type already present anywhere is not added
                // twice.
                existingItem = documentLine.Properties.FirstOrDefault(p => p.Properties["ItemCode"].Equals(suType, StringComparison.InvariantCultureIgnoreCase) && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase));

                if (existingItem == null)
                {
                    existingItem = documentLine.Properties.FirstOrDefault(p => p.Properties["ItemCode"].Equals(suType, StringComparison.InvariantCultureIgnoreCase));
                }


                if (existingItem == null)
                {
                    // An empty cardCode falls back to the document's own CardCode.
                    dynamic cardCodeFromSU = string.IsNullOrEmpty(cardCode) ? document["CardCode"] : cardCode;
                    CylaLia.Base.Tools.BusinessItemTools.AddItemToOutTeransaction(Connection, document, suType, whsCode, cardCodeFromSU);
                }

            }
            foreach (SubBusinessItemContainer itm in su.Childs[0].Properties)
            {
                string itemType = itm["ItemType"];
                string itemCode = itm["ItemCode"];
                if (itemType.Equals("SU", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A nested unit is found by comparing its SUCode with the contained item code,
                    // ignoring case.
                    var lp = su.LicensePlates.FirstOrDefault(s => ((BusinessItem)s)["SUCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase));
                    AddSUItemsToDocument(lp, document, cardCode, docWMSLineNum, docItemCodeToMatch);
                }
                else
                {
                    SubBusinessItemContainer existingItem = null;
                    // Three ways to match: the designated item is matched by WMS line number
                    // alone, e.g. item "A" with docItemCodeToMatch "A" and docWMSLineNum 3 finds
                    // the line whose WMSLineNum is 3; otherwise item code plus card code when one
                    // is given, else item code plus warehouse.
                    if (!string.IsNullOrEmpty(docItemCodeToMatch) && itemCode.Equals(docItemCodeToMatch, StringComparison.InvariantCultureIgnoreCase))
                    {
                        existingItem = documentLine.Properties.FirstOrDefault(p => p.Properties["WMSLineNum"] == docWMSLineNum);
                    }
                    else if (!string.IsNullOrEmpty(cardCode))
                    {
                        existingItem = documentLine.Properties.FirstOrDefault(p => p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && p.Properties["CardCode"].Equals(cardCode, StringComparison.InvariantCultureIgnoreCase));
                    }
                    else
                    {
                        existingItem = documentLine.Properties.FirstOrDefault(p => p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase));
                    }
                    if (existingItem == null)
                    {
                        dynamic cardCodeFromSU = string.IsNullOrEmpty(cardCode) ? document["CardCode"] : cardCode;
                        CylaLia.Base.Tools.BusinessItemTools.AddItemToOutTeransaction(Connection, document, itemCode, whsCode, cardCodeFromSU);

                    }
                }
                // Writes the passed cardCode onto the unit on every pass, even when it is empty.
                su["CardCode"] = cardCode;
            }
        }
    }
}
