/*
 * Exposes a production order's status, type, quantities and dates by reading and writing the
 * wrapped productionorders object, converting enums between this layer's types and the SAPbobsCOM
 * ones.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    internal partial class ProductionOrdersSap : BaseCOMBridge, ProductionOrders
    {
        /// <summary>
        /// The getter and setter call ConvertEnum in opposite directions, so the public property
        /// uses this layer's enum type rather than the SAPbobsCOM one.
        /// </summary>
        public BoProductionOrderStatusEnum ProductionOrderStatus { get => Wrapper.Wrapper.ConvertEnum<BoProductionOrderStatusEnum>(productionorders.ProductionOrderStatus); set => productionorders.ProductionOrderStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoProductionOrderStatusEnum>(value); }
        public BoProductionOrderTypeEnum ProductionOrderType { get => Wrapper.Wrapper.ConvertEnum<BoProductionOrderTypeEnum>(productionorders.ProductionOrderType); set => productionorders.ProductionOrderType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoProductionOrderTypeEnum>(value); }

        public double PlannedQuantity { get => productionorders.PlannedQuantity; set => productionorders.PlannedQuantity = value; }
        /// <summary>
        /// Completed and rejected quantities have only getters, so they can be read but not set
        /// through this interface.
        /// </summary>
        public double CompletedQuantity { get => productionorders.CompletedQuantity;  }
        public double RejectedQuantity { get => productionorders.RejectedQuantity;  }

        public DateTime PostingDate { get => productionorders.PostingDate; set => productionorders.PostingDate = value; }
        public DateTime DueDate { get => productionorders.DueDate; set => productionorders.DueDate = value; }
    }
}
