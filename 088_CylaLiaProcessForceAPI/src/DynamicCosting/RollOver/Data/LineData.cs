/*
 * Plain record for one line of data: a Table name, a Code, LineId and LineNo, plus warehouse,
 * sequence, coproduct, scrap, routing, overhead, GUID and costed BOM line type values.
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data
{
    class LineData
    {
        public string Table { get; set; }

        public string Code { get; set; }
        public int LineId { get; set; }
        public int LineNo { get; set; }
        public string WarehouseCode { get; set; }
        public int SequenceNo { get; set; }
        public string CoproductCode { get; set; }
        public string ScrapCode { get; set; }
        public string RoutingCode { get; set; }
        public string OverheadTypeCode { get; set; }
        public string OverheadTypeName { get; set; }
        public string OverheadType { get; set; }
        public string OverheadSubtype { get; set; }
        /// <summary>
        /// This is a string, not System.Guid, so it starts empty and is never parsed here.
        /// </summary>
        public string Guid { get; set; }
        public string CostedBomLineType { get; set; }


        /// <summary>
        /// Sets every string to empty and every integer to zero, so no property of a fresh instance
        /// is null.
        /// </summary>
        public LineData()
        {
            Table = "";
            Code = "";
            LineId = 0;
            LineNo = 0;
            WarehouseCode = "";
            SequenceNo = 0;
            CoproductCode = "";
            ScrapCode = "";
            RoutingCode = "";
            OverheadTypeCode = "";
            OverheadTypeName = "";
            OverheadType = "";
            OverheadSubtype = "";
            Guid = "";
            CostedBomLineType = "";
        }
    }
}
