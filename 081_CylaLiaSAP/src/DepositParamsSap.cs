using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    /// <summary>
    /// Wraps an SAPbobsCOM.DepositParams object and forwards the DepositNumber, AbsEntry and Series
    /// properties and the XML methods to it, so callers work through the DI.DepositParams
    /// interface.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.DepositParams))]
    internal class DepositParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DepositParams
    {
        /// <summary>
        /// The wrapped COM object; every forwarding member reads it, so it must be set before use
        /// and is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.DepositParams depositparams;
        /// <summary>
        /// Token is held only in this field and is never passed to the wrapped object.
        /// </summary>
        private string token;

        public SAPbobsCOM.DepositParams OriginalSapObject
        {
            get
            {
                return depositparams;
            }
            private set
            {
                depositparams = value;

            }
        }

        /// <summary>
        /// The COM object is stored as given; a null argument is not checked here and would fail at
        /// the first forwarded call.
        /// </summary>
        public DepositParamsSap(SAPbobsCOM.DepositParams __depositparams)
        {
            depositparams = __depositparams;

        }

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

        public int DepositNumber
        {
            get
            {
                return depositparams.DepositNumber;
            }
            set
            {
                depositparams.DepositNumber = value;

            }
        }

        public int AbsEntry
        {
            get
            {
                return depositparams.AbsEntry;
            }
            set
            {
                depositparams.AbsEntry = value;

            }
        }

        public int Series
        {
            get
            {
                return depositparams.Series;
            }
            set
            {
                depositparams.Series = value;

            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            depositparams.ToXMLFile(bstrFileName);
            // After the wrapped call, Execute is given the same object and the method name.
            Execute(OriginalSapObject, "ToXMLFile");

        }

        /// <summary>
        /// Unlike the file methods and FromXMLString, the string-returning methods call no Execute
        /// after the wrapped call.
        /// </summary>
        public string ToXMLString()
        {
            string returnValue = null;

            returnValue = depositparams.ToXMLString();
            return returnValue;
        }

        public string GetXMLSchema()
        {
            string returnValue = null;

            returnValue = depositparams.GetXMLSchema();
            return returnValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            depositparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");

        }

        public void FromXMLString(string bstrXML)
        {
            depositparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");

        }

        public override void DisposeImp()
        {
            // The wrapped object is released through Common.Memory and the field is then cleared
            // through the private setter, so any forwarding member used afterwards would
            // dereference null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);

            OriginalSapObject = null;
        }



        public override object GetOriginalSapObject()
        {
            object returnValue = null;

            returnValue = depositparams;
            return returnValue;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts newObject at run time, so an object that is not a
            // DepositParams throws here rather than at compile time.
            depositparams = (dynamic)newObject;

        }
    }


}
