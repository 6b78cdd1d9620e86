/*
 * Copies rolled cost totals into the example batch-size rows of a costs comparison object.
 * Initialize must run first: it reads the comparison object from the manager's "CCUDO" parameter,
 * builds the item and revision key from it, and resolves the report store from the container.
 * Export then fills each filled row from the matching stored report.
 */
using System;
using System.Linq;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Documents.Costing.CostsComparison;
using CylaLia.ProcessForce.API.Costing.New.Calculator;
using StructureMap;
using System.Data;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Costing.New.Export
{
    [Log(AttributeExclude=true)]
    public class RollupToCotCategoriesUdoDataExporter : ICostRollupExporter
    {
        CylaLia.ProcessForce.API.Documents.Costing.CostsComparison.ICostsComparison _ccObject;

        CylaLia.ProcessForce.API.Costing.New.Calculator.RolledReportStore reportStore;
        
        #region ICostRollupExporter Members
        public ItemKey ResultKey { get; private set; }

        public Result Export()
        {
            Result res;
            foreach (var ex in _ccObject.ExampleBatchSizes.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                // Takes the first report for this key and batch size whose cost category matches.
                // An empty routing code accepts any routing; otherwise the routing must match too.
                var rep = reportStore.Get(ResultKey, 1, (decimal)ex.U_BatchSize).FirstOrDefault(p => p.CostCategory == _ccObject.U_CostCategoryCode && (String.IsNullOrEmpty(_ccObject.U_RoutingCode) || p.Routing == _ccObject.U_RoutingCode));
                // Rows without a matching report keep their previous values.
                if (rep != null)
                {
                    // The decimal totals are narrowed to double for the row fields.
                    ex.U_TCFixOH = (double)rep.Cost.TCFixOH;
                    ex.U_TCMaterial = (double)rep.Cost.TCMaterial;
                    ex.U_TCResources = (double)rep.Cost.TCResources;
                    ex.U_TCTotal = (double)rep.Cost.TCTotal;
                    ex.U_TCVarOH = (double)rep.Cost.TCVarOH;
                }
            }
            // OK is returned whether or not any row was updated.
            res = Result.OK;
            return res;
        }

        public void Initialize(RollUpManager manager)
        {
            _ccObject = manager.Parameters.Parameters["CCUDO"] as CylaLia.ProcessForce.API.Documents.Costing.CostsComparison.ICostsComparison;

            ResultKey = new ItemKey(_ccObject.U_ItemCode, _ccObject.U_RevisionCode);

            reportStore = manager.Container.GetInstance<RolledReportStore>();
        }
        #endregion
    }
}
