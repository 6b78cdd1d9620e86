/*
 * Forwards each production order property to the wrapped productionorders object, with setters
 * tagged by the Log attribute. The sales order lines and stages collections are wrapped on first
 * read, cached in a field, and recorded in disposables together with a callback that returns the
 * underlying collection, so each wrapper is built once per instance.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP {
    internal partial class ProductionOrdersSap
      :
        BaseCOMBridge,
        ProductionOrders {
        public string DistributionRule4 { get => productionorders.DistributionRule4; [Log] set => productionorders.DistributionRule4 = value; }

        public string DistributionRule5 { get => productionorders.DistributionRule5; [Log] set => productionorders.DistributionRule5 = value; }

        public ProductionOrders_SalesOrderLines SalesOrderLines {
            get {
                // The null check builds the wrapper and its dispose entry once; without it every
                // read would add another entry to disposables.
                if (salesorderlines == null) {
                    salesorderlines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ProductionOrders_SalesOrderLines>(productionorders.SalesOrderLines, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = salesorderlines, GetOriginSAPValueMethod = () => { return productionorders.SalesOrderLines; }, NameProperty = "SalesOrderLines" });
                }
                return salesorderlines;
            }
        }

        /// <summary>
        /// Read-only here: no setter is exposed.
        /// </summary>
        public int UoMEntry { get => productionorders.UoMEntry; }

        public System.DateTime StartDate { get => productionorders.StartDate; [Log] set => productionorders.StartDate = value; }

        public string ProductDescription { get => productionorders.ProductDescription; [Log] set => productionorders.ProductDescription = value; }

        public ProductionOrders_Stages Stages {
            get {
                // Same lazy wrap-and-register pattern as SalesOrderLines.
                if (stages == null) {
                    stages = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ProductionOrders_Stages>(productionorders.Stages, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = stages, GetOriginSAPValueMethod = () => { return productionorders.Stages; }, NameProperty = "Stages" });
                }
                return stages;
            }
        }

        public int Priority { get => productionorders.Priority; [Log] set => productionorders.Priority = value; }
    }
}
