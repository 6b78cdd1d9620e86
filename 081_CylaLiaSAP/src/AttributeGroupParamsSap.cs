using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType=typeof(SAPbobsCOM.AttributeGroupParams))]
    internal class AttributeGroupParamsSap: BaseCOMBridge , CylaLia.BaseLayer. DI.AttributeGroupParams, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The wrapped COM object; every member below delegates to it, and DisposeImp sets it to
        /// null.
        /// </summary>
        SAPbobsCOM.AttributeGroupParams attributegroupparams;
        /// <summary>
        /// Token is only stored in this wrapper and is never passed to the wrapped COM object.
        /// </summary>
        string token;
        public SAPbobsCOM.AttributeGroupParams OriginalSapObject
        {
            get { return attributegroupparams;  }
            // The private setter lets DisposeImp clear the reference through the property.
            private set { attributegroupparams = value;  }
        }

        public AttributeGroupParamsSap(SAPbobsCOM.AttributeGroupParams __attributegroupparams)
        {
            attributegroupparams = __attributegroupparams;
        }
        public string Token
        {
            get{return token ;}
            set{token  = value ;}
        }

        /// <summary>
        /// Code is read and written straight through to the COM object, so this wrapper keeps no
        /// copy of the value.
        /// </summary>
        public int Code
        {
            get { return attributegroupparams.Code; }
            set { attributegroupparams.Code = value; }
        }

        public string Name
        {
            get { return attributegroupparams.Name; }

        }

        public void ToXMLFile(string bstrFileName)
        {
            attributegroupparams.ToXMLFile(bstrFileName);
            // The wrapped object and the method name go to the inherited Execute only after the
            // COM call returns; if that call throws, Execute is skipped.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
          
            return attributegroupparams.ToXMLString();
        }

        public string GetXMLSchema()
        {

            return attributegroupparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            attributegroupparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            attributegroupparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");

        }

        #region IDisposable Members

        /// <summary>
        /// After the COM object is released the field is nulled, so any later member call on this
        /// wrapper throws a NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return attributegroupparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast means a newObject of the wrong type fails at runtime on this
            // assignment, not at compile time.
            attributegroupparams = (dynamic)newObject;
        }
        #endregion
    }
}
