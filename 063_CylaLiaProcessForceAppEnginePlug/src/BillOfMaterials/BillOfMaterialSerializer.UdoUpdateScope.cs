/*
 * Copies a bill-of-materials model's child lines (items, co-products and scraps) onto the matching
 * child collections of a UDO bean being updated, and decides which existing UDO rows count as
 * removed (items, co-products, scraps and phantoms). UdoUpdateScope holds the shared state: the
 * source model, the target udo, the owning serializer and per-collection lists of the UDO's
 * existing child rows. Each XToUdo method either fills the last empty row or appends one when the
 * model line has U_LineNum 0, or else finds the existing row with that line number. It then copies
 * only the fields the model line actually sets and hands the row to the serializer for
 * user-defined fields. All of these fields must be assigned before any method is called, because
 * every method reads them without checking. PositionSelectors pairs a reader of a child row's
 * CurrentPosition with a method that returns its int argument unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialSerializer : ProcessForceUdoBeanSerializer<BillOfMaterial, IBillOfMaterial>
    {
        private sealed partial class PositionSelectors
        {
            /// <summary>
            /// Reads the row position through IAdvancedUDOChildBean. Because the cast uses as, a
            /// row that does not implement that interface becomes null, and reading CurrentPosition
            /// then throws NullReferenceException.
            /// </summary>
            internal int LinePosition01(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            /// <summary>
            /// Returns the argument as given, so an input of 3 gives 3. It can stand where a
            /// position selector is needed but the position is already known.
            /// </summary>
            internal int SamePosition01(int position) { return position; }
            /// <summary>
            /// Every numbered pair from 01 to 39 repeats these same two bodies, so a change meant
            /// for all selectors has to be made on each of the 39 pairs.
            /// </summary>
            internal int LinePosition02(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition02(int position) { return position; }
            internal int LinePosition03(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition03(int position) { return position; }
            internal int LinePosition04(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition04(int position) { return position; }
            internal int LinePosition05(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition05(int position) { return position; }
            internal int LinePosition06(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition06(int position) { return position; }
            internal int LinePosition07(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition07(int position) { return position; }
            internal int LinePosition08(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition08(int position) { return position; }
            internal int LinePosition09(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition09(int position) { return position; }
            internal int LinePosition10(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition10(int position) { return position; }
            internal int LinePosition11(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition11(int position) { return position; }
            internal int LinePosition12(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition12(int position) { return position; }
            internal int LinePosition13(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition13(int position) { return position; }
            internal int LinePosition14(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition14(int position) { return position; }
            internal int LinePosition15(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition15(int position) { return position; }
            internal int LinePosition16(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition16(int position) { return position; }
            internal int LinePosition17(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition17(int position) { return position; }
            internal int LinePosition18(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition18(int position) { return position; }
            internal int LinePosition19(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition19(int position) { return position; }
            internal int LinePosition20(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition20(int position) { return position; }
            internal int LinePosition21(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition21(int position) { return position; }
            internal int LinePosition22(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition22(int position) { return position; }
            internal int LinePosition23(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition23(int position) { return position; }
            internal int LinePosition24(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition24(int position) { return position; }
            internal int LinePosition25(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition25(int position) { return position; }
            internal int LinePosition26(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition26(int position) { return position; }
            internal int LinePosition27(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition27(int position) { return position; }
            internal int LinePosition28(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition28(int position) { return position; }
            internal int LinePosition29(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition29(int position) { return position; }
            internal int LinePosition30(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition30(int position) { return position; }
            internal int LinePosition31(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition31(int position) { return position; }
            internal int LinePosition32(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition32(int position) { return position; }
            internal int LinePosition33(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition33(int position) { return position; }
            internal int LinePosition34(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition34(int position) { return position; }
            internal int LinePosition35(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition35(int position) { return position; }
            internal int LinePosition36(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition36(int position) { return position; }
            internal int LinePosition37(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition37(int position) { return position; }
            internal int LinePosition38(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition38(int position) { return position; }
            internal int LinePosition39(IUDOChildBean line) { return (line as IAdvancedUDOChildBean).CurrentPosition; }
            internal int SamePosition39(int position) { return position; }
        }

        private sealed partial class UdoUpdateScope
        {
            /// <summary>
            /// The desired state. The IsXLineRemoved predicates read Items, CoProducts, Scraps and
            /// Phantoms from it, and LINQ Any throws ArgumentNullException if one of those
            /// collections is null.
            /// </summary>
            public BillOfMaterial model;
            /// <summary>
            /// Target bean whose child collections work as cursors. SetCurrentLine picks a row, and
            /// the collection object itself then exposes that row's fields for reading and writing.
            /// </summary>
            public IBillOfMaterial udo;
            /// <summary>
            /// Existing item rows that ItemToUdo searches by U_LineNum. If two rows share a number,
            /// FirstOrDefault returns the first one, so only that row is updated.
            /// </summary>
            public List<IUDOChildBean> itemsMasterBean;
            /// <summary>
            /// Owning serializer, called after the standard fields are copied so it can write
            /// user-defined fields onto the same row.
            /// </summary>
            public BillOfMaterialSerializer serializer;
            /// <summary>
            /// Existing co-product rows, searched by U_LineNum in CoProductToUdo in the same way
            /// itemsMasterBean is searched for items.
            /// </summary>
            public List<IUDOChildBean> coProductsMasterBean;
            /// <summary>
            /// Existing scrap rows, searched by U_LineNum in ScrapToUdo.
            /// </summary>
            public List<IUDOChildBean> scrapsMasterBean;
            /// <summary>
            /// Existing phantom rows, held as the same kind of child-row list as the other master
            /// bean fields.
            /// </summary>
            public List<IUDOChildBean> phantomsMasterBean;
            /// <summary>
            /// Attachment and routing rows are held in the same kind of list as the other
            /// collections.
            /// </summary>
            public List<IUDOChildBean> attachmentsMasterBean;
            public List<IUDOChildBean> routingsMasterBean;

            /// <summary>
            /// Returns true for an existing item row that should be dropped. That is the case when
            /// no model item carries its U_LineNum, or when the row is not filled. For example,
            /// with model line numbers 1 and 3, a row numbered 2 is removed, a filled row numbered
            /// 3 is kept, and an unfilled row numbered 3 is removed.
            /// </summary>
            internal bool IsItemLineRemoved(IUDOChildBean childBean)
            {
                // The || short-circuits, so IsRowFilled is only asked when some model item
                // matches. Both casts use as, so a row of another type becomes null and throws
                // here.
                return !model.Items.Any(items => (childBean as IBillOfMaterialItems).U_LineNum == items.U_LineNum)
                    || !(childBean as IAdvancedUDOChildBean).IsRowFilled();
            }

            /// <summary>
            /// Writes one model item into the UDO. A U_LineNum of 0 means a new line, and any other
            /// number must already exist in itemsMasterBean or NotFoundException is thrown.
            /// </summary>
            internal void ItemToUdo(BillOfMaterialItems items)
            {
                IBillOfMaterialItems line = null;
                // A new model line carries no line number yet, so it goes to the end of the
                // collection instead of being matched to an existing row.
                if (items.U_LineNum == 0)
                {
                    // Points the cursor at the last row so that an empty trailing row is reused
                    // instead of leaving a blank row behind. With Count 3 this selects index 2.
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    // Only a filled last row forces an append. For example, with Count 3 and a
                    // filled row, Add makes Count 4 and SetCurrentLine(3) then selects the new
                    // row.
                    if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Items.Add();
                        udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    }
                    // line is the collection itself, so every assignment below lands on whichever
                    // row the cursor points at. Nothing may move the cursor until UDFsToUdo has
                    // run.
                    line = udo.Items;
                }
                else
                {
                    // The existing row is found in the list snapshot rather than through the udo
                    // cursor, and the as cast turns a row of another type into null.
                    line = itemsMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialItems).U_LineNum == items.U_LineNum) as IBillOfMaterialItems;
                    if (line == null)
                    {
                        // Reports the interface property path together with the missing number as
                        // text, for example "7". No fields are written in that case.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialItems.U_LineNum", string.Format("{0}", items.U_LineNum));
                    }
                }
                // Each field is copied only when the model sets it, meaning a nullable with a
                // value or a non-null reference; otherwise the row keeps its current value. An
                // empty string is not null, so it overwrites.
                if (items.U_Sequence.HasValue)
                {
                    line.U_Sequence = items.U_Sequence.Value;
                }
                if (items.U_ItemCode != null)
                {
                    line.U_ItemCode = items.U_ItemCode;
                }
                if (items.U_Revision != null)
                {
                    line.U_Revision = items.U_Revision;
                }
                if (items.U_Description != null)
                {
                    line.U_Description = items.U_Description;
                }
                if (items.U_Factor.HasValue)
                {
                    // The bean takes double, so the model value is converted with an explicit cast
                    // before it is assigned.
                    line.U_Factor = (double)items.U_Factor.Value;
                }
                if (items.U_FactorDescription != null)
                {
                    line.U_FactorDescription = items.U_FactorDescription;
                }
                if (items.U_Quantity.HasValue)
                {
                    line.U_Quantity = (double)items.U_Quantity.Value;
                }
                if (items.U_Formula != null)
                {
                    line.U_Formula = items.U_Formula;
                }
                if (items.U_InventoryUoM != null)
                {
                    line.U_InventoryUoM = items.U_InventoryUoM;
                }
                // Scrap percentage, price, price list, currency, distribution rule code (OccrCode)
                // and sub-receipt flag are copied for items but not for co-products or scraps.
                if (items.U_ScrapPercentage.HasValue)
                {
                    line.U_ScrapPercentage = (double)items.U_ScrapPercentage.Value;
                }
                if (items.U_IssueType != null)
                {
                    line.U_IssueType = items.U_IssueType;
                }
                if (items.U_Remarks != null)
                {
                    line.U_Remarks = items.U_Remarks;
                }
                if (items.U_WhsCode != null)
                {
                    line.U_WhsCode = items.U_WhsCode;
                }
                if (items.U_Price.HasValue)
                {
                    line.U_Price = (double)items.U_Price.Value;
                }
                if (items.U_PriceList.HasValue)
                {
                    line.U_PriceList = items.U_PriceList.Value;
                }
                if (items.U_Currency != null)
                {
                    line.U_Currency = items.U_Currency;
                }
                if (items.U_OccrCode != null)
                {
                    line.U_OccrCode = items.U_OccrCode;
                }
                if (items.U_OcrCode != null)
                {
                    line.U_OcrCode = items.U_OcrCode;
                }
                if (items.U_OcrCode2 != null)
                {
                    line.U_OcrCode2 = items.U_OcrCode2;
                }
                if (items.U_OcrCode3 != null)
                {
                    line.U_OcrCode3 = items.U_OcrCode3;
                }
                if (items.U_OcrCode4 != null)
                {
                    line.U_OcrCode4 = items.U_OcrCode4;
                }
                if (items.U_OcrCode5 != null)
                {
                    line.U_OcrCode5 = items.U_OcrCode5;
                }
                if (items.U_Project != null)
                {
                    line.U_Project = items.U_Project;
                }
                if (items.U_SubRecepitItem.HasValue)
                {
                    // The stored number is cast straight to YesNoType. A C# enum cast does not
                    // check that the number is a defined member, so any value passes through.
                    line.U_SubRecepitItem = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(items.U_SubRecepitItem.Value);
                }
                if (items.U_Yield.HasValue)
                {
                    line.U_Yield = (double)items.U_Yield.Value;
                }
                if (items.U_BinCode != null)
                {
                    line.U_BinCode = items.U_BinCode;
                }
                // User-defined fields are written last, onto the same row, after every standard
                // field has been copied.
                serializer.UDFsToUdo(line, items, true);
            }

            /// <summary>
            /// Same rule as IsItemLineRemoved, applied to co-product rows: the row is removed when
            /// its U_LineNum is absent from model.CoProducts or the row is not filled.
            /// </summary>
            internal bool IsCoProductLineRemoved(IUDOChildBean childBean)
            {
                return !model.CoProducts.Any(coProducts => (childBean as IBillOfMaterialCoProducts).U_LineNum == coProducts.U_LineNum)
                    || !(childBean as IAdvancedUDOChildBean).IsRowFilled();
            }

            /// <summary>
            /// Same flow as ItemToUdo for the co-products collection. A U_LineNum of 0 reuses or
            /// appends the last row, and any other number must exist in coProductsMasterBean.
            /// </summary>
            internal void CoProductToUdo(BillOfMaterialCoProducts coProducts)
            {
                IBillOfMaterialCoProducts line = null;
                // Zero marks a new co-product line that has not yet been given a line number.
                if (coProducts.U_LineNum == 0)
                {
                    // Reuses an empty last co-product row and appends only when that row is
                    // already filled.
                    udo.CoProducts.SetCurrentLine(udo.CoProducts.Count - 1);
                    if ((udo.CoProducts as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.CoProducts.Add();
                        udo.CoProducts.SetCurrentLine(udo.CoProducts.Count - 1);
                    }
                    // Assignments below go to the row the co-products cursor selects.
                    line = udo.CoProducts;
                }
                else
                {
                    // Looks up the existing co-product row by line number. The first match wins if
                    // numbers repeat.
                    line = coProductsMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialCoProducts).U_LineNum == coProducts.U_LineNum) as IBillOfMaterialCoProducts;
                    if (line == null)
                    {
                        // An unknown co-product line number stops the update before any field of
                        // that line is written.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialCoProducts.U_LineNum", string.Format("{0}", coProducts.U_LineNum));
                    }
                }
                // Null-valued model fields leave the row unchanged, as they do for items.
                if (coProducts.U_Sequence.HasValue)
                {
                    line.U_Sequence = coProducts.U_Sequence.Value;
                }
                if (coProducts.U_ItemCode != null)
                {
                    line.U_ItemCode = coProducts.U_ItemCode;
                }
                if (coProducts.U_Revision != null)
                {
                    line.U_Revision = coProducts.U_Revision;
                }
                if (coProducts.U_Description != null)
                {
                    line.U_Description = coProducts.U_Description;
                }
                if (coProducts.U_Factor.HasValue)
                {
                    line.U_Factor = (double)coProducts.U_Factor.Value;
                }
                if (coProducts.U_FactorDescription != null)
                {
                    line.U_FactorDescription = coProducts.U_FactorDescription;
                }
                if (coProducts.U_Quantity.HasValue)
                {
                    line.U_Quantity = (double)coProducts.U_Quantity.Value;
                }
                if (coProducts.U_Formula != null)
                {
                    line.U_Formula = coProducts.U_Formula;
                }
                if (coProducts.U_InventoryUoM != null)
                {
                    line.U_InventoryUoM = coProducts.U_InventoryUoM;
                }
                if (coProducts.U_IssueType != null)
                {
                    line.U_IssueType = coProducts.U_IssueType;
                }
                if (coProducts.U_Remarks != null)
                {
                    line.U_Remarks = coProducts.U_Remarks;
                }
                if (coProducts.U_WhsCode != null)
                {
                    line.U_WhsCode = coProducts.U_WhsCode;
                }
                if (coProducts.U_OcrCode != null)
                {
                    line.U_OcrCode = coProducts.U_OcrCode;
                }
                if (coProducts.U_OcrCode2 != null)
                {
                    line.U_OcrCode2 = coProducts.U_OcrCode2;
                }
                if (coProducts.U_OcrCode3 != null)
                {
                    line.U_OcrCode3 = coProducts.U_OcrCode3;
                }
                if (coProducts.U_OcrCode4 != null)
                {
                    line.U_OcrCode4 = coProducts.U_OcrCode4;
                }
                if (coProducts.U_OcrCode5 != null)
                {
                    line.U_OcrCode5 = coProducts.U_OcrCode5;
                }
                if (coProducts.U_Project != null)
                {
                    line.U_Project = coProducts.U_Project;
                }
                // Cost percentage and cost type are copied here and for scraps, but not for items.
                if (coProducts.U_CostPrcnt.HasValue)
                {
                    line.U_CostPrcnt = (double)coProducts.U_CostPrcnt.Value;
                }
                if (coProducts.U_CostType.HasValue)
                {
                    // The numeric cost type is cast to CoproductScrapCostType without checking
                    // that it is a defined enum member. Scraps use the same enum.
                    line.U_CostType = (global::CylaLia.ProcessForce.API.Enumerators.CoproductScrapCostType)(coProducts.U_CostType.Value);
                }
                if (coProducts.U_Yield.HasValue)
                {
                    line.U_Yield = (double)coProducts.U_Yield.Value;
                }
                // User-defined fields follow the standard co-product fields, onto the same row.
                serializer.UDFsToUdo(line, coProducts, true);
            }

            /// <summary>
            /// Marks an existing scrap row as removed when no model scrap has its U_LineNum, or the
            /// row is not filled.
            /// </summary>
            internal bool IsScrapLineRemoved(IUDOChildBean childBean)
            {
                return !model.Scraps.Any(scraps => (childBean as IBillOfMaterialScraps).U_LineNum == scraps.U_LineNum)
                    || !(childBean as IAdvancedUDOChildBean).IsRowFilled();
            }

            /// <summary>
            /// Same flow as ItemToUdo for the scraps collection. It fails with NotFoundException
            /// when a nonzero line number has no row in scrapsMasterBean.
            /// </summary>
            internal void ScrapToUdo(BillOfMaterialScraps scraps)
            {
                IBillOfMaterialScraps line = null;
                // Zero marks a new scrap line that has no line number yet.
                if (scraps.U_LineNum == 0)
                {
                    // Reuses an empty last scrap row and appends only when that row is already
                    // filled.
                    udo.Scraps.SetCurrentLine(udo.Scraps.Count - 1);
                    if ((udo.Scraps as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Scraps.Add();
                        udo.Scraps.SetCurrentLine(udo.Scraps.Count - 1);
                    }
                    // Assignments below go to the row the scraps cursor selects.
                    line = udo.Scraps;
                }
                else
                {
                    // Looks up the existing scrap row by line number. The first match wins if
                    // numbers repeat.
                    line = scrapsMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialScraps).U_LineNum == scraps.U_LineNum) as IBillOfMaterialScraps;
                    if (line == null)
                    {
                        // An unknown scrap line number stops the update before any field of that
                        // line is written.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialScraps.U_LineNum", string.Format("{0}", scraps.U_LineNum));
                    }
                }
                // Fields are copied only when set, so null leaves the stored value unchanged.
                if (scraps.U_Sequence.HasValue)
                {
                    line.U_Sequence = scraps.U_Sequence.Value;
                }
                if (scraps.U_ItemCode != null)
                {
                    line.U_ItemCode = scraps.U_ItemCode;
                }
                if (scraps.U_Revision != null)
                {
                    line.U_Revision = scraps.U_Revision;
                }
                if (scraps.U_Description != null)
                {
                    line.U_Description = scraps.U_Description;
                }
                if (scraps.U_Factor.HasValue)
                {
                    line.U_Factor = (double)scraps.U_Factor.Value;
                }
                if (scraps.U_FactorDescription != null)
                {
                    line.U_FactorDescription = scraps.U_FactorDescription;
                }
                if (scraps.U_Quantity.HasValue)
                {
                    line.U_Quantity = (double)scraps.U_Quantity.Value;
                }
                if (scraps.U_Formula != null)
                {
                    line.U_Formula = scraps.U_Formula;
                }
                if (scraps.U_InventoryUoM != null)
                {
                    line.U_InventoryUoM = scraps.U_InventoryUoM;
                }
                if (scraps.U_Type.HasValue)
                {
                    // The scrap type number is cast to ScrapType with no check that the value is a
                    // defined member.
                    line.U_Type = (global::CylaLia.ProcessForce.API.Enumerators.ScrapType)(scraps.U_Type.Value);
                }
                if (scraps.U_IssueType != null)
                {
                    line.U_IssueType = scraps.U_IssueType;
                }
                if (scraps.U_Remarks != null)
                {
                    line.U_Remarks = scraps.U_Remarks;
                }
                if (scraps.U_WhsCode != null)
                {
                    line.U_WhsCode = scraps.U_WhsCode;
                }
                if (scraps.U_OcrCode != null)
                {
                    line.U_OcrCode = scraps.U_OcrCode;
                }
                if (scraps.U_OcrCode2 != null)
                {
                    line.U_OcrCode2 = scraps.U_OcrCode2;
                }
                if (scraps.U_OcrCode3 != null)
                {
                    line.U_OcrCode3 = scraps.U_OcrCode3;
                }
                if (scraps.U_OcrCode4 != null)
                {
                    line.U_OcrCode4 = scraps.U_OcrCode4;
                }
                if (scraps.U_OcrCode5 != null)
                {
                    line.U_OcrCode5 = scraps.U_OcrCode5;
                }
                if (scraps.U_Project != null)
                {
                    line.U_Project = scraps.U_Project;
                }
                if (scraps.U_Yield.HasValue)
                {
                    line.U_Yield = (double)scraps.U_Yield.Value;
                }
                if (scraps.U_CostPrcnt.HasValue)
                {
                    line.U_CostPrcnt = (double)scraps.U_CostPrcnt.Value;
                }
                if (scraps.U_CostType.HasValue)
                {
                    // Scraps share CoproductScrapCostType with co-products, so both cost types
                    // draw on the same set of values.
                    line.U_CostType = (global::CylaLia.ProcessForce.API.Enumerators.CoproductScrapCostType)(scraps.U_CostType.Value);
                }
                // User-defined fields are written last, onto the same scrap row.
                serializer.UDFsToUdo(line, scraps, true);
            }

            /// <summary>
            /// Phantom rows follow the same removal rule: the row is removed when its U_LineNum is
            /// missing from model.Phantoms or the row is not filled.
            /// </summary>
            internal bool IsPhantomLineRemoved(IUDOChildBean childBean)
            {
                return !model.Phantoms.Any(phantoms => (childBean as IBillOfMaterialPhantoms).U_LineNum == phantoms.U_LineNum)
                    || !(childBean as IAdvancedUDOChildBean).IsRowFilled();
            }
        }
    }
}
