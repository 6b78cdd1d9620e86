/*
 * Adapts an SAPbobsCOM InventoryPostingCCDNumber COM object to the
 * CylaLia.BaseLayer.DI.InventoryPostingCCDNumber interface. It keeps the object in one field and
 * forwards every property read and write to it. The XML calls that write a file or load data also
 * pass the wrapped object and the method name to the base class's Execute; the two that only
 * return a string do not. The base class reaches the same field through GetOriginalSapObject and
 * SetOriginalSapObject. DisposeImp releases it, and after that no forwarding member can be used.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryPostingCCDNumber))]
    class InventoryPostingCCDNumberSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryPostingCCDNumber
    {
        /// <summary>
        /// Single backing field shared by OriginalSapObject, the get/set overrides and every
        /// forwarding member, so replacing it redirects them all at once.
        /// </summary>
        SAPbobsCOM.InventoryPostingCCDNumber inventorypostingccdnumber;
        /// <summary>
        /// Token lives only in the wrapper and is never passed to the COM object.
        /// </summary>
        string token;
        public SAPbobsCOM.InventoryPostingCCDNumber OriginalSapObject
        {
            get { return inventorypostingccdnumber; }
            private set { inventorypostingccdnumber = value; }
        }
        public InventoryPostingCCDNumberSap(SAPbobsCOM.InventoryPostingCCDNumber __inventorypostingccdnumber)
        {
         
            // There is no null check here, so a null object surfaces as a NullReferenceException
            // on the first forwarded member.
            inventorypostingccdnumber = __inventorypostingccdnumber;
            
           
           
        }




        public string Token { get => token; set =>token = value; }




        /// <summary>
        /// Each property reads and writes the COM object directly, so the wrapper caches no values
        /// of its own.
        /// </summary>
        public int TrackingNote { get => inventorypostingccdnumber.TrackingNote; set => inventorypostingccdnumber.TrackingNote = value; }
        public int TrackingNoteLine { get => inventorypostingccdnumber.TrackingNoteLine; set => inventorypostingccdnumber.TrackingNoteLine = value; }
        public string CCDNumber { get => inventorypostingccdnumber.CCDNumber; set => inventorypostingccdnumber.CCDNumber = value; }
        public double Quantity { get => inventorypostingccdnumber.Quantity; set => inventorypostingccdnumber.Quantity = value; }
        public string CountryOfOrigin { get => inventorypostingccdnumber.CountryOfOrigin; set => inventorypostingccdnumber.CountryOfOrigin = value; }
        public int SubLineNumber { get => inventorypostingccdnumber.SubLineNumber; set => inventorypostingccdnumber.SubLineNumber = value; }

        public void ToXMLFile(string bstrFileName)
        {
            inventorypostingccdnumber.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call has returned, so it sees the object's state
            // after the write.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return inventorypostingccdnumber.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return inventorypostingccdnumber.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            inventorypostingccdnumber.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            inventorypostingccdnumber.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }


        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Nulling the field drops the wrapper's reference to the released COM object, and any
            // later member call throws NullReferenceException.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return (inventorypostingccdnumber);
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for an object of any other type, while null
            // passes through and is stored.
            inventorypostingccdnumber = (SAPbobsCOM.InventoryPostingCCDNumber)newObject;
        }
    }

}
