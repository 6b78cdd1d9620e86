/*
 * Wraps an SAP DI API MaterialRevaluationSNBParams COM object behind the CylaLia
 * MaterialRevaluationSNBParams interface. Every member reads or writes the single wrapped object
 * held in one field. Loading from XML and writing to an XML file first call the SAP method and
 * then pass the wrapped object and the method name to the inherited Execute. DisposeImp releases
 * the COM object and clears the field, so the wrapper should not be used after it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{    
    /// <summary>
    /// The attribute records which SAP type this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.MaterialRevaluationSNBParams))]
    class MaterialRevaluationSNBParamsSap : BaseCOMBridge,CylaLia.BaseLayer.DI.MaterialRevaluationSNBParams
    {
        /// <summary>
        /// This is the shared state behind every property and method, and it is null after
        /// DisposeImp.
        /// </summary>
        SAPbobsCOM.MaterialRevaluationSNBParams materialrevaluationsnbparams;
        /// <summary>
        /// The token is kept only in this wrapper and is never passed to the SAP object.
        /// </summary>
        string token;
        public SAPbobsCOM.MaterialRevaluationSNBParams OriginalSapObject
        {
           get { return materialrevaluationsnbparams; }
           private set { materialrevaluationsnbparams = value; }
        }

        /// <summary>
        /// The object is stored as given, without a null check, and Token starts out null.
        /// </summary>
        public MaterialRevaluationSNBParamsSap(SAPbobsCOM.MaterialRevaluationSNBParams __materialrevaluationsnbparams)
        {
            materialrevaluationsnbparams = __materialrevaluationsnbparams;
        }
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Read-write properties go straight to the SAP object and do not call Execute.
        /// </summary>
        public int SnbAbsEntry
        {
            get { return materialrevaluationsnbparams.SnbAbsEntry; }
            set { materialrevaluationsnbparams.SnbAbsEntry = value; }
        }

        public double NewCost
        {
            get { return materialrevaluationsnbparams.NewCost; }
            set { materialrevaluationsnbparams.NewCost = value; }
        }

        public double DebitCredit
        {
            get { return materialrevaluationsnbparams.DebitCredit; }
            set { materialrevaluationsnbparams.DebitCredit = value; }
        }

        public int SystemNumber {get { return materialrevaluationsnbparams.SystemNumber; }}

        public string LotNumber {get { return materialrevaluationsnbparams.LotNumber; }}

        public string ManufactureNumber {get { return materialrevaluationsnbparams.ManufactureNumber; }}

        public DateTime AdmissionDate {get { return materialrevaluationsnbparams.AdmissionDate; }}

        public DateTime ExpirationDate {get { return materialrevaluationsnbparams.ExpirationDate; }}


        /// <summary>
        /// ToXMLString and GetXMLSchema only return SAP's result and skip the Execute step.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            materialrevaluationsnbparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject,"ToXMLFile");
        }

        public string ToXMLString()
        {
            return materialrevaluationsnbparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return materialrevaluationsnbparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            materialrevaluationsnbparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject,"FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            materialrevaluationsnbparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject,"FromXMLString");
        }
        /// <summary>
        /// Clearing the field means any later member access throws NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return materialrevaluationsnbparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so a null argument is stored and an
            // object of the wrong type throws.
            materialrevaluationsnbparams = (dynamic)newObject;
        }
    }
}
