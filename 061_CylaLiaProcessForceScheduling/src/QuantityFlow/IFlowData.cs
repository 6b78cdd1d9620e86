/*
 * Declares a dated quantity record that also carries a summed quantity.
 */
using System;

namespace CylaLia.ProcessForce.Scheduling.QuantityFlow
{
    internal interface IFlowData
    {
        DateTime Date { get; set; }

        double Quantity { get; set; }

        double SumQuantity { get; set; }
    }
}
