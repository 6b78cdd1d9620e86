/*
 * Wraps a SAPbobsCOM GeneratedAssets COM object behind the GeneratedAssets interface, with every
 * property reading or writing the wrapped object directly. Each method calls the COM method first
 * and then passes the same object and the method's name to the inherited Execute. The base class
 * reaches the wrapped object through GetOriginalSapObject and SetOriginalSapObject, and disposal
 * releases it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.GeneratedAssets))]
    internal class GeneratedAssetsSap : BaseCOMBridge, GeneratedAssets
    {
        #region Fileds
        /// <summary>
        /// This property and generatedassets share one field, so setting either replaces the object
        /// that every member forwards to.
        /// </summary>
        public SAPbobsCOM.GeneratedAssets OriginalSapObject { get => generatedassets; private set => generatedassets = value; }
        private SAPbobsCOM.GeneratedAssets generatedassets = null;
        private string token = null;
        #endregion Fileds

        public GeneratedAssetsSap(SAPbobsCOM.GeneratedAssets __generatedassets)
        {
            generatedassets = __generatedassets;
        }

        /// <summary>
        /// The token is only stored here; nothing in this class reads it.
        /// </summary>
        public string Token { get => token; set => token = value; }

        #region GetSetFunctions
        public int DocEntry { get => generatedassets.DocEntry; }
        public int LineNumber { get => generatedassets.LineNumber; set => generatedassets.LineNumber = value; }
        public int VisOrder { get => generatedassets.VisOrder; }
        public string AssetCode { get => generatedassets.AssetCode; set => generatedassets.AssetCode = value; }
        /// <summary>
        /// Status is read-only and is converted from the COM enum into the wrapper's own enum on
        /// each read.
        /// </summary>
        public GeneratedAssetStatusEnum Status { get => Wrapper.Wrapper.ConvertEnum<GeneratedAssetStatusEnum>(generatedassets.Status); }
        public string Remarks { get => generatedassets.Remarks; set => generatedassets.Remarks = value; }
        public string SerialNumber { get => generatedassets.SerialNumber; set => generatedassets.SerialNumber = value; }
        public int Count { get => generatedassets.Count; }
        public double amount { get => generatedassets.amount; }
        public double amountSC { get => generatedassets.amountSC; }
        #endregion GetSetFunctions
        #region Methods

        /// <summary>
        /// The order matters: the COM call runs before Execute, so Execute sees the object after
        /// the line change.
        /// </summary>
        public void SetCurrentLine(int LineNum) { generatedassets.SetCurrentLine(LineNum); Execute(OriginalSapObject, "SetCurrentLine"); }

        public void Add() { generatedassets.Add(); Execute(OriginalSapObject, "Add"); }

        public void Delete() { generatedassets.Delete(); Execute(OriginalSapObject, "Delete"); }

        #endregion Methods


        /// <summary>
        /// Once this runs, the field is null, so any forwarding member throws
        /// NullReferenceException until SetOriginalSapObject supplies a new object.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return generatedassets;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of the wrong type
            // throws RuntimeBinderException here.
            generatedassets = (dynamic)newObject;
        }
    }
}
