using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// Maps this class to the COM collection type it wraps; the class implements the
    /// RouteStageParamsCollection interface by forwarding each member to the held COM object.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.RouteStageParamsCollection))]
    class RouteStageParamsCollectionSap : BaseCOMBridge, RouteStageParamsCollection
    {
        /// <summary>
        /// Every member reads this field directly, so it must be set before use and is null after
        /// DisposeImp.
        /// </summary>
        SAPbobsCOM.RouteStageParamsCollection routestageparamscollection;

        public SAPbobsCOM.RouteStageParamsCollection OriginalSapObject { get => routestageparamscollection; private set => routestageparamscollection = value; }
        string token;
        public string Token { get => token; set => token = value; }
        public int Count => routestageparamscollection.Count;
        #region Constructors


        /// <summary>
        /// The constructor only stores the passed COM collection through the private setter.
        /// </summary>
        public RouteStageParamsCollectionSap(SAPbobsCOM.RouteStageParamsCollection __routestageparamscollection){
            OriginalSapObject = __routestageparamscollection;
        }
        #endregion

        #region Method Implementation
        public RouteStageParams Item(object vtIndex)
        {
            dynamic result=null;
            // The COM item is wrapped with this instance as the second argument, then a descriptor
            // whose delegate calls Item again with the same vtIndex is added to the inherited
            // disposables list.
            result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RouteStageParams>(routestageparamscollection.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return routestageparamscollection.Item(vtIndex); },
                NameMethod = "Item",
               
            });

            // Execute runs only after the wrapper and its descriptor exist, and receives the
            // method name.
            Execute(OriginalSapObject, "Item");      
              
            return result;
         
          
        }

        public RouteStageParams Add()
        {
            dynamic result=null;
            // Add on the COM collection creates the new entry; the wrapped result is registered
            // and returned the same way as in Item.
            result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RouteStageParams>(routestageparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return routestageparamscollection.Add(); },
                NameMethod = "Add",
               
            });

            Execute(OriginalSapObject, "Add");      
              
            return result;
         
          
        }

        public void ToXMLFile(string bstrFileName)
        {
            routestageparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");      
        }

        public string ToXMLString()
        {
            return routestageparamscollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return routestageparamscollection.GetXMLSchema();
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Releases the COM collection through Common.Memory, then nulls the reference, so later
        /// calls to Count or the forwarding methods throw NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }
        #endregion

        #region Overrides

        public override object GetOriginalSapObject()
        {
            return this.routestageparamscollection;
        }

        /// <summary>
        /// The cast throws InvalidCastException if newObject is not the COM collection type; a null
        /// passes the cast unchanged.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.routestageparamscollection = (SAPbobsCOM.RouteStageParamsCollection)newObject;
        }

        #endregion

        /// <summary>
        /// Enumeration always throws NotSupportedException; elements are reached through Count and
        /// Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
