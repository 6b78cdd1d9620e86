/*
 * Wraps a SAPbobsCOM.ResourceGroupParams COM object behind the
 * CylaLia.BaseLayer.DI.ResourceGroupParams interface and passes Code, Name and the XML methods
 * straight to it. ToXMLFile and both XML loaders then call the base Execute with the wrapped
 * object and the method name, but ToXMLString and GetXMLSchema do not. DisposeImp releases the
 * wrapped object.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ResourceGroupParams))]
    class ResourceGroupParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ResourceGroupParams
    {
        private SAPbobsCOM.ResourceGroupParams resourcegroupparams;
        /// <summary>
        /// Kept only in this wrapper, so unlike Code it is never passed to the COM object.
        /// </summary>
        private string token;
        public SAPbobsCOM.ResourceGroupParams OriginalSapObject 
        {
            get
            {
                return resourcegroupparams;
            }
            private set { resourcegroupparams = value; } 
        }

        public ResourceGroupParamsSap(SAPbobsCOM.ResourceGroupParams __resourcegroupparams)
        {
            resourcegroupparams = __resourcegroupparams;
        }
		public string Token
		{
			get { return token; }
			set { token = value; }
		}
		public int Code
		{
			get { return resourcegroupparams.Code; }
			set { resourcegroupparams.Code = value; }
		}
		#region ResourceGroupParams Members

		public string Name
		{
			get { return resourcegroupparams.Name; }
		}

		public void ToXMLFile(string bstrFileName)
		{
            resourcegroupparams.ToXMLFile(bstrFileName);
            // Runs after the COM call returns, so an exception from ToXMLFile skips it.
            this.Execute((this.OriginalSapObject), "ToXMLFile");
        }

        public string ToXMLString()
        {
            var returnValue = resourcegroupparams.ToXMLString();
            return returnValue;
        }

        public string GetXMLSchema()
        {
            var returnValue = resourcegroupparams.GetXMLSchema();
            return returnValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            resourcegroupparams.FromXMLFile(bstrFileName);
            this.Execute((this.OriginalSapObject), "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            resourcegroupparams.FromXMLString(bstrXML);
            this.Execute((this.OriginalSapObject), "FromXMLString");
        }
		#endregion

		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// After this, any member that reads the field fails with a null reference.
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return resourcegroupparams;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked at run time, so an object of another type fails
			// here.
			resourcegroupparams = (dynamic)newObject;
		}
	}
}
