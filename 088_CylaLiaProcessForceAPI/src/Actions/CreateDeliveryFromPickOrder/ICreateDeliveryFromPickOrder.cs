/*
 * Declares the inputs for creating a delivery from a pick order: the pick order ID, dates, memo
 * and series.
 */
using System;

using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Actions.CreateDeliveryFromPickOrder
{
    public interface ICreateDeliveryFromPickOrder:IPFAction
    {
        int PickOrderID { get; set; }
        DateTime TaxDate { get; set; }
        DateTime DocDate { get; set; }
        String DocumentMemo { get; set; }

        int DocumentSeries { get; set; }
    }
}
