/*
 * Wraps an SAP Business One DI API TaxWebSitesParams COM collection behind the CylaLia
 * TaxWebSitesParams interface. Count and the XML calls read straight from the held COM object.
 * Item and Add wrap each returned element through Wrapper.GetWrapper, with this instance as
 * parent, record a descriptor in the inherited disposables list, and then call Execute with the
 * operation name. DisposeImp releases the COM object and sets the reference to null.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxWebSitesParams))]
    internal class TaxWebSitesParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.TaxWebSitesParams, IDisposable
    {
        public SAPbobsCOM.TaxWebSitesParams OriginalSapObject
        {
            get { return taxwebsitesparams; }
            private set
            {
                taxwebsitesparams = value;
            }
        }

        SAPbobsCOM.TaxWebSitesParams taxwebsitesparams;

        public TaxWebSitesParamsSap(SAPbobsCOM.TaxWebSitesParams __taxwebsitesparams)
        {
            taxwebsitesparams = __taxwebsitesparams;
        }

        public string Token
        {
            get
            {
                return rtl;
            }
            set
            {
                rtl = value;
            }
        }
        /// <summary>
        /// Token is stored only in this field and is never passed to the SAP object.
        /// </summary>
        string rtl;
        public int Count
        {
            get
            {
                return taxwebsitesparams.Count;
            }
        }

        public CylaLia.BaseLayer.DI.TaxWebSiteParams Item(object vtIndex)
        {
            var iPtr = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxWebSiteParams>(taxwebsitesparams.Item(vtIndex), this);
            // The descriptor's lambda repeats Item with the same vtIndex against whatever object
            // the taxwebsitesparams field holds when it runs, so it follows a replacement made
            // through SetOriginalSapObject.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject =iPtr,
                GetOriginSAPValueMethod = () => { return taxwebsitesparams.Item(vtIndex);  },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return iPtr;
        }

        public CylaLia.BaseLayer.DI.TaxWebSiteParams Add()
        {
            var iPtr = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxWebSiteParams>(taxwebsitesparams.Add(), this);
            // This lambda calls Add again, so each time it runs it appends another new row to the
            // SAP collection instead of returning the one created here.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = iPtr,
                GetOriginSAPValueMethod = () => { return taxwebsitesparams.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return iPtr;
        }

        public void ToXMLFile(string bstrFileName)
        {
            taxwebsitesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return taxwebsitesparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return taxwebsitesparams.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // The release must come before the reference is cleared, or ReleaseCOMObject would
            // receive null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxwebsitesparams;
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            // Swaps the COM object that Count, Item, Add and the descriptor lambdas all read.
            taxwebsitesparams = newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
