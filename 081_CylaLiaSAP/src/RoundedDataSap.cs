/*
 * Wraps a SAPbobsCOM RoundedData COM object behind the BaseLayer.DI.RoundedData interface,
 * forwarding Value and the XML calls to the object held in one field. ToXMLFile, FromXMLFile and
 * FromXMLString then pass that object and their own name to the inherited Execute, while
 * ToXMLString and GetXMLSchema do not. DisposeImp releases the object and nulls the field, so
 * members must not be used after disposal.
 */
using System;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(RoundedData))]
    class RoundedDataSap : BaseCOMBridge,BaseLayer.DI.RoundedData
    {
        RoundedData roundeddata;
        string token;

         public RoundedData OriginalSapObject
        {
            get { return roundeddata; }
            private set { roundeddata = value; }
        }
        public RoundedDataSap(RoundedData __roundeddata)
        {
            roundeddata = __roundeddata;
        }
        public string Token { get => token; set => token = value; }
        public double Value
        {
            get
            {
                return roundeddata.Value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            roundeddata.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, so Execute gets the object after the file has
            // been written.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return roundeddata.ToXMLString();

        }

        public string GetXMLSchema()
        {
            return roundeddata.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            roundeddata.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            roundeddata.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
         }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return roundeddata;
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The dynamic argument is converted to RoundedData here, so another type fails at
            // runtime; the previous object is not released.
            roundeddata = newObject;
        }
    }
}
