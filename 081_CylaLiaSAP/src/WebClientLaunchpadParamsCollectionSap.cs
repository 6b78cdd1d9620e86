/*
 * Wraps a SAPbobsCOM WebClientLaunchpadParamsCollection behind the CylaLia
 * WebClientLaunchpadParamsCollection interface, passing most calls straight through to the COM
 * object. Item and Add wrap the returned COM child with Wrapper.GetWrapper, record a
 * DisposeDecriptor for it in disposables, and then call Execute with the method name. ToXMLFile
 * also calls Execute after forwarding, while ToXMLString and GetXMLSchema only forward. DisposeImp
 * releases the underlying COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using SAPbobsCOM;

using CylaLia.SAP.BaseCom;
using WebClientLaunchpadParamsCollection = CylaLia.BaseLayer.DI.WebClientLaunchpadParamsCollection;
using WebClientLaunchpadParams = CylaLia.BaseLayer.DI.WebClientLaunchpadParams;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientLaunchpadParamsCollection))]
    class WebClientLaunchpadParamsCollectionSap : BaseCOMBridge, WebClientLaunchpadParamsCollection, IDisposable
    {
        private SAPbobsCOM.WebClientLaunchpadParamsCollection webclientlaunchpadparamscollection;
		/// <summary>
		/// The property and SetOriginalSapObject write the same field, so once it is replaced,
		/// Count and every forwarded call use the new COM object.
		/// </summary>
		public  SAPbobsCOM.WebClientLaunchpadParamsCollection OriginalSapObject { get => webclientlaunchpadparamscollection; private set => webclientlaunchpadparamscollection = value; }


		public WebClientLaunchpadParamsCollectionSap(SAPbobsCOM.WebClientLaunchpadParamsCollection __webclientlaunchpadparamscollection)
		{
			OriginalSapObject = __webclientlaunchpadparamscollection;
		}

		/// <summary>
		/// Token is only stored and returned; nothing in this class reads it.
		/// </summary>
		private string token;
		public string Token
		{
			get => token;
			set => token = value;
		}
		public int Count
		{
			get => webclientlaunchpadparamscollection.Count;
		}
 
        public WebClientLaunchpadParams Item( object vtIndex )
        {
            WebClientLaunchpadParams returnItem = default;


            // The COM child is wrapped with this collection passed as its parent, and dynamic lets
            // the wrapper be returned as the interface type.
            dynamic originalSapObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientLaunchpadParams>(webclientlaunchpadparamscollection.Item( vtIndex ), this );

			// Every call adds a new descriptor, so repeated Item calls for one index add repeated
			// entries; the lambda repeats Item with the captured vtIndex on whatever object the
			// field holds when it runs.
			disposables.Add(new DisposeDecriptor()
				{BaseObject = originalSapObject, GetOriginSAPValueMethod = () => this.webclientlaunchpadparamscollection.Item( vtIndex ), NameMethod = "Item"});
			Execute(OriginalSapObject, "Item");

			returnItem = originalSapObject; 
			return returnItem;
		}

        public WebClientLaunchpadParams Add()
        {
            WebClientLaunchpadParams returnItem = default;

            dynamic originalSapObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientLaunchpadParams>(webclientlaunchpadparamscollection.Add(), this );

			// Running this lambda calls Add on the COM collection once more.
			disposables.Add(new DisposeDecriptor()
				{BaseObject = originalSapObject, GetOriginSAPValueMethod = () => this.webclientlaunchpadparamscollection.Add(), NameMethod = "Add"});
			Execute(OriginalSapObject, "Add");

			returnItem = originalSapObject; 
			return returnItem;
		}

        public void ToXMLFile(string bstrFileName)
        {
            webclientlaunchpadparamscollection.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

        public string ToXMLString()
        {
            string returnItem = default;

            returnItem = webclientlaunchpadparamscollection.ToXMLString();
            return returnItem;
		}

        public string GetXMLSchema()
        {
            string returnItem = default;

            returnItem = webclientlaunchpadparamscollection.GetXMLSchema();
            return returnItem;
		}
  
        public override void DisposeImp()
        {
            // After this the field is null, so Count and the forwarding methods throw
            // NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);;
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.webclientlaunchpadparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            this.webclientlaunchpadparamscollection = (SAPbobsCOM.WebClientLaunchpadParamsCollection) newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Callers must iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
