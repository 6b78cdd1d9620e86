using System;
using SAPbobsCOM;
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    /// <summary>
    /// Collection class.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientNotificationParamsCollection))]
    internal class WebClientNotificationParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientNotificationParamsCollection
    {
        private SAPbobsCOM.WebClientNotificationParamsCollection webclientnotificationparamscollection;
        private string token;
        public WebClientNotificationParamsCollectionSap(SAPbobsCOM.WebClientNotificationParamsCollection __webclientnotificationparamscollection) : base()
        {
            // The wrapper starts with no token; Token stays null until it is set from outside.
            this.OriginalSapObject = __webclientnotificationparamscollection;
        }
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }
        public int Count
        {
            get
            {
                // The explicit cast turns the COM Count into an int for the wrapper's interface.
                return ((int)(this.OriginalSapObject.Count));
            }
        }
        public SAPbobsCOM.WebClientNotificationParamsCollection OriginalSapObject
        {
            get
            {
                return this.webclientnotificationparamscollection;
            }
            private set
            {
                this.webclientnotificationparamscollection = value;
            }
        }
        /// <summary>
        /// Gets a specific member of the collection.
        /// </summary>
        /// <param name="vtIndex">
        /// object; Required. The method needs the index number of an element and returns its value.
        /// In the case of default collection, the passed value would
        /// be the int value to identify the 'target index value'
        /// of the collection. In case of Nameditem collection, the passed
        /// value would be a string value to identify the collection object from the collection or
        /// a 'target index value' of the collection.
        /// </param>
        /// <returns>
        /// WebClientNotificationParams
        /// </returns>
        public CylaLia.BaseLayer.DI.WebClientNotificationParams Item(object vtIndex)
        {
            dynamic result = default(dynamic);
            result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientNotificationParams>(this.OriginalSapObject.Item(vtIndex), this);
            // Each returned wrapper is recorded under the member name, so repeated calls keep
            // adding entries and the list grows with every read or add.
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () =>
                {
                    // Re-running this lambda calls Item again with the same captured index, so
                    // whatever the disposal code does with it receives the item at that index as
                    // it stands at that later moment, not necessarily the object wrapped here.
                    return this.OriginalSapObject.Item(vtIndex);
                },
                NameMethod = "Item",
            });
            // Execute runs only after the wrapper is built and registered, so if the underlying
            // Item call throws, nothing is recorded and Execute is skipped.
            this.Execute(this.OriginalSapObject, "Item");
            return result;
        }
        /// <summary>
        /// Add a new Web client notification parameter to the collection.
        /// </summary>
        /// <returns>
        /// WebClientNotificationParams
        /// </returns>
        public CylaLia.BaseLayer.DI.WebClientNotificationParams Add()
        {
            dynamic result = default(dynamic);
            result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientNotificationParams>(this.OriginalSapObject.Add(), this);
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () =>
                {
                    // Re-running this lambda calls Add on the collection again, which appends
                    // another parameter rather than returning the one wrapped above.
                    return this.OriginalSapObject.Add();
                },
                NameMethod = "Add",
            });
            this.Execute(this.OriginalSapObject, "Add");
            return result;
        }
        public void ToXMLFile(string bstrFileName)
        {
            this.OriginalSapObject.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string ret = default(string);
            ret = this.OriginalSapObject.ToXMLString();
            return ((string)(ret));
        }
        public string GetXMLSchema()
        {
            string ret = default(string);
            ret = this.OriginalSapObject.GetXMLSchema();
            return ((string)(ret));
        }
        public override void DisposeImp()
        {
            // The COM object is released before the field is cleared, and every later member call
            // then dereferences null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            object ret = default(object);
            ret = this.OriginalSapObject;
            return ((object)(ret));
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException when newObject is not this collection type,
            // leaving the current object in place.
            this.OriginalSapObject = ((SAPbobsCOM.WebClientNotificationParamsCollection)(newObject));
        }

        /// <summary>
        /// Enumeration is not supported; callers iterate with Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
