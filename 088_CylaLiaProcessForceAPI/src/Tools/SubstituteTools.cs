/*
 * Builds the rows of a substitute picker for one line of a base document: the line's original item
 * and the items that may replace it. GetOriginalItemData reads the line's item, revision, required
 * quantity and warehouse, then the stock on hand in that warehouse. That record goes into
 * GetSubstituteData, which uses its item, revision and warehouse to query the substitutes.
 * GetItemAndRevisionDescription then fills in names on the records in place. GetBaseDocumentData
 * separately returns the item and revision from the document header.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools
{
    public class SubstituteTools
    {
        /// <summary>
        /// Mutable record shared by the original item and its substitutes. Its fields are internal,
        /// so only code in this assembly can read or set them.
        /// </summary>
        public class Substitute
        {
            internal string ItemCode;
            internal string ItemName;
            internal string RevisionCode;
            internal string RevisionName;
            internal string Type;
            internal double Ratio;
            internal double InStock;
            internal double RequiredQuantity;
            internal string WarehouseCode;
            internal double BaseDocumentQuantity;

            /// <summary>
            /// Warehouse, base document quantity and names start blank. For the original item,
            /// GetOriginalItemData sets the warehouse, and GetItemAndRevisionDescription fills the
            /// names later.
            /// </summary>
            public Substitute(string itemCode, string revCode, string type, double ratio, double inStock, double reqQty)
            {
                ItemCode = itemCode;
                RevisionCode = revCode;
                Type = type;
                Ratio = ratio;
                InStock = inStock;
                RequiredQuantity = reqQty;
                WarehouseCode = "";
                BaseDocumentQuantity = 0;
                ItemName = "";
                RevisionName = "";
            }

            public Substitute()
            {
                ItemCode = "";
                RevisionCode = "";
                Type = "";
                Ratio = 0;
                InStock = 0;
                RequiredQuantity = 0;
                WarehouseCode = "";
                BaseDocumentQuantity = 0;
                ItemName = "";
                RevisionName = "";
            }
        }

        /// <summary>
        /// Returns an empty list when the query finds no rows. The item, revision and warehouse of
        /// originalItem go to the query alongside the separate itemCode and revisionCode arguments.
        /// </summary>
        public static List<Substitute> GetSubstituteData(string token, Substitute originalItem, string itemCode, string revisionCode, int baseDocId, int baseDocLineNo, string baseDocRefType)
        {
            List<Substitute> list = new List<Substitute>(1);
            // Every substitute in the result gets this same translated type label.
            string type = CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DataSelector_Substitute_SubstituteType");

            // A reference type other than "CP", "IT" or "SC" leaves this at the enum's default
            // value, and that value is still passed to the query.
            ManufacturingComponentType baseDocType = default(ManufacturingComponentType);
            switch (baseDocRefType)
            {
                case "CP":
                    baseDocType = ManufacturingComponentType.Cooproduct;
                    break;

                case "IT":
                    baseDocType = ManufacturingComponentType.Item;
                    break;

                case "SC":
                    baseDocType = ManufacturingComponentType.Scrap;
                    break;
            }

            // The query is given today's date together with the document id, line number and
            // component type.
            using (CTRecordset query = Query.SystemQueries.GetSubstituteItems(token, originalItem.ItemCode, originalItem.RevisionCode, itemCode, revisionCode, DateTime.Today, baseDocId, baseDocType, baseDocLineNo, originalItem.WarehouseCode))
            {
                int num = query.RecordCount;
                if (num == 0)
                    return list;

                // The loop is bounded by RecordCount, and MoveNext advances the cursor after each
                // row, so row pos is read at step pos.
                for (int pos = 0; pos < num; pos++)
                {
                    Substitute curr = new Substitute(query.Fields.Item("SubstituteCode").Value, query.Fields.Item("SubstituteRevCode").Value, type, query.Fields.Item("Ratio").Value, query.Fields.Item("InStock").Value, query.Fields.Item("RequiredQuantity").Value);
                    list.Add(curr);

                    query.MoveNext();
                }
            }

            return list;
        }

        /// <summary>
        /// Returns a pair of empty strings unless exactly one header row matches baseDocId. Both
        /// zero rows and duplicate rows give ("", "").
        /// </summary>
        public static Tuple<string, string> GetBaseDocumentData(string token, int baseDocId)
        {
            string itemCode = "";
            string revisionCode = "";

            QueryManager query = new QueryManager();
            query.SimpleTableName = "@CT_PF_OMOR";
            query.SetSimpleWhereFields("DocEntry");
            query.SetSimpleResultFields("U_ItemCode", "U_Revision");
            using (CTRecordset q = query.ExecuteSimpleParameters(token, baseDocId))
            {
                if (q.RecordCount == 1)
                {
                    itemCode = q.Fields.Item("U_ItemCode").Value;
                    revisionCode = q.Fields.Item("U_Revision").Value;
                }
            }
            return Tuple.Create(itemCode, revisionCode);
        }

        public static Substitute GetOriginalItemData(string token, int baseDocId, int baseDocLineNo, string baseDocRefType)
        {
            // The reference type picks which line table to read. An unmatched code returns a blank
            // Substitute whose Ratio is 0 and Type is "", unlike a found line.
            string table = "";
            switch (baseDocRefType)
            {
                case "CP":
                    table = "@CT_PF_MOR1";
                    break;

                case "IT":
                    table = "@CT_PF_MOR3";
                    break;

                case "SC":
                    table = "@CT_PF_MOR4";
                    break;
            }
            if (string.IsNullOrEmpty(table))
                return new Substitute();

            QueryManager query = new QueryManager();
            query.SimpleTableName = table;
            query.SetSimpleWhereFields("DocEntry", "U_LineNum");
            query.SetSimpleResultFields("U_ItemCode", "U_Revision", "U_Result", "U_WhsCode");
            // The original item always has ratio 1 and the translated original type. If the line
            // lookup does not return exactly one row, its codes stay "" and its required quantity
            // stays 0.
            Substitute orgItem = new Substitute("", "", CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DataSelector_Substitute_OriginalType"), 1, 0, 0);
            using (CTRecordset q = query.ExecuteSimpleParameters(token, baseDocId, baseDocLineNo))
            {
                if (q.RecordCount == 1)
                {
                    orgItem.ItemCode = q.Fields.Item("U_ItemCode").Value;
                    orgItem.RevisionCode = q.Fields.Item("U_Revision").Value;
                    orgItem.RequiredQuantity = q.Fields.Item("U_Result").Value;
                    orgItem.WarehouseCode = q.Fields.Item("U_WhsCode").Value;
                }
            }
            // Stock is looked up by the item code and warehouse taken from the line, and only
            // OnHand is requested.
            QueryManager q2 = new QueryManager();
            q2.SimpleTableName = "OITW";
            q2.SetSimpleResultFields("OnHand");
            q2.SetSimpleWhereFields("ItemCode", "WhsCode");
            using (CTRecordset s = q2.ExecuteSimpleParameters(token, orgItem.ItemCode, orgItem.WarehouseCode))
            {
                int num = s.RecordCount;
                orgItem.InStock = s.Fields.Item("OnHand").Value;
            }

            return orgItem;
        }

        /// <summary>
        /// Names are written into the given records, not returned. Records with an empty ItemCode
        /// are skipped, so a blank original item keeps ItemName and RevisionName as "".
        /// </summary>
        public static void GetItemAndRevisionDescription(string token, IEnumerable<Substitute> substitutes)
        {
            foreach (Substitute curr in substitutes)
            {
                if (!string.IsNullOrEmpty(curr.ItemCode))
                {
                    curr.ItemName = ItemUtils.GetItemName(token, curr.ItemCode);
                    curr.RevisionName = ItemUtils.GetRevisionName(curr.ItemCode, curr.RevisionCode, token);
                }
            }
        }
    }
}
