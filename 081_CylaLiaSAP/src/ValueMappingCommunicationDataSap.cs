/*
 * Wraps a SAPbobsCOM ValueMappingCommunicationData COM object behind the CylaLia
 * ValueMappingCommunicationData interface. Scalar properties read and write straight through to
 * the held object. The two enum properties are translated between the SAPbobsCOM and CylaLia enum
 * types by Wrapper.ConvertEnum. Every member shares the single held object, and DisposeImp
 * releases it, after which the forwarding members can no longer be used.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ValueMappingCommunicationData))]
    internal class ValueMappingCommunicationDataSap : CylaLia.SAP.BaseCom.BaseCOMBridge, ValueMappingCommunicationData, IDisposable, IBaseSap
    {
        /// <summary>
        /// This single COM object receives every property access and method call.
        /// SetOriginalSapObject replaces it and DisposeImp clears it.
        /// </summary>
        private SAPbobsCOM.ValueMappingCommunicationData valuemappingcommunicationdata;
        public SAPbobsCOM.ValueMappingCommunicationData OriginalSapObject
        {
            get {
                return this.valuemappingcommunicationdata;
            }
            // The setter is private, so only this class can swap the reference; DisposeImp uses it
            // to drop the released object.
            private set {
                this.valuemappingcommunicationdata = value;
            }
        }
        /// <summary>
        /// The argument is stored with no null check, so passing null makes every forwarding member
        /// throw NullReferenceException on first use.
        /// </summary>
        public ValueMappingCommunicationDataSap(SAPbobsCOM.ValueMappingCommunicationData __valuemappingcommunicationdata)
        {
            this.valuemappingcommunicationdata = __valuemappingcommunicationdata;
        }
        /// <summary>
        /// Unlike the other properties, Token is kept on the wrapper itself and is never passed to
        /// the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            get {
                return this.token;
            }
            set {
                this.token = value;
            }
        }
        public int AbsEntry
        {
            get {
                return this.valuemappingcommunicationdata.AbsEntry;
            }
            set {
                this.valuemappingcommunicationdata.AbsEntry = value;
            }
        }
        public int ThirdPartySystemId
        {
            get {
                return this.valuemappingcommunicationdata.ThirdPartySystemId;
            }
            set {
                this.valuemappingcommunicationdata.ThirdPartySystemId = value;
            }
        }
        public int ObjectID
        {
            get {
                return this.valuemappingcommunicationdata.ObjectID;
            }
            set {
                this.valuemappingcommunicationdata.ObjectID = value;
            }
        }
        /// <summary>
        /// Callers see only the CylaLia enum type. The getter converts from the SAPbobsCOM value
        /// and the setter converts back before assigning.
        /// </summary>
        public VMCommunicationTypeEnum CommunicationType
        {
            get {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.VMCommunicationTypeEnum>(this.valuemappingcommunicationdata.CommunicationType);
            }
            set {
                this.valuemappingcommunicationdata.CommunicationType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.VMCommunicationTypeEnum>(value);
            }
        }
        public DateTime StartDate
        {
            get {
                return this.valuemappingcommunicationdata.StartDate;
            }
            set {
                this.valuemappingcommunicationdata.StartDate = value;
            }
        }
        /// <summary>
        /// StartTime and EndTime are plain ints passed through unchanged. Nothing here combines
        /// them with the StartDate and EndDate values.
        /// </summary>
        public int StartTime
        {
            get {
                return this.valuemappingcommunicationdata.StartTime;
            }
            set {
                this.valuemappingcommunicationdata.StartTime = value;
            }
        }
        public DateTime EndDate
        {
            get {
                return this.valuemappingcommunicationdata.EndDate;
            }
            set {
                this.valuemappingcommunicationdata.EndDate = value;
            }
        }
        public int EndTime
        {
            get {
                return this.valuemappingcommunicationdata.EndTime;
            }
            set {
                this.valuemappingcommunicationdata.EndTime = value;
            }
        }
        public string Message
        {
            get {
                return this.valuemappingcommunicationdata.Message;
            }
            set {
                this.valuemappingcommunicationdata.Message = value;
            }
        }
        /// <summary>
        /// Status is converted in both directions the same way as CommunicationType.
        /// </summary>
        public VMCommunicationStatusEnum Status
        {
            get {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.VMCommunicationStatusEnum>(this.valuemappingcommunicationdata.Status);
            }
            set {
                this.valuemappingcommunicationdata.Status = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.VMCommunicationStatusEnum>(value);
            }
        }
        /// <summary>
        /// The COM call runs first, then Execute receives the wrapped object and the method name.
        /// ToXMLString and GetXMLSchema below return the COM result without calling Execute.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            valuemappingcommunicationdata.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return valuemappingcommunicationdata.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return valuemappingcommunicationdata.GetXMLSchema();
        }
        /// <summary>
        /// As with FromXMLString, the COM call is made first and Execute follows with the wrapped
        /// object and the method's name.
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            valuemappingcommunicationdata.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            valuemappingcommunicationdata.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }
        /// <summary>
        /// Releases the COM object through Memory.ReleaseCOMObject and then nulls the field, so any
        /// later property or method call on this wrapper throws NullReferenceException.
        /// </summary>
        public override void DisposeImp(){
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        /// <summary>
        /// Returns the field typed as object, for code that only knows the base class; after
        /// DisposeImp this returns null.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return valuemappingcommunicationdata;
        }
        /// <summary>
        /// The cast throws InvalidCastException for any other type, while null passes the cast. The
        /// previously held object is not released here.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            valuemappingcommunicationdata = (SAPbobsCOM.ValueMappingCommunicationData)newObject;
        }
    }
}
