/*
 * Adapts a SAPbobsCOM SalesAppSetting COM object to the CylaLia.BaseLayer.DI.SalesAppSetting
 * interface by forwarding each property and XML call to the wrapped instance held in one field.
 * That instance comes from the constructor or is replaced through SetOriginalSapObject, and both
 * OriginalSapObject and GetOriginalSapObject return the same field. The file export and both
 * import methods pass the wrapper to the base class Execute after the COM call. DisposeImp ends
 * the wrapper's use by releasing the COM object.
 */
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using System;
using CylaLia.SAP.BaseCom;


namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SalesAppSetting))]
    internal class SalesAppSettingSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SalesAppSetting
    {
        #region Private filds

        /// <summary>
        /// Every property except Token reads or writes this object directly, so it must be non-null
        /// until DisposeImp runs.
        /// </summary>
        private SAPbobsCOM.SalesAppSetting salesappsetting;

        #endregion Private filds

        #region Method

        public SAPbobsCOM.SalesAppSetting OriginalSapObject
        {
            get
            {
                return salesappsetting;
            }
            private set
            {
                salesappsetting = value;
            }
        }

        #endregion Method

        #region Constructors
        public SalesAppSettingSap(SAPbobsCOM.SalesAppSetting __salesappsetting)
        {

            salesappsetting = __salesappsetting;
        }
        #endregion Constructors

        #region Fields

        /// <summary>
        /// Held only in this wrapper; it is never passed to the COM object.
        /// </summary>
        private string token;

        #endregion Fields

        #region Properties

        public string Token
        {
            get { return token; }
            set
            {
                token = value;
            }
        }
        /// <summary>
        /// No setter, so Code is read-only through this wrapper.
        /// </summary>
        public int Code
        {
            get { return salesappsetting.Code; }
        }
        public string Name
        {
            get { return salesappsetting.Name; }
            set
            {
                salesappsetting.Name = value;
            }
        }

        public int AdvancedDashBoard
        {
            get { return salesappsetting.AdvancedDashBoard; }
            set
            {
                salesappsetting.AdvancedDashBoard = value;
            }
        }

        public int CustomerAdvancedDashBoard
        {
            get { return salesappsetting.CustomerAdvancedDashBoard; }
            set
            {
                salesappsetting.CustomerAdvancedDashBoard = value;
            }
        }
        #endregion Properties

        #region Methods

        public void ToXMLFile(string bstrFileName)
        {
            salesappsetting.ToXMLFile(bstrFileName);
            // The base class Execute gets the wrapped object and the method name only after the
            // COM call has returned.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file and import methods, the result is returned with no Execute call.
            var returnValue = salesappsetting.ToXMLString();
            return returnValue;
        }

        public string GetXMLSchema()
        {
            var returnValue = salesappsetting.GetXMLSchema();
            return returnValue;
        }

        #endregion Methods

        public void FromXMLFile(string bstrFileName)
        {
            salesappsetting.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            salesappsetting.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The field is nulled through the private setter after release, so any later property
            // or method call throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var returnValue = (salesappsetting);
            return returnValue;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object of another type fails
            // here rather than at compile time.
            salesappsetting = ((dynamic)newObject);
        }

    }
}
