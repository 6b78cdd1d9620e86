/*
 * Wraps an SAP Business One DI API third-party-values COM object behind the library's own
 * interface. Property reads and writes go straight to the wrapped object, except Token, which
 * lives only in this wrapper. The XML load and save methods call the COM method first and then
 * hand the call name to the inherited Execute. DisposeImp releases the COM object and clears the
 * reference, so any member used afterwards dereferences null.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.BaseLayer;
    using CylaLia.SAP.BaseCom;
    using SAPbobsCOM;
    using CylaLia.SAP.Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.VM_ThirdPartyValuesData))]
    internal class VM_ThirdPartyValuesDataSap : BaseCOMBridge, CylaLia.BaseLayer.DI.VM_ThirdPartyValuesData, IBaseSap
    {
        #region Class Variables

        /// <summary>
        /// The wrapped COM object that every forwarding member reads; it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.VM_ThirdPartyValuesData vm_thirdpartyvaluesdata;

		#endregion

        #region Class Properties

        /// <summary>
        /// The setter is private so that only this class, in DisposeImp, can clear the reference.
        /// </summary>
        public SAPbobsCOM.VM_ThirdPartyValuesData OriginalSapObject
        {
            get
            {
                return this.vm_thirdpartyvaluesdata;
            }
            private set
            {
                this.vm_thirdpartyvaluesdata = value;
            }
        }

        #endregion

        #region Class Constructor

        public VM_ThirdPartyValuesDataSap(SAPbobsCOM.VM_ThirdPartyValuesData __vm_thirdpartyvaluesdata)
        {
            this.vm_thirdpartyvaluesdata = __vm_thirdpartyvaluesdata;
        }

        #endregion

		#region Class Properties

        /// <summary>
        /// Kept in this wrapper alone; no member passes it to the COM object.
        /// </summary>
        private string token;

		public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        /// <summary>
        /// Getter only, so callers can read the key but cannot assign it through this wrapper.
        /// </summary>
        public int AbsEntry
        {
            get
            {
                return this.vm_thirdpartyvaluesdata.AbsEntry;
            }
        }

        public int LineId
        {
            get
            {
                return this.vm_thirdpartyvaluesdata.LineId;
            }
        }

        public int ThirdPartySystemId
        {
            get
            {
                return this.vm_thirdpartyvaluesdata.ThirdPartySystemId;
            }
            set
            {
                this.vm_thirdpartyvaluesdata.ThirdPartySystemId = value;
            }
        }

        public string ThirdPartyValue
        {
            get
            {
                return this.vm_thirdpartyvaluesdata.ThirdPartyValue;
            }
            set
            {
                this.vm_thirdpartyvaluesdata.ThirdPartyValue = value;
            }
        }

		#endregion

		#region Class Methods

        public void ToXMLFile(string bstrFileName)
        {
            this.vm_thirdpartyvaluesdata.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns; if ToXMLFile throws, Execute is
            // skipped.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }
        
        /// <summary>
        /// Returns the COM result directly, with no Execute call, unlike the file and load methods.
        /// </summary>
        public string ToXMLString()
        {
            return this.vm_thirdpartyvaluesdata.ToXMLString();
        }
        
        public string GetXMLSchema()
        {
            return this.vm_thirdpartyvaluesdata.GetXMLSchema();
        }
        
        public void FromXMLFile(string bstrFileName)
        {
            this.vm_thirdpartyvaluesdata.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }
        
        public void FromXMLString(string bstrXML)
        {
            this.vm_thirdpartyvaluesdata.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        #endregion

        #region Class Methods from BaseCOMBridge

        public override void DisposeImp()
        {
            // The reference is nulled after the release, so later calls fail with a
            // NullReferenceException instead of touching a released COM object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.vm_thirdpartyvaluesdata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time; null is accepted, and an object that
            // is not this COM type throws.
            this.vm_thirdpartyvaluesdata = (dynamic)newObject;
        }

        #endregion
    }
}
