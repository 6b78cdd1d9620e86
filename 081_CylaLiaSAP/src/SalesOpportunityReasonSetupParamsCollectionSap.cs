/*
 * Wraps an SAP Business One DI API SalesOpportunityReasonSetupParamsCollection COM object behind
 * the DI interface and forwards each call to the held COM object. Item and Add wrap the child COM
 * object they return. Each registers that wrapper in the inherited disposables list with a lambda
 * that can fetch the value from the collection again, then calls Execute with the method name.
 * DisposeImp releases the COM object and clears the reference, so members that read it cannot run
 * after disposal.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using WrapsAttribute = CylaLia.SAP.Wrapper.WrapsAttribute;
using DI = CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using System;

using PostSharp.Patterns.Diagnostics;

using CylaLia.SAP.Common;
using LogLevel = PostSharp.Patterns.Diagnostics.LogLevel;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute names the SAPbobsCOM type that this class stands for.
    /// </summary>
    [Wraps(WrapperType = typeof(SalesOpportunityReasonSetupParamsCollection))]
    internal class SalesOpportunityReasonSetupParamsCollectionSap : BaseCOMBridge, DI.SalesOpportunityReasonSetupParamsCollection
    {

        private SalesOpportunityReasonSetupParamsCollection salesopportunityreasonsetupparamscollection;
        public SalesOpportunityReasonSetupParamsCollection OriginalSapObject
        {
            get { return salesopportunityreasonsetupparamscollection; }
            private set { salesopportunityreasonsetupparamscollection = value; }
        }
        /// <summary>
        /// Stores the COM collection as given, with no null check; every member below reads this
        /// field.
        /// </summary>
        public SalesOpportunityReasonSetupParamsCollectionSap(SalesOpportunityReasonSetupParamsCollection __salesopportunityreasonsetupparamscollection)

        {
            this.salesopportunityreasonsetupparamscollection = __salesopportunityreasonsetupparamscollection;

        }
        private string token;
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
        public int Count
        {

            get
            {


                return salesopportunityreasonsetupparamscollection.Count;
            }
        }

        public DI.SalesOpportunityReasonSetupParams Item(object vtIndex)
        {

            // vtIndex goes to COM unchanged, and the lambda captures it, so the same index is read
            // again when the lambda runs. The dynamic wrapper is converted to the DI interface at
            // runtime on return.
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunityReasonSetupParams>(OriginalSapObject.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => { return salesopportunityreasonsetupparamscollection.Item(vtIndex); },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");

            return wrapper;
        }
        public DI.SalesOpportunityReasonSetupParams Add()
        {
            // The new row is created on the COM collection before the wrapper exists, so it stays
            // added even if a later step throws.
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunityReasonSetupParams>(OriginalSapObject.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => { return salesopportunityreasonsetupparamscollection.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {
            salesopportunityreasonsetupparamscollection.ToXMLFile(bstrFileName);

            // Unlike ToXMLString and GetXMLSchema below, this call is followed by Execute.
            Execute(OriginalSapObject, "ToXMLFile");

        }

        public string ToXMLString()
        {
            string returnValue = salesopportunityreasonsetupparamscollection.ToXMLString();

            return returnValue;

        }

        public string GetXMLSchema()
        {
            string returnValue = salesopportunityreasonsetupparamscollection.GetXMLSchema();

            return returnValue;

        }

        public override void DisposeImp()
        {
            // The COM object is released first, while the reference is still set, and only then
            // cleared.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return salesopportunityreasonsetupparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A cast to the COM type, so any other object throws InvalidCastException.
            OriginalSapObject = (SalesOpportunityReasonSetupParamsCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not available; callers step from Item(0) to Item(Count - 1) instead.
            throw new System.NotSupportedException();
        }
    }
}
