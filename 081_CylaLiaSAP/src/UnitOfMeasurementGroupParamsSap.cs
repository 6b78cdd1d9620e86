/*
 * Wraps one SAP Business One COM UnitOfMeasurementGroupParams object and forwards property access
 * and XML calls to it. The write-style XML calls pass the raw object and the operation name to the
 * inherited Execute afterwards. DisposeImp releases the COM object, and the base-class accessors
 * let callers read or swap it as a plain object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UnitOfMeasurementGroupParams))]
    internal class UnitOfMeasurementGroupParamsSap : BaseCOMBridge, UnitOfMeasurementGroupParams, IDisposable, IBaseSap
    {
        /// <summary>
        /// The one COM object that every forwarding member uses; it is null after DisposeImp, so
        /// later calls would throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.UnitOfMeasurementGroupParams unitofmeasurementgroupparams;
        public SAPbobsCOM.UnitOfMeasurementGroupParams OriginalSapObject
        {
            get
            {
                return unitofmeasurementgroupparams;
            }
            private set
            {
                unitofmeasurementgroupparams = value;
            }
        }
        public UnitOfMeasurementGroupParamsSap(SAPbobsCOM.UnitOfMeasurementGroupParams __unitofmeasurementgroupparams)
        {
            unitofmeasurementgroupparams = __unitofmeasurementgroupparams;
        }
        /// <summary>
        /// Token lives only in this wrapper and is never sent to the COM object.
        /// </summary>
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
        /// <summary>
        /// AbsEntry and Code keep no local copy; each get and set goes straight to the COM object.
        /// </summary>
        public int AbsEntry
        {
            get
            {
                return unitofmeasurementgroupparams.AbsEntry;
            }
            set
            {
                unitofmeasurementgroupparams.AbsEntry = value;
            }
        }
        public string Code
        {
            get
            {
                return unitofmeasurementgroupparams.Code;
            }
            set
            {
                unitofmeasurementgroupparams.Code = value;
            }
        }
        /// <summary>
        /// The COM call runs first, then Execute; ToXMLString and GetXMLSchema only return the COM
        /// result and skip Execute.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            unitofmeasurementgroupparams.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return (unitofmeasurementgroupparams.ToXMLString());
        }
        public string GetXMLSchema()
        {
            return (unitofmeasurementgroupparams.GetXMLSchema());
        }
        public void FromXMLFile(string bstrFileName)
        {
            unitofmeasurementgroupparams.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            unitofmeasurementgroupparams.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }
        /// <summary>
        /// The COM object is released before the reference is cleared, so the wrapper keeps no
        /// pointer to a released object.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return unitofmeasurementgroupparams;
        }
        /// <summary>
        /// The cast throws InvalidCastException for an object of another type; null passes the cast
        /// and is stored.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            unitofmeasurementgroupparams = (SAPbobsCOM.UnitOfMeasurementGroupParams)newObject;
        }
    }
}
