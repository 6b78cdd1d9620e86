/*
 * Copies a manufacturing order wizard between a plain model and the ProcessForce wizard document.
 * The model is a header plus child lists. Serializer.FillNew writes the model into a document it
 * is given. It copies the header fields, then empties the Sources, Orders and Relations child
 * collections and rebuilds them, one row per entry of SalesOrdersLines, Orders and Relations.
 * Serializer.ToModel goes the other way: it builds a fresh model with one child entry per filled
 * document row. Nullable model values are written only when they have a value, while strings are
 * copied as they are, null included.
 */
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.AppEngine.MOWizard.Models.WizardOrders
{
    /// <summary>
    /// Wizard header model. The child lists are created empty rather than null, so ToModel can Add
    /// to them and FillNew can call ForEach on them directly. Assigning null to any list that
    /// FillNew walks makes FillNew throw NullReferenceException.
    /// </summary>
    public class WizardOrders : AppEngineUdo
    {
        //Field definitions
        
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// A null status here makes FillNew skip the assignment, leaving the document's status
        /// unchanged. ToModel copies the document value back as is.
        /// </summary>
        public MORWizardStatus? U_Status { get; set; }
        /// <summary>
        /// Handled like U_Status: written to the document only when it has a value.
        /// </summary>
        public int? U_UserSign2 { get; set; }


        #region Child definitions


        public List<Order> Orders { get; set; } = new List<Order>();
        public List<Relation> Relations { get; set; } = new List<Relation>();
        /// <summary>
        /// Groups is neither filled by ToModel nor written by FillNew, so it does not survive a
        /// round trip through the Serializer.
        /// </summary>
        public List<Group> Groups { get; set; } = new List<Group>();
        /// <summary>
        /// Each entry becomes one row of the document's Sources collection, under different field
        /// names. U_BaseEntry maps to U_BaseKey (text), U_BaseDocNum to U_BaseDocIdentifier (text),
        /// U_InvntQty to U_BaseInventoryQty, U_SelectedQty to U_SelectedInvQty, U_ShipDate to
        /// U_DueDate, U_Status to U_LineStatus and U_DelTime to U_DueTime.
        /// </summary>
        public List<SalesOrder> SalesOrdersLines { get; set; } = new List<SalesOrder>();

        #endregion //Child definitions


    }

    public class Group
    {

        #region Field definitions
        public string Code { get; set; }
        public string Name { get; set; }
        #endregion //Field definitions
    }

    /// <summary>
    /// One Orders row of the wizard. Only the U_ fields are written by FillNew. ToModel also fills
    /// Code, with the header's code.
    /// </summary>
    public class Order
    {

        #region Field definitions
        /// <summary>
        /// Id, GroupId and IsNewLine are not mapped by the Serializer. After ToModel they keep
        /// their defaults: null, null and false.
        /// </summary>
        public string Id { get; set; }
        public string GroupId { get; set; }
        public bool IsNewLine { get; set; }
        private string _code;
        public string Code { get { return _code; } set { _code = value; } }
        /// <summary>
        /// ItmsGrpCode through Ordered are also model-only. ToModel leaves them at zero or null, so
        /// anything that needs them must fill them separately.
        /// </summary>
        public int ItmsGrpCode { get; set; }
        public string RevisionDescription { get; set; }
        public string ItemName { get; set; }
        public string WhsName { get; set; }
        public string U_RtgName { get; set; }
        public double AvailableQty { get; set; }
        public double InStock { get; set; }
        public double Commited { get; set; }
        public double Ordered { get; set; }
        public YesNoType? U_IsParent { get; set; }
        public int? U_BaseLineNum { get; set; }
        public double? U_BaseQty { get; set; }
        public YesNoType? U_Create { get; set; }
        public int? U_Priority { get; set; }
        public int? U_Level { get; set; }
        public double? U_Quantity { get; set; }
        public string U_Classification { get; set; }
        public string U_ItemCode { get; set; }
        public string U_Revision { get; set; }
        public DateTime? U_RequiredDate { get; set; }
        public DateTime? U_RequiredTime { get; set; }
        public DateTime? U_PlannedStartDate { get; set; }
        public DateTime? U_PlannedEndDate { get; set; }
        public DateTime? U_PlannedStartTime { get; set; }
        public DateTime? U_PlannedEndTime { get; set; }
        public string U_Warehouse { get; set; }
        public double? U_Factor { get; set; }
        public string U_BOMCode { get; set; }
        public string U_RtgCode { get; set; }
        public MORWizardOrderStatus? U_Status { get; set; }
        public ManufacturingOrderStatus? U_OrderStatus { get; set; }
        public int? U_Series { get; set; }
        public int? U_TargetEntry { get; set; }
        public int? U_TargetDocNum { get; set; }
        public string U_LastErrorMsg { get; set; }
        public PF_MORSchedulingMthd? U_SchedulingMtd { get; set; }
        /// <summary>
        /// Not nullable, so FillNew always writes it through the row indexer, even when it is 0.
        /// </summary>
        public int U_LineNum { get; set; }
        #endregion //Field definitions
    }

    /// <summary>
    /// One Relations row. ToModel sets Code to the header code, while IsNewLine is not mapped in
    /// either direction.
    /// </summary>
    public class Relation
    {

        #region Field definitions
        public string Code { get; set; }
        public bool IsNewLine { get; set; }
        /// <summary>
        /// FromLineNum and ToLineNum are plain integers with no link to Order objects. They are
        /// copied as values, and nothing here checks that they match existing U_LineNum values.
        /// </summary>
        public int? U_FromLineNum { get; set; }
        public int? U_ToLineNum { get; set; }
        public int? U_ToMORLineNum { get; set; }
        public string U_ToLineType { get; set; }
        public string U_ItemCode { get; set; }
        public string U_Revision { get; set; }
        public double? U_Quantity { get; set; }
        public int U_LineNum { get; set; }
        #endregion //Field definitions

        
    }

    /// <summary>
    /// One Sources row of the document. U_OpenInvntQty is not mapped in either direction, so it
    /// stays null after ToModel.
    /// </summary>
    public class SalesOrder
    {
        #region Field definitions
        public string Code { get; set; }
        /// <summary>
        /// Stored in the document as text in U_BaseKey. ToModel parses it back, and text that is
        /// not a whole integer comes back as null.
        /// </summary>
        public int? U_BaseEntry { get; set; }
        public int? U_BaseLineNum { get; set; }
        public string U_BaseType { get; set; }
        public int? U_BaseDocNum { get; set; }
        public string U_ItemCode { get; set; }
        public string U_Revision { get; set; }
        public double? U_InvntQty { get; set; }
        public double? U_OpenInvntQty { get; set; }
        public double? U_SelectedQty { get; set; }
        public string U_WhsCode { get; set; }
        public string U_CardCode { get; set; }
        public DateTime? U_ShipDate { get; set; }
        public string U_Project { get; set; }
        public MORWizardSourceLineStatus? U_Status { get; set; }
        public DateTime? U_DelTime { get; set; }
        public int U_LineNum { get; set; }
        #endregion //Field definitions
    }

    /// <summary>
    /// Holds no state. Each call works only on the document and model passed to it.
    /// </summary>
    public class Serializer
    {
        /// <summary>
        /// Overwrites the header of the given document and replaces all rows of its three child
        /// collections with rows built from the model. It then returns that same document instance.
        /// Groups, and the model-only fields of Order, Relation and SalesOrder, are ignored.
        /// </summary>
        public IManufacturingOrderWizard FillNew(IManufacturingOrderWizard udo, WizardOrders model)
        {
            // Copied unconditionally, so a null Code or Name in the model is written as null.
            udo.Code = model.Code;
	        udo.Name = model.Name;
            
            if (model.U_Status != null)
            {
                udo.U_Status = model.U_Status.Value;
            }
            if (model.U_UserSign2 != null)
            {
                udo.U_UserSign2 = model.U_UserSign2.Value;
            }
            //SalesOrdersLines: the wizard's demand lines are its Sources (088 keeps SalesOrdersLines only for old
            //callers and generates from Sources), a sales order line's entry and number as the source's key and identifier
            //Clear collection completely
            foreach (int it in ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Sources).IMasterBean.Childs.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
            {
                // The positions of the existing child rows are sorted in descending order before
                // any delete, and OrderByDescending reads the whole sequence before yielding its
                // first item. Deleting from the highest position down keeps lower positions valid:
                // rows at 0, 1 and 2 are removed as 2, 1, 0. Deleting 0 first would shift the
                // remaining rows down, so the later deletes would hit the wrong rows.
                udo.Sources.DelRowAtPos(it);
            }
            model.SalesOrdersLines.ForEach(salesOrdersLines =>
            {
                // Moves to the last row. If it is still empty, it is reused. If it already holds
                // data, a new row is appended and made current. Either way, each model line writes
                // into a row of its own.
                udo.Sources.SetCurrentLine(udo.Sources.Count - 1);
                if (((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Sources).IsRowFilled())
                {
                    udo.Sources.Add();
                    udo.Sources.SetCurrentLine(udo.Sources.Count - 1);
                }
                // Set through the string indexer rather than a typed property. The non-nullable
                // value is written on every row, zero included.
                udo.Sources["U_LineNum"] = salesOrdersLines.U_LineNum;
                if (salesOrdersLines.U_BaseEntry != null)
                {
                    // The integer entry is stored as text. ToModel turns it back into a number
                    // with int.TryParse.
                    udo.Sources.U_BaseKey = salesOrdersLines.U_BaseEntry.Value.ToString();
                }
                if (salesOrdersLines.U_BaseLineNum != null)
                {
                    udo.Sources.U_BaseLineNum = salesOrdersLines.U_BaseLineNum.Value;
                }
                // Strings are assigned even when null, unlike the nullable numbers and dates
                // around them, which are skipped when empty.
                udo.Sources.U_BaseType = salesOrdersLines.U_BaseType;
                if (salesOrdersLines.U_BaseDocNum != null)
                {
                    // The document number is stored as text, just like the entry above.
                    udo.Sources.U_BaseDocIdentifier = salesOrdersLines.U_BaseDocNum.Value.ToString();
                }
                udo.Sources.U_ItemCode = salesOrdersLines.U_ItemCode;
                udo.Sources.U_Revision = salesOrdersLines.U_Revision;
                if (salesOrdersLines.U_InvntQty != null)
                {
                    udo.Sources.U_BaseInventoryQty = salesOrdersLines.U_InvntQty.Value;
                }
                if (salesOrdersLines.U_SelectedQty != null)
                {
                    udo.Sources.U_SelectedInvQty = salesOrdersLines.U_SelectedQty.Value;
                }
                udo.Sources.U_WhsCode = salesOrdersLines.U_WhsCode;
                udo.Sources.U_CardCode = salesOrdersLines.U_CardCode;
                if (salesOrdersLines.U_ShipDate != null)
                {
                    // The model's ship date is stored as the Sources row's due date. U_DelTime
                    // below goes to the due time.
                    udo.Sources.U_DueDate = salesOrdersLines.U_ShipDate.Value;
                }
                udo.Sources.U_Project = salesOrdersLines.U_Project;
                if (salesOrdersLines.U_Status != null)
                {
                    // The model's U_Status is stored in the Sources row's U_LineStatus field.
                    udo.Sources.U_LineStatus = salesOrdersLines.U_Status.Value;
                }
                if (salesOrdersLines.U_DelTime != null)
                {
                    udo.Sources.U_DueTime = salesOrdersLines.U_DelTime.Value;
                }
            });
            //Orders
            //Clear collection completely
            foreach (int it in ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Orders).IMasterBean.Childs.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Orders.DelRowAtPos(it);
            }
            // Uses the same append-or-reuse step as Sources, so Orders rows follow the model list
            // order.
            model.Orders.ForEach(orders =>
            {
                udo.Orders.SetCurrentLine(udo.Orders.Count - 1);
                if (((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Orders).IsRowFilled())
                {
                    udo.Orders.Add();
                    udo.Orders.SetCurrentLine(udo.Orders.Count - 1);
                }
                // Written on every row through the indexer, as for Sources.
                udo.Orders["U_LineNum"] = orders.U_LineNum;
                if (orders.U_IsParent != null)
                {
                    udo.Orders.U_IsParent = orders.U_IsParent.Value;
                }
                if (orders.U_BaseLineNum != null)
                {
                    udo.Orders.U_BaseLineNum = orders.U_BaseLineNum.Value;
                }
                if (orders.U_BaseQty != null)
                {
                    udo.Orders.U_BaseQty = orders.U_BaseQty.Value;
                }
                if (orders.U_Create != null)
                {
                    udo.Orders.U_Create = orders.U_Create.Value;
                }
                if (orders.U_Priority != null)
                {
                    udo.Orders.U_Priority = orders.U_Priority.Value;
                }
                if (orders.U_Level != null)
                {
                    udo.Orders.U_Level = orders.U_Level.Value;
                }
                if (orders.U_Quantity != null)
                {
                    udo.Orders.U_Quantity = orders.U_Quantity.Value;
                }
                // Classification, item code and revision are written unconditionally. A null in
                // the model becomes null on the row.
                udo.Orders.U_Classification = orders.U_Classification;
                udo.Orders.U_ItemCode = orders.U_ItemCode;
                udo.Orders.U_Revision = orders.U_Revision;
                if (orders.U_RequiredDate != null)
                {
                    udo.Orders.U_RequiredDate = orders.U_RequiredDate.Value;
                }
                if (orders.U_RequiredTime != null)
                {
                    udo.Orders.U_RequiredTime = orders.U_RequiredTime.Value;
                }
                if (orders.U_PlannedStartDate != null)
                {
                    udo.Orders.U_PlannedStartDate = orders.U_PlannedStartDate.Value;
                }
                if (orders.U_PlannedEndDate != null)
                {
                    udo.Orders.U_PlannedEndDate = orders.U_PlannedEndDate.Value;
                }
                if (orders.U_PlannedStartTime != null)
                {
                    udo.Orders.U_PlannedStartTime = orders.U_PlannedStartTime.Value;
                }
                if (orders.U_PlannedEndTime != null)
                {
                    udo.Orders.U_PlannedEndTime = orders.U_PlannedEndTime.Value;
                }
                // The warehouse, BOM code and routing code strings are copied as they are, null
                // included.
                udo.Orders.U_Warehouse = orders.U_Warehouse;
                if (orders.U_Factor != null)
                {
                    udo.Orders.U_Factor = orders.U_Factor.Value;
                }
                udo.Orders.U_BOMCode = orders.U_BOMCode;
                udo.Orders.U_RtgCode = orders.U_RtgCode;
                if (orders.U_Status != null)
                {
                    udo.Orders.U_Status = orders.U_Status.Value;
                }
                if (orders.U_OrderStatus != null)
                {
                    udo.Orders.U_OrderStatus = orders.U_OrderStatus.Value;
                }
                if (orders.U_Series != null)
                {
                    udo.Orders.U_Series = orders.U_Series.Value;
                }
                if (orders.U_TargetEntry != null)
                {
                    udo.Orders.U_TargetEntry = orders.U_TargetEntry.Value;
                }
                if (orders.U_TargetDocNum != null)
                {
                    udo.Orders.U_TargetDocNum = orders.U_TargetDocNum.Value;
                }
                // Copied even when null, so the new row carries exactly the model's error message.
                udo.Orders.U_LastErrorMsg = orders.U_LastErrorMsg;
                if (orders.U_SchedulingMtd != null)
                {
                    udo.Orders.U_SchedulingMtd = orders.U_SchedulingMtd.Value;
                }
            });
            //Relations
            //Clear collection completely
            foreach (int it in ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Relations).IMasterBean.Childs.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Relations.DelRowAtPos(it);
            }
            // Rebuilds Relations with the same pattern, after Orders. The line numbers a relation
            // points at are copied as plain values.
            model.Relations.ForEach(relations =>
            {
                udo.Relations.SetCurrentLine(udo.Relations.Count - 1);
                if (((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udo.Relations).IsRowFilled())
                {
                    udo.Relations.Add();
                    udo.Relations.SetCurrentLine(udo.Relations.Count - 1);
                }
                // Written on every row through the indexer, as in the other two collections.
                udo.Relations["U_LineNum"] = relations.U_LineNum;
                if (relations.U_FromLineNum != null)
                {
                    udo.Relations.U_FromLineNum = relations.U_FromLineNum.Value;
                }
                if (relations.U_ToLineNum != null)
                {
                    udo.Relations.U_ToLineNum = relations.U_ToLineNum.Value;
                }
                if (relations.U_ToMORLineNum != null)
                {
                    udo.Relations.U_ToMORLineNum = relations.U_ToMORLineNum.Value;
                }
                udo.Relations.U_ToLineType = relations.U_ToLineType;
                udo.Relations.U_ItemCode = relations.U_ItemCode;
                udo.Relations.U_Revision = relations.U_Revision;
                if (relations.U_Quantity != null)
                {
                    udo.Relations.U_Quantity = relations.U_Quantity.Value;
                }
            });
            // The returned object is the document passed in, not a copy.
            return udo;
        }

        /// <summary>
        /// Builds a new model from the document. Only rows that IsRowFilled reports as filled
        /// become model entries, so an empty trailing row produces no entry. Each child's Code is
        /// set to the header code. Groups stays empty.
        /// </summary>
        public WizardOrders ToModel(IManufacturingOrderWizard udo)
        {
            var model = new WizardOrders();
	        model.Code = udo.Code;
	        model.Name = udo.Name;
            // Nullable header values are copied straight across, so a missing status stays null.
            model.U_Status = udo.U_Status;
            model.U_UserSign2 = udo.U_UserSign2;
            //SalesOrdersLines: the wizard's Sources
            udo.Sources.Where(udoSalesOrdersLines => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udoSalesOrdersLines).IsRowFilled()).ToList().ForEach(udoSalesOrdersLines =>
            {
                // The filtered rows are copied to a list before ForEach runs. Each new entry is
                // added to the model first and then filled.
                var salesOrdersLines = new SalesOrder();
                model.SalesOrdersLines.Add(salesOrdersLines);
                salesOrdersLines.Code = model.Code;
                // For example, a U_BaseKey of "123" gives 123. Text that is not an integer gives
                // null instead of throwing.
                salesOrdersLines.U_BaseEntry = int.TryParse(udoSalesOrdersLines.U_BaseKey, out int baseEntry) ? baseEntry : (int?)null;
                salesOrdersLines.U_BaseLineNum = udoSalesOrdersLines.U_BaseLineNum;
                salesOrdersLines.U_BaseType = udoSalesOrdersLines.U_BaseType;
                // Parsed the same way as U_BaseKey: a numeric identifier becomes an int, anything
                // else becomes null.
                salesOrdersLines.U_BaseDocNum = int.TryParse(udoSalesOrdersLines.U_BaseDocIdentifier, out int baseDocNum) ? baseDocNum : (int?)null;
                salesOrdersLines.U_ItemCode = udoSalesOrdersLines.U_ItemCode;
                salesOrdersLines.U_Revision = udoSalesOrdersLines.U_Revision;
                salesOrdersLines.U_InvntQty = udoSalesOrdersLines.U_BaseInventoryQty;
                salesOrdersLines.U_SelectedQty = udoSalesOrdersLines.U_SelectedInvQty;
                salesOrdersLines.U_WhsCode = udoSalesOrdersLines.U_WhsCode;
                salesOrdersLines.U_CardCode = udoSalesOrdersLines.U_CardCode;
                salesOrdersLines.U_ShipDate = udoSalesOrdersLines.U_DueDate;
                salesOrdersLines.U_Project = udoSalesOrdersLines.U_Project;
                salesOrdersLines.U_Status = udoSalesOrdersLines.U_LineStatus;
                salesOrdersLines.U_DelTime = udoSalesOrdersLines.U_DueTime;
                // The row's line number comes back as a non-nullable int.
                salesOrdersLines.U_LineNum = udoSalesOrdersLines.U_LineNum;
            });
            //Orders
            udo.Orders.Where(udoOrders => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udoOrders).IsRowFilled()).ToList().ForEach(udoOrders =>
            {
                var orders = new Order();
                model.Orders.Add(orders);
                // Code receives the header's code, not a per-row value. Fields that exist only on
                // the model, such as Id, GroupId and the stock figures, stay at their defaults.
                orders.Code = model.Code;
                orders.U_IsParent = udoOrders.U_IsParent;
                orders.U_BaseLineNum = udoOrders.U_BaseLineNum;
                orders.U_BaseQty = udoOrders.U_BaseQty;
                orders.U_Create = udoOrders.U_Create;
                orders.U_Priority = udoOrders.U_Priority;
                orders.U_Level = udoOrders.U_Level;
                orders.U_Quantity = udoOrders.U_Quantity;
                orders.U_Classification = udoOrders.U_Classification;
                orders.U_ItemCode = udoOrders.U_ItemCode;
                orders.U_Revision = udoOrders.U_Revision;
                orders.U_RequiredDate = udoOrders.U_RequiredDate;
                orders.U_RequiredTime = udoOrders.U_RequiredTime;
                orders.U_PlannedStartDate = udoOrders.U_PlannedStartDate;
                orders.U_PlannedEndDate = udoOrders.U_PlannedEndDate;
                orders.U_PlannedStartTime = udoOrders.U_PlannedStartTime;
                orders.U_PlannedEndTime = udoOrders.U_PlannedEndTime;
                orders.U_Warehouse = udoOrders.U_Warehouse;
                orders.U_Factor = udoOrders.U_Factor;
                orders.U_BOMCode = udoOrders.U_BOMCode;
                orders.U_RtgCode = udoOrders.U_RtgCode;
                orders.U_Status = udoOrders.U_Status;
                orders.U_OrderStatus = udoOrders.U_OrderStatus;
                orders.U_Series = udoOrders.U_Series;
                orders.U_TargetEntry = udoOrders.U_TargetEntry;
                orders.U_TargetDocNum = udoOrders.U_TargetDocNum;
                orders.U_LastErrorMsg = udoOrders.U_LastErrorMsg;
                orders.U_SchedulingMtd = udoOrders.U_SchedulingMtd;
                // This gives each Orders entry its row number, which is the number the Relations
                // rows refer to.
                orders.U_LineNum = udoOrders.U_LineNum;
            });
            //Relations
            udo.Relations.Where(udoRelations => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)udoRelations).IsRowFilled()).ToList().ForEach(udoRelations =>
            {
                var relations = new Relation();
                model.Relations.Add(relations);
                // As with the other children, Code is the header code.
                relations.Code = model.Code;
                relations.U_FromLineNum = udoRelations.U_FromLineNum;
                relations.U_ToLineNum = udoRelations.U_ToLineNum;
                relations.U_ToMORLineNum = udoRelations.U_ToMORLineNum;
                relations.U_ToLineType = udoRelations.U_ToLineType;
                relations.U_ItemCode = udoRelations.U_ItemCode;
                relations.U_Revision = udoRelations.U_Revision;
                relations.U_Quantity = udoRelations.U_Quantity;
                relations.U_LineNum = udoRelations.U_LineNum;
            });
            // The model's child lists follow the order in which the document enumerates its rows.
            return model;
        }
    }
}
