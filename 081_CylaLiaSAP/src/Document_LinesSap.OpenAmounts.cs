/*
 * Exposes a document line's delivery date, location, costing codes and open quantity and amounts
 * by passing each get and set straight to the wrapped document_lines object. Nothing is cached or
 * converted, so every read reflects document_lines at that moment.
 */
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    internal partial class Document_LinesSap : BaseCOMBridge, BaseLayer.DI.Document_Lines
    {
        public DateTime ActualDeliveryDate { get => document_lines.ActualDeliveryDate; set => document_lines.ActualDeliveryDate = value; }

        public int LocationCode { get => document_lines.LocationCode; set => document_lines.LocationCode = value; }

        public string CostingCode2 { get => document_lines.CostingCode2; set => document_lines.CostingCode2 = value; }

        public string CostingCode3 { get => document_lines.CostingCode3; set => document_lines.CostingCode3 = value; }

        public string CostingCode4 { get => document_lines.CostingCode4; set => document_lines.CostingCode4 = value; }

        public string CostingCode5 { get => document_lines.CostingCode5; set => document_lines.CostingCode5 = value; }

        /// <summary>
        /// This and the three open-amount properties below have getters only, so callers can read
        /// these figures but cannot assign them.
        /// </summary>
        public double RemainingOpenQuantity => document_lines.RemainingOpenQuantity;

        public double OpenAmount => document_lines.OpenAmount;

        public double OpenAmountFC => document_lines.OpenAmountFC;

        public double OpenAmountSC => document_lines.OpenAmountSC;
    }
}
