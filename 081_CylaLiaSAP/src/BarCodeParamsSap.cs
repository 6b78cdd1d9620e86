/*
 * Wraps an SAPbobsCOM.BarCodeParams COM object and forwards property reads and XML calls to it.
 * The file save and XML load calls then pass the same object and the method name to the base
 * bridge's Execute. DisposeImp releases the COM object, and the Get/SetOriginalSapObject overrides
 * let the base class read or replace it.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BarCodeParams))]
    class BarCodeParamsSap : BaseCom.BaseCOMBridge, BarCodeParams
    {
        /// <summary>
        /// Every member reads through this field, so after DisposeImp sets it to null, any further
        /// call throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.BarCodeParams barcodeparams;
        private string token;

        public SAPbobsCOM.BarCodeParams OriginalSapObject
        {
            get
            {
                return barcodeparams;
            }
            private set
            {
                barcodeparams = value;
            }
        }

        public BarCodeParamsSap(SAPbobsCOM.BarCodeParams __barcodeparams)
        {
            barcodeparams = __barcodeparams;
        }

        /// <summary>
        /// Token is only stored here and is never passed to the wrapped object.
        /// </summary>
        public string Token { get => token; set => token = value; }

        /// <summary>
        /// AbsEntry is the only property with a setter; the other properties are read-only through
        /// this wrapper.
        /// </summary>
        public int AbsEntry
        {
            get
            {
                return barcodeparams.AbsEntry;
            }
            set
            {
                barcodeparams.AbsEntry = value;
            }
        }

        public string ItemNo
        {
            get
            {
                return barcodeparams.ItemNo;
            }
        }

        public int UoMEntry
        {
            get
            {
                return barcodeparams.UoMEntry;
            }
        }

        public string BarCode
        {
            get
            {
                return barcodeparams.BarCode;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            barcodeparams.ToXMLFile(bstrFileName);
            // Execute runs only if the COM call above returned without throwing.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike the file save and XML load calls, the string export and schema calls return
        /// straight from COM without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return barcodeparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return barcodeparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            barcodeparams.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            barcodeparams.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Clearing through the private setter stops this wrapper from holding the released COM
            // object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return barcodeparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, while null passes through.
            barcodeparams = (SAPbobsCOM.BarCodeParams)newObject;
        }
    }
}
