/*
 * Turns every remaining row of a recordset into an MRP order recommendation line, reading columns
 * by name and numbering the lines from 1 in row order. One TimeType instance converts all the
 * stored time columns. Y/N flags become booleans, and non-positive reference numbers become null.
 * Custom recommendation dates fall back to the computed recommendation date and time.
 */
using CylaLia.AppEngine.MRPPlugin.Models;
using CylaLia.Core.DI.Database;
using CylaLia.Core2.DI.Attributes;
using System.Collections.Generic;


namespace CylaLia.AppEngine.MRPPlugin.Serializers
{
    public class MRPOrderRecommendationItemSerializer
    {
        /// <summary>
        /// Reads from the recordset's current position until EoF, so the caller must position it on
        /// the first wanted row; afterwards the recordset is at EoF. An empty recordset gives an
        /// empty list. A cast throws at run time if a column is missing or holds a value of another
        /// type.
        /// </summary>
        public List<MRPOrderRecommendationItem> GetRecommendationsItemsFromCTRecordset(CTRecordset rs)
        {
            var items = new List<MRPOrderRecommendationItem>();
            // Created once and shared by every time conversion below, across all rows.
            TimeType timeType = new TimeType();

            // LineNum counts output rows in read order, starting at 1, so the third row read gets
            // LineNum 3.
            var lineCounter = 1;
            while (!rs.EoF)
            {
                var item = new MRPOrderRecommendationItem();
                item.LineNum = lineCounter;
                item.RecommendationQuantity = (decimal)rs.Fields.Item("BaseQuantity").Value;
                item.BaseQuantity = (decimal)rs.Fields.Item("Quantity").Value;
                item.Quantity = (decimal)rs.Fields.Item("OpenQuantity").Value;
                item.SelectedQuantity = (decimal)rs.Fields.Item("SelectedQuantity").Value;
                item.UoM = (string)rs.Fields.Item("UoM").Value;
                item.ItemsPerUnit = (int)rs.Fields.Item("ItemsPerUnit").Value;
                item.UomCode = (string)rs.Fields.Item("UomCode").Value;
                item.UomName = (string)rs.Fields.Item("UomName").Value;

                // A unit-of-measure entry of zero or less is not assigned, so the property keeps
                // the value the model gives it. The same holds for the inventory and purchasing
                // entries below.
                if ((int)rs.Fields.Item("UoMEntry").Value > 0)
                    item.UoMEntry = (int)rs.Fields.Item("UoMEntry").Value;
                item.IUomCode = (string)rs.Fields.Item("IUomCode").Value;
                item.PUomCode = (string)rs.Fields.Item("PUomCode").Value;
                item.IUomName = (string)rs.Fields.Item("IUomName").Value;
                item.PUomName = (string)rs.Fields.Item("PUomName").Value;

                if ((int)rs.Fields.Item("IUoMEntry").Value > 0)
                    item.IUoMEntry = (int)rs.Fields.Item("IUoMEntry").Value;

                if ((int)rs.Fields.Item("PUoMEntry").Value > 0)
                    item.PUoMEntry = (int)rs.Fields.Item("PUoMEntry").Value;

                item.Code = (string)rs.Fields.Item("Code").Value;
                item.Classification = (string)rs.Fields.Item("U_Classification").Value;
                item.Project = (string)rs.Fields.Item("U_Project").Value;
                item.OcrCode = (string)rs.Fields.Item("U_OcrCode").Value;
                item.OcrCode2 = (string)rs.Fields.Item("U_OcrCode2").Value;
                item.OcrCode3 = (string)rs.Fields.Item("U_OcrCode3").Value;
                item.OcrCode4 = (string)rs.Fields.Item("U_OcrCode4").Value;
                item.OcrCode5 = (string)rs.Fields.Item("U_OcrCode5").Value;
                item.Canceled = (string)rs.Fields.Item("Canceled").Value;
                item.CreateDate = (System.DateTime)rs.Fields.Item("CreateDate").Value;
                // Dates and times come from separate columns, and only the time column goes
                // through TimeType.
                item.CreateTime = timeType.ConvertToDateTime(rs.Fields.Item("CreateTime").Value);
                item.UpdateDate = (System.DateTime)rs.Fields.Item("UpdateDate").Value;
                item.UpdateTime = timeType.ConvertToDateTime(rs.Fields.Item("UpdateTime").Value);
                item.U_ScenarioCode = (string)rs.Fields.Item("U_ScenarioCode").Value;
                item.U_Opened = (string)rs.Fields.Item("U_Opened").Value;
                item.U_RecomendationDate = (System.DateTime)rs.Fields.Item("U_RecomendationDate").Value;
                item.U_RecomendationTime = timeType.ConvertToDateTime(rs.Fields.Item("U_RecomendationTime").Value);

                // Only the exact string "Y" counts as set. "N", an empty string or any other value
                // gives false, and so does a null, because null == "Y" is false. The other flag
                // columns below follow the same rule.
                item.U_CustomRcmDateSet = (string)rs.Fields.Item("U_CustomRcmDateSet").Value == "Y";

                // When no custom date is flagged, the custom date and time copy the recommendation
                // date and time read just above. Consumers can therefore read U_CustomRcmDate
                // without checking the flag. That is why this block must stay after the
                // recommendation fields.
                if (item.U_CustomRcmDateSet)
                {
                    item.U_CustomRcmDate = (System.DateTime)rs.Fields.Item("U_CustomRcmDate").Value;
                    item.U_CustomRcmTime = timeType.ConvertToDateTime(rs.Fields.Item("U_CustomRcmTime").Value);
                }
                else
                {
                    item.U_CustomRcmDate = item.U_RecomendationDate;
                    item.U_CustomRcmTime = item.U_RecomendationTime;
                }

                item.U_CustomPriceSet = (string)rs.Fields.Item("U_CustomPriceSet").Value == "Y";
                // Price, currency and discount are read whether or not their Set flags are "Y".
                // Only the flags tell a custom value apart from a stored default.
                item.Price = (decimal)rs.Fields.Item("U_CustomPrice").Value;
                item.Currency = (string)rs.Fields.Item("U_CustomCurrency").Value;
                item.Discount = (decimal)rs.Fields.Item("U_CusDiscount").Value;
                item.U_CustomDiscountSet = (string)rs.Fields.Item("U_CustomDiscountSet").Value == "Y";
                item.U_DocumentType = (string)rs.Fields.Item("U_DocumentType").Value;
                item.U_CardCode = (string)rs.Fields.Item("U_CardCode").Value;
                item.CardName = (string)rs.Fields.Item("CardName").Value;
                item.U_ItemCode = (string)rs.Fields.Item("U_ItemCode").Value;
                item.ItemName = (string)rs.Fields.Item("ItemName").Value;
                item.U_Revision = (string)rs.Fields.Item("U_Revision").Value;
                item.RevisionName = (string)rs.Fields.Item("RevisionName").Value;
                item.U_DueDate = (System.DateTime)rs.Fields.Item("U_DueDate").Value;
                item.U_DueTime = timeType.ConvertToDateTime(rs.Fields.Item("U_DueTime").Value);
                item.U_WhsCode = (string)rs.Fields.Item("U_WhsCode").Value;
                item.U_ToWhsCode = (string)rs.Fields.Item("U_ToWhsCode").Value;
                item.U_Remarks = (string)rs.Fields.Item("U_Remarks").Value;
                item.U_InvntQty = (decimal)rs.Fields.Item("U_InvntQty").Value;
                item.U_OpenInvntQty = (decimal)rs.Fields.Item("U_OpenInvntQty").Value;
                item.U_InvntUoM = (string)rs.Fields.Item("U_InvntUoM").Value;
                item.U_InvntUoMCode = (string)rs.Fields.Item("U_InvntUoMCode").Value;
                item.U_InvntUoMGroupName = (string)rs.Fields.Item("U_InvntUoMGroupName").Value;
                item.NumInBuy = (decimal)rs.Fields.Item("NumInBuy").Value;
                item.BuyUnitMsr = (string)rs.Fields.Item("BuyUnitMsr").Value;

                // Value can be compared with 0 and yield null here, so it is typed dynamic. A
                // value of zero or less becomes null and a positive one is kept, so AbsID 0 gives
                // null and AbsID 17 gives 17. LeadTime, OrdrIntrvl and ToleranDay below use the
                // same mapping.
                item.BlanketAgreementAbsID = rs.Fields.Item("AbsID").Value > 0 ? rs.Fields.Item("AbsID").Value : null;
                item.BlanketAgreementNo = rs.Fields.Item("Number").Value > 0 ? rs.Fields.Item("Number").Value : null;
                item.BlanketAgreementLineNum = rs.Fields.Item("AgrLineNum").Value > 0 ? rs.Fields.Item("AgrLineNum").Value : null;
                // Unlike the fields around them, the minimum order quantity and the order multiple
                // are cast directly, so a zero here stays zero.
                item.MinOrdrQty = (int)rs.Fields.Item("MinOrdrQty").Value;
                item.OrdrMulti = (int)rs.Fields.Item("OrdrMulti").Value;
                item.LeadTime = rs.Fields.Item("LeadTime").Value > 0 ? rs.Fields.Item("LeadTime").Value : null;
                item.OrdrIntrvl = rs.Fields.Item("OrdrIntrvl").Value > 0 ? rs.Fields.Item("OrdrIntrvl").Value : null;
                item.ToleranDay = rs.Fields.Item("ToleranDay").Value > 0 ? rs.Fields.Item("ToleranDay").Value : null;

                item.PrcrmntMtd = (string)rs.Fields.Item("PrcrmntMtd").Value;
                item.CompoWH = (string)rs.Fields.Item("CompoWH").Value;
                // The column is spelled BPLid while the property is BPLId. Column lookups by name
                // must use the column's own spelling.
                item.BPLId = (int)rs.Fields.Item("BPLid").Value;
                item.U_DocSeries = (int)rs.Fields.Item("U_DocSeries").Value;
                item.U_IsExtraRecommendation = (string)rs.Fields.Item("U_IsExtraRecommendation").Value == "Y";
                item.U_IsExtraRecommendationBOM = (string)rs.Fields.Item("U_IsExtraRecommendationBOM").Value == "Y";
                item.U_IsFromPlannedStock = (string)rs.Fields.Item("U_IsFromPlannedStock").Value == "Y";
                item.U_RunId = (string)rs.Fields.Item("U_RunId").Value;
                item.U_IsDelayedSupply = (string)rs.Fields.Item("U_IsDelayedSupply").Value == "Y";
                items.Add(item);

                lineCounter += 1;
                // Advancing the cursor at the end of the body is the loop's only way toward EoF.
                // If this call is removed or skipped, the loop never ends.
                rs.MoveNext();
            }


            return items;
        }
    }
}
