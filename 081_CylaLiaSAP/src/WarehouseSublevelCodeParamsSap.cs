/*
 * Wraps a SAPbobsCOM WarehouseSublevelCodeParams COM object behind the CylaLia DI interface.
 * WarehouseSublevel, Code and AbsEntry are read and written straight through to that object, while
 * Token is kept only in the wrapper. The XML methods forward to the COM object, and the file and
 * string loaders and file saver then pass it to Execute by method name. DisposeImp releases the
 * COM object, and Get/SetOriginalSapObject expose or swap the wrapped instance.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(global::SAPbobsCOM.WarehouseSublevelCodeParams))]
    internal class WarehouseSublevelCodeParamsSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.WarehouseSublevelCodeParams, IDisposable, global::CylaLia.BaseLayer.IBaseSap
    {
        #region SAP Object
        /// <summary>
        /// Every property and method below dereferences this field directly, so after DisposeImp
        /// nulls it, any further call throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.WarehouseSublevelCodeParams warehousesublevelcodeparams;
        public SAPbobsCOM.WarehouseSublevelCodeParams OriginalSapObject
        {
            get
            {

                return warehousesublevelcodeparams;
            }
            private set
            {
                warehousesublevelcodeparams = value;
            }
        }
        public WarehouseSublevelCodeParamsSap(SAPbobsCOM.WarehouseSublevelCodeParams __warehousesublevelcodeparams)
        {
            warehousesublevelcodeparams = __warehousesublevelcodeparams;
        }
        #endregion


        #region Properties

        /// <summary>
        /// Never copied to or read from the COM object, so it does not survive SetOriginalSapObject
        /// changes to the wrapped SAP data.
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

        public System.Int32 WarehouseSublevel
        {
            get
            {
                return warehousesublevelcodeparams.WarehouseSublevel;
            }
            set
            {
                warehousesublevelcodeparams.WarehouseSublevel=value;
            }
        }

        public System.String Code
        {
            get
            {
                return warehousesublevelcodeparams.Code;
            }
            set
            {
                warehousesublevelcodeparams.Code=value;
            }
        }

        public System.Int32 AbsEntry
        {
            get
            {
                return warehousesublevelcodeparams.AbsEntry;
            }
            set
            {
                warehousesublevelcodeparams.AbsEntry=value;
            }
        }


        #endregion
        #region Methods
        public void ToXMLFile(System.String bstrFileName)
        {
            warehousesublevelcodeparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns without throwing, and ToXMLString and
            // GetXMLSchema skip it entirely.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public System.String ToXMLString()
        {
            return warehousesublevelcodeparams.ToXMLString();
        }

        public System.String GetXMLSchema()
        {
            return warehousesublevelcodeparams.GetXMLSchema();
        }

        public void FromXMLFile(System.String bstrFileName)
        {
            warehousesublevelcodeparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(System.String bstrXML)
        {
            warehousesublevelcodeparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }




        #endregion

        #region Dispose

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the reference after release makes GetOriginalSapObject return null instead
            // of a released COM object.
            OriginalSapObject = null;

        }
        #endregion
        #region GetOriginalSapObject
        public override object GetOriginalSapObject()
        {
            return warehousesublevelcodeparams;
        }
        #endregion
        #region SetOriginalSapObject
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of another type
            // fails here rather than at compile time, while null is accepted.
            warehousesublevelcodeparams = (dynamic)newObject;
        }

        #endregion
    }
}
