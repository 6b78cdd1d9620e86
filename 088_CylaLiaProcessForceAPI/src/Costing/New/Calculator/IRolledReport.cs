/*
 * A rolled-up costing report for one item. It holds the batch and calculation quantities, the
 * total cost and the rows. AddNextLevelBOM takes a sub-report, its row and a StructureMap
 * container, and the report can be output as text or JSON.
 */
using StructureMap;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
    public interface IRolledReport
    {
        string CostCategory { get; set; }
        decimal BatchSize { get; set; }
        bool IsBOMTree { get; set; }
        ItemKey ItemKey { get; set; }
        decimal CalculationQuantity { get; set; }
        IRolledPrice Cost { get; set; }
        List<ICostRolledRow> Rows { get; set; }
        string Routing { get; set; }

        void AddNextLevelBOM(IRolledReport semiReport, ICostRolledRow row, IContainer _container);

        string PrintReport();

        string ToJson();
    }
}
