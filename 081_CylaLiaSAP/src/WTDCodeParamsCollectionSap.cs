/*
 * Wraps a SAPbobsCOM.WTDCodeParamsCollection COM object behind the WTDCodeParamsCollection
 * interface and forwards each member to it. Item and Add wrap the returned element, record a
 * descriptor whose lambda can fetch the raw value again, then pass the method name to Execute.
 * ToXMLFile also calls Execute, but the XML string and schema reads do not. DisposeImp releases
 * the COM object and clears the shared field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WTDCodeParamsCollection))]
    class WTDCodeParamsCollectionSap : BaseCOMBridge, WTDCodeParamsCollection
    {
        SAPbobsCOM.WTDCodeParamsCollection wtdcodeparamscollection;
        /// <summary>
        /// Only the Token property reads or writes this.
        /// </summary>
        private string token;

        public SAPbobsCOM.WTDCodeParamsCollection OriginalSapObject
        {
            get
            {
                return wtdcodeparamscollection;
            }

            private set
            {
                wtdcodeparamscollection = value;
            }
        }

        public WTDCodeParamsCollectionSap(SAPbobsCOM.WTDCodeParamsCollection __wtdcodeparamscollection)
        {
            wtdcodeparamscollection = __wtdcodeparamscollection;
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

        public int Count
        {
            get { return wtdcodeparamscollection.Count; }
        }

        public WTDCodeParams Item(object vtIndex)
        {
            var wrap = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDCodeParams>(wtdcodeparamscollection.Item(vtIndex), this);
            // The lambda captures vtIndex and calls Item again, so it returns whatever element is
            // at that index when it runs.
            disposables.Add(new DisposeDecriptor { BaseObject = wrap, GetOriginSAPValueMethod = () => wtdcodeparamscollection.Item(vtIndex), NameMethod = "Item" });

            Execute(OriginalSapObject, "Item");
            return wrap;
        }

        public WTDCodeParams Add()
        {
            var wrap = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDCodeParams>(wtdcodeparamscollection.Add(), this);
            // Running this lambda calls Add again, which appends another element rather than
            // returning the one created above.
            disposables.Add(new DisposeDecriptor { BaseObject = wrap, GetOriginSAPValueMethod = () => wtdcodeparamscollection.Add(), NameMethod = "Add" });

            Execute(OriginalSapObject, "Add");
            return wrap;
        }

        public void ToXMLFile(string bstrFileName)
        {
            wtdcodeparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return wtdcodeparamscollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return wtdcodeparamscollection.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // The private setter then nulls the field, so GetOriginalSapObject returns null after
            // disposal.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return wtdcodeparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of the wrong type fails
            // here when it is assigned.
            wtdcodeparamscollection = (dynamic)newObject;
        }
    }
}
