/*
 * Holds one line of a costed structure: its level and line type, Guid links to its parent line and
 * parent BOM, item, routing, operation and resource references, quantity, resource time, price
 * list, and four groups of four cost parts. Unlike a stored record, its four totals have no
 * setters. Each total is recomputed from its parts on every read. The constructor resets every
 * field to "", 0 or StaticLineType.Undefined, so an unfilled line reads as empty with all costs
 * zero.
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    class StaticData
    {
        public int LineLevel { get; set; }
        /// <summary>
        /// An enum here; StaticLineTypeConverter turns it into and out of short codes such as "FG"
        /// and "RSC".
        /// </summary>
        public StaticLineType LineType { get; set; }
        public string Guid { get; set; }
        public string ParentGuid { get; set; }
        public string ParentBomGuid { get; set; }
        public string BomId { get; set; }
        public string BomItemType { get; set; }
        public string BomLineNo { get; set; }
        /// <summary>
        /// An int, so it sorts and compares numerically, unlike the text line numbers such as
        /// BomLineNo.
        /// </summary>
        public int SequenceNo { get; set; }
        public string ItemCode { get; set; }
        public string RoutingCode { get; set; }
        public string OperationCode { get; set; }
        public string ResourceCode { get; set; }
        public string RevisionCode { get; set; }
        public string WarehouseCode { get; set; }
        public double Quantity { get; set; }
        public string InventoryUoM { get; set; }
        /// <summary>
        /// Both resource time values are kept as text, so nothing in this class converts or checks
        /// them.
        /// </summary>
        public string ResourceTime { get; set; }
        public string ResourceTimeInSeconds { get; set; }
        public string Type { get; set; }
        public string PriceListId { get; set; }
        public double AtlMaterial { get; set; }
        public double AtlResources { get; set; }
        public double AtlFixed { get; set; }
        public double AtlVariable { get; set; }
        public double LlMaterial { get; set; }
        public double LlResources { get; set; }
        public double LlFixed { get; set; }
        public double LlVariable { get; set; }
        public double CaMaterial { get; set; }
        public double CaResources { get; set; }
        public double CaFixed { get; set; }
        public double CaVariable { get; set; }
        public double TcMaterial { get; set; }
        public double TcResources { get; set; }
        public double TcFixed { get; set; }
        public double TcVariable { get; set; }
        /// <summary>
        /// The total is summed on each read, so it can never drift from its parts. For example,
        /// AtlMaterial 10, AtlResources 5, AtlFixed 2 and AtlVariable 1 give AtlTotal 18; changing
        /// AtlFixed to 4 makes the next read 20.
        /// </summary>
        public double AtlTotal
        {
            get { return this.AtlMaterial + this.AtlResources + this.AtlFixed + this.AtlVariable; }
        }
        public double LlTotal
        {
            get { return this.LlMaterial + this.LlResources + this.LlFixed + this.LlVariable; }
        }
        public double CaTotal
        {
            get { return this.CaMaterial + this.CaResources + this.CaFixed + this.CaVariable; }
        }
        public double TcTotal
        {
            get { return this.TcMaterial + this.TcResources + this.TcFixed + this.TcVariable; }
        }
        public StaticData()
        {
            this.LineLevel = 0;
            // Undefined is also what the converter returns for an unknown code, and it writes
            // Undefined back out as "UNDEFINED".
            this.LineType = StaticLineType.Undefined;
            this.Guid = "";
            this.ParentGuid = "";
            this.ParentBomGuid = "";
            this.BomId = "";
            this.BomItemType = "";
            this.BomLineNo = "";
            this.SequenceNo = 0;
            this.ItemCode = "";
            this.RoutingCode = "";
            this.OperationCode = "";
            this.ResourceCode = "";
            this.RevisionCode = "";
            this.WarehouseCode = "";
            this.Quantity = 0;
            this.InventoryUoM = "";
            this.ResourceTime = "";
            this.ResourceTimeInSeconds = "";
            this.Type = "";
            this.PriceListId = "";
            this.AtlMaterial = 0;
            this.AtlResources = 0;
            this.AtlFixed = 0;
            this.AtlVariable = 0;
            this.LlMaterial = 0;
            this.LlResources = 0;
            this.LlFixed = 0;
            this.LlVariable = 0;
            this.CaMaterial = 0;
            this.CaResources = 0;
            this.CaFixed = 0;
            this.CaVariable = 0;
            this.TcMaterial = 0;
            this.TcResources = 0;
            this.TcFixed = 0;
            this.TcVariable = 0;
        }
    }
}
