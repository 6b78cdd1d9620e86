/*
 * Wraps an SAP Business One WTDBP COM object behind the WTDBP interface, passing each property
 * read and write straight through to it. The UserFields collection is wrapped on first access,
 * cached, and registered as a disposable child. File and string XML loads and file saves call the
 * inherited Execute with the operation name after the COM call returns.
 */
using PostSharp.Patterns.Diagnostics;

using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP {
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WTDBP))]
    class WTDBPSap : BaseCOMBridge, WTDBP {

        private SAPbobsCOM.WTDBP wtdbp;
        public SAPbobsCOM.WTDBP OriginalSapObject { get { return this.wtdbp; } private set { wtdbp = value;}}

        public WTDBPSap(SAPbobsCOM.WTDBP __wtdbp) : base() { this.wtdbp = __wtdbp; }
      
      
        /// <summary>
        /// Token is stored only on the wrapper and never reaches the COM object.
        /// </summary>
        private string token;
        public string Token { get { return this.token; } set { this.token = value;} }
                
        public string BPKeyPart1 { get { return wtdbp.BPKeyPart1; } set { wtdbp.BPKeyPart1 = value;} }
        public string BPKeyPart2 { get { return wtdbp.BPKeyPart2; } set { wtdbp.BPKeyPart2 = value;} }
        public string WTaxCode { get { return wtdbp.WTaxCode; } set { wtdbp.WTaxCode = value;} }
        public DateTime EffectiveDateFrom { get { return wtdbp.EffectiveDateFrom; } set { wtdbp.EffectiveDateFrom = value;} }
        public DateTime EffectiveDateTo { get { return wtdbp.EffectiveDateTo; } set { wtdbp.EffectiveDateTo = value;} }
        public double Rate { get { return wtdbp.Rate; } set { wtdbp.Rate = value;} }
        /// <summary>
        /// Each direction converts between the wrapper enum and the COM enum through
        /// Wrapper.ConvertEnum.
        /// </summary>
        public WTDDetailType DetailType { get { return Wrapper.Wrapper.ConvertEnum<WTDDetailType>(wtdbp.DetailType); } set { wtdbp.DetailType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WTDDetailType>(value);} }
        /// <summary>
        /// Built once and cached; the registered delegate re-reads wtdbp.UserFields, so it follows
        /// whatever object SetOriginalSapObject installed.
        /// </summary>
        private Fields userfields; public Fields UserFields { get { if (userfields == null) {userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(wtdbp.UserFields,this); this.disposables.Add(new DisposeDecriptor(){BaseObject =    userfields, GetOriginSAPValueMethod = () => { return this.wtdbp.UserFields; }, NameProperty="UserFields"});} return userfields; } }
        public void ToXMLFile(string bstrFileName)
        {
            wtdbp.ToXMLFile(bstrFileName);
            // Execute runs only if the COM call did not throw.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        { 
            // Unlike the file and load methods, the XML string and schema getters skip Execute.
            return wtdbp.ToXMLString();
            
        }

        public string GetXMLSchema()
        { 
            return wtdbp.GetXMLSchema();
            
        }

        public void FromXMLFile(string bstrFileName)
        {
            wtdbp.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
            }

        public void FromXMLString(string bstrXML)
        {
            wtdbp.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
            }
        public override void DisposeImp()
        {
            // After the release the field is null, so any later property access throws
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
            
        }
        public override object GetOriginalSapObject()
        {

            return wtdbp;
        }

        public override void SetOriginalSapObject(object newObject)
        {

            // Throws InvalidCastException if newObject is not a WTDBP.
            this.wtdbp = (SAPbobsCOM.WTDBP)newObject;
        }
      
    }

}
