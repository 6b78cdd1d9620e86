/*
 * Exposes a DI API landed-cost cost line through the CylaLia.BaseLayer.DI interface by forwarding
 * every property read and write to the held COM object, with Wrapper.ConvertEnum translating enum
 * values between the COM and base-layer types in both directions. The COM object comes in through
 * the constructor, can be replaced with SetOriginalSapObject, and is released by DisposeImp; once
 * it is released, any member that reads through the field throws a NullReferenceException. Of the
 * XML members, only ToXMLFile, FromXMLFile and FromXMLString pass the object and the method name
 * to the inherited Execute after the COM call.
 */
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.LandedCost_CostLine))]
    class LandedCost_CostLineSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.LandedCost_CostLine
    {
        private SAPbobsCOM.LandedCost_CostLine landedcost_costline;
        /// <summary>
        /// Held only by this wrapper and never passed to the COM object; the property returns
        /// whatever was last assigned.
        /// </summary>
        string token;

        public SAPbobsCOM.LandedCost_CostLine OriginalSapObject
        {
            get { return landedcost_costline; }
            private set { landedcost_costline = value; }
        }

        public LandedCost_CostLineSap(SAPbobsCOM.LandedCost_CostLine __landedcost_costline)
        {
            landedcost_costline = __landedcost_costline;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Read-only here because the wrapper defines no setter; the value comes straight from the
        /// COM object.
        /// </summary>
        public int DocEntry
        {
            get { return landedcost_costline.DocEntry; }
        }

        public string LandedCostCode
        {
            get { return landedcost_costline.LandedCostCode; }
            set { landedcost_costline.LandedCostCode = value; }
        }

        public CylaLia.BaseLayer.DI.LandedCostAllocationByEnum AllocationBy
        {
            // ConvertEnum takes the target enum type as its type argument, so the getter and
            // setter call the same helper in opposite directions.
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.LandedCostAllocationByEnum>(landedcost_costline.AllocationBy); }
            set { landedcost_costline.AllocationBy = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LandedCostAllocationByEnum>(value); }
        }

        public double amount
        {
            get { return landedcost_costline.amount; }
            set { landedcost_costline.amount = value; }
        }

        public double AmountFC
        {
            get { return landedcost_costline.AmountFC; }
            set { landedcost_costline.AmountFC = value; }
        }

        /// <summary>
        /// Factor, OpenAmount and OpenAmountFC are only read back from the COM object, so callers
        /// cannot set them through this wrapper.
        /// </summary>
        public double Factor
        {
            get { return landedcost_costline.Factor; }
        }

        public CylaLia.BaseLayer.DI.LCCostTypeEnum CostType
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.LCCostTypeEnum>(landedcost_costline.CostType); }
            set { landedcost_costline.CostType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LCCostTypeEnum>(value); }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum IncludeForCustoms
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(landedcost_costline.IncludeForCustoms); }
            set { landedcost_costline.IncludeForCustoms = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public double OpenAmount
        {
            get { return landedcost_costline.OpenAmount; }
        }

        public double OpenAmountFC
        {
            get { return landedcost_costline.OpenAmountFC; }
        }

        public string Broker
        {
            get { return landedcost_costline.Broker; }
            set { landedcost_costline.Broker = value; }
        }

        public string BrokerName
        {
            get { return landedcost_costline.BrokerName; }
            set { landedcost_costline.BrokerName = value; }
        }

        public CylaLia.BaseLayer.DI.LandedCostCostCategoryEnum CostCategory
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.LandedCostCostCategoryEnum>(landedcost_costline.CostCategory); }
            set { landedcost_costline.CostCategory = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LandedCostCostCategoryEnum>(value); }
        }

        public void ToXMLFile(string bstrFileName)
        {
            landedcost_costline.ToXMLFile(bstrFileName);
            // Execute runs after the COM call returns, so it receives the object once the file has
            // been written.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return landedcost_costline.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return landedcost_costline.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            landedcost_costline.FromXMLFile(bstrFileName);
            // The load into the COM object finishes before Execute is called, so Execute sees the
            // values read from the file.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            landedcost_costline.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM object and then clears the field through the private setter, so
            // GetOriginalSapObject returns null afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return landedcost_costline;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so null is accepted and an
            // object that is not a cost line fails only when it is assigned.
            this.landedcost_costline = (dynamic)newObject;
        }
    }
}
