/*
 * Wraps an SAPbobsCOM RouteStage behind the CylaLia.BaseLayer.DI.RouteStage interface, forwarding
 * properties and XML calls to the held COM object. The object comes in through the constructor or
 * SetOriginalSapObject, and DisposeImp releases it and sets it to null. ToXMLFile, FromXMLFile and
 * FromXMLString first call SAP directly, then pass the object and the method name to the base
 * class's Execute.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof (SAPbobsCOM.RouteStage))]
    class RouteStageSap : BaseCOMBridge, CylaLia.BaseLayer.DI.RouteStage
    {
        private SAPbobsCOM.RouteStage routestage;
        



        /// <summary>
        /// The new modifier hides the base class member of the same name; the private setter lets
        /// DisposeImp clear the field through this property.
        /// </summary>
        public new SAPbobsCOM.RouteStage OriginalSapObject
        {
            get { return routestage; }
            private set { routestage = value; }
        }

        



        public RouteStageSap(SAPbobsCOM.RouteStage __routestage)
        {
            routestage = __routestage;
        }



        #region "IRouteStage120 Members"

        
        /// <summary>
        /// Token lives only in this wrapper and is never written to the COM object.
        /// </summary>
        private string token;




        public string Token
        {
            set { token = value; }
            get { return token; }
        }




        /// <summary>
        /// The COM object supplies this value and the three dates below, so they have no setters
        /// here.
        /// </summary>
        public int InternalNumber
        {
            get { return routestage.InternalNumber; }
        }




        public string Code
        {
            set { routestage.Code = value; }
            get { return routestage.Code; }
        }




        public string Description
        {
            set { routestage.Description = value; }
            get { return routestage.Description; }
        }




        public System.DateTime CreationDate
        {
            get { return routestage.CreationDate; }
        }




        public System.DateTime GenerationTime
        {
            get { return routestage.GenerationTime; }
        }

        public System.DateTime DateOfUpdate
        {
            get { return routestage.DateOfUpdate; }
        }






        public void ToXMLFile(string bstrFileName)
        {
                routestage.ToXMLFile(bstrFileName);
                  Execute(OriginalSapObject, "ToXMLFile");
        }




        public string ToXMLString()
        {
                return routestage.ToXMLString();
        }

        public string GetXMLSchema()
        {
                return routestage.GetXMLSchema();
        }



        public void FromXMLFile(string bstrFileName)
        {
                routestage.FromXMLFile(bstrFileName);
                  Execute(OriginalSapObject, "FromXMLFile");
        }




        public void FromXMLString(string bstrXML)
        {
                routestage.FromXMLString(bstrXML);
                  Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion




        public override void DisposeImp()
        {
                // Once this runs the field is null, so any later property or method call on this
                // wrapper throws NullReferenceException.
                Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
        }



        #region "IBaseSAP Members"
        public override object GetOriginalSapObject()
        {
                return routestage;
        }




        public override void SetOriginalSapObject(object newObject)
        {
                // The dynamic cast converts to SAPbobsCOM.RouteStage at run time, so an object of
                // another type fails at this assignment rather than at compile time.
                routestage = (dynamic)newObject;
        }
        #endregion
    }
}
