/*
 * Declares two plain data holders for batch and bin quantities, next to an empty part of the goods
 * receipt action class. A batch lists the bins it sits in and a bin lists the batches it holds, so
 * either one can be the outer level of a nested allocation.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.API.Generators;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI;
using Microsoft.CSharp.RuntimeBinder;

namespace CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
{
    internal partial class CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt : PFAction, ICreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
    {
    }

    public class BatchElem
    {
        public string Batch { get; set; }
        public double BatchQty { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so bins can be added right after construction.
        /// </summary>
        public List<BinElem> Bins { get; set; } = new List<BinElem>();

    }
    public class BinElem
    {
        public string BinCode { get; set; }
        public double BinQty { get; set; }
        public int BinAbsEntry { get; set; }
        public string AlternativeSortCode { get; set; }
        public DateTime EnterOnStockDate { get; set; }
        /// <summary>
        /// Mirrors BatchElem.Bins the other way round and also starts empty.
        /// </summary>
        public List<BatchElem> Batches { get; set; } = new List<BatchElem>();
    }
}
