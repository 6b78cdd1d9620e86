/*
 * Wraps a SAPbobsCOM DefaultElementsforCR COM object behind the CylaLia.BaseLayer.DI interface,
 * forwarding each property and XML method to the held object. ToXMLFile, FromXMLFile and
 * FromXMLString pass the COM object and their own name to the base class's Execute after the COM
 * call returns, while ToXMLString and GetXMLSchema just return the COM result. DisposeImp releases
 * the COM object and clears the reference, so any member used afterward dereferences null.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using PostSharp.Patterns.Diagnostics;
    using SAPbobsCOM;
    using System;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;

    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DefaultElementsforCR))]
    internal class DefaultElementsforCRSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DefaultElementsforCR, IDisposable, IBaseSap
    {
        /// <summary>
        /// Every forwarding member reads this one reference, and it is replaced only by the
        /// constructor, SetOriginalSapObject and DisposeImp.
        /// </summary>
        DefaultElementsforCR defaultelementsforcr;

        public DefaultElementsforCR OriginalSapObject
        {
            get { return defaultelementsforcr; }
            private set { defaultelementsforcr = value; }
        }

        public DefaultElementsforCRSap(DefaultElementsforCR __defaultelementsforcr)
        {
            defaultelementsforcr = __defaultelementsforcr;
        }

        string token;

        /// <summary>
        /// Stored only on this wrapper, and no shown member passes it to the COM object.
        /// </summary>
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Code
        {
            get { return defaultelementsforcr.Code; }
        }

        public string Name
        {
            get { return defaultelementsforcr.Name; }
            set { defaultelementsforcr.Name = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            defaultelementsforcr.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, (nameof(ToXMLFile)));
        }

        public string ToXMLString()
        {
            return defaultelementsforcr.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return defaultelementsforcr.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            defaultelementsforcr.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, (nameof(FromXMLFile)));
        }

        public void FromXMLString(string bstrXML)
        {
            defaultelementsforcr.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, (nameof(FromXMLString)));
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return defaultelementsforcr;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast checks the type at run time, so an object that cannot convert to
            // DefaultElementsforCR fails here and not at compile time.
            defaultelementsforcr = (dynamic)newObject;
        }
    }
}
