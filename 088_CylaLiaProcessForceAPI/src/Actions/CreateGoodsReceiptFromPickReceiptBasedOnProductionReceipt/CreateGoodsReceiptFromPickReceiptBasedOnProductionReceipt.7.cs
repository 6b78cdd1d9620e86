using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.Common;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ProductionOrder;
using CylaLia.ProcessForce.API.Documents.ProductionReceipt;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.API.Generators;
using CylaLia.ProcessForce.API.Masterdata.BillOfMaterials;
using CylaLia.ProcessForce.API.Masterdata.Routings;
using CylaLia.ProcessForce.API.Utils;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core.Exceptions;
using CylaLia.ProcessForce.API.Documents.MarketingDocuments;
using CylaLia.ProcessForce.API.Documents.BudgetsPriceCalculations;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.API.Documents.TemplateManager;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Masterdata.Resources;
using CylaLia.ProcessForce.API.Masterdata.Template;
using CylaLia.ProcessForce.API.Documents.ProductionReceipt.ExtendedQualityTestDocument;
using CylaLia.ProcessForce.API.Utils.ExtendedNumbering;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Documents.Finder;
using CylaLia.ProcessForce.API.Masterdata.Shifts;
using Microsoft.CSharp.RuntimeBinder;

namespace CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
{
    internal partial class CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt : PFAction, ICreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
    {
    }

    /// <summary>
    /// Batch with its quantity, optionally split across bins. BinElem holds the same data nested
    /// the other way round.
    /// </summary>
    public class BatchElem
    {
        public string Batch { get; set; }
        public double BatchQty { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so bins can be added or enumerated without a
        /// null check.
        /// </summary>
        public List<BinElem> Bins { get; set; } = new List<BinElem>();

    }
    public class BinElem
    {
        public string BinCode { get; set; }
        public double BinQty { get; set; }
        public int BinAbsEntry { get; set; }
        public string AlternativeSortCode { get; set; }
        /// <summary>
        /// Left unset, this stays at DateTime.MinValue.
        /// </summary>
        public DateTime EnterOnStockDate { get; set; }
        /// <summary>
        /// Starts empty, like Bins. A bin and a batch can list each other, so a recursive walk over
        /// both lists needs a stopping rule.
        /// </summary>
        public List<BatchElem> Batches { get; set; } = new List<BatchElem>();
    }
}
