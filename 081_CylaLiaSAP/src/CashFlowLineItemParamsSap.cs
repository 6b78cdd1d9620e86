/*
 * Wraps an SAP Business One CashFlowLineItemParams COM object behind the BaseLayer interface,
 * forwarding each property and XML call to the wrapped instance. The XML save and both load
 * methods first call the SAP object, then pass it and the operation name to the inherited Execute.
 * DisposeImp releases the COM object and clears the field, so the wrapper must not be used
 * afterwards.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Log, Wraps(WrapperType = typeof(CashFlowLineItemParams))]
    class CashFlowLineItemParamsSap : BaseCOMBridge, BaseLayer.DI.CashFlowLineItemParams
    {
       /// <summary>
       /// The wrapped COM instance that every member reads from or writes to; it is null after
       /// DisposeImp.
       /// </summary>
       CashFlowLineItemParams cashflowlineitemparams;
     
/// <summary>
/// Held only in this wrapper and never passed to the SAP object.
/// </summary>
string token;
        public CashFlowLineItemParams OriginalSapObject
        {
            get
            {
                return cashflowlineitemparams;
            }
            private set
            {
                cashflowlineitemparams = value;
            }
        }

        public CashFlowLineItemParamsSap(CashFlowLineItemParams __cashflowlineitemparams)
        {
            cashflowlineitemparams = __cashflowlineitemparams;
        }

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public int LineItemID
         {
            get
            {
                return cashflowlineitemparams.LineItemID;
            }
            set
            {
                cashflowlineitemparams.LineItemID = value;
            }
         }

         /// <summary>
         /// No setter, so the name cannot be changed through this wrapper.
         /// </summary>
         public string LineItemName
         {
            get
            {
                return cashflowlineitemparams.LineItemName;
            }
         }

         public void ToXMLFile(string bstrFileName)
         {
            cashflowlineitemparams.ToXMLFile(bstrFileName);
            // Runs only after the SAP call returns, so an exception from ToXMLFile skips Execute.
            Execute(OriginalSapObject, "ToXMLFile");
         }

         public string ToXMLString()
         {
            // Unlike the file and load methods, this returns the SAP result directly without
            // calling Execute.
            return cashflowlineitemparams.ToXMLString();
         }

         public string GetXMLSchema()
         {
            return cashflowlineitemparams.GetXMLSchema();
         }

         public void FromXMLFile(string bstrFileName)
         {
            cashflowlineitemparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
         }

         public void FromXMLString(string bstrXML)
         {
            cashflowlineitemparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
         }

         public override void DisposeImp()
         {
            // The COM reference is released first, and only then is the field cleared.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
         }

        public override dynamic GetOriginalSapObject()
        {
            return cashflowlineitemparams;
        }
        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The cast throws InvalidCastException if newObject is not a CashFlowLineItemParams.
            this.cashflowlineitemparams = (CashFlowLineItemParams)newObject;
        }
    }
}
