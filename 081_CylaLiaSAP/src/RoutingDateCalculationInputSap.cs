/*
 * Wraps a SAPbobsCOM routing date calculation input behind the
 * CylaLia.BaseLayer.DI.RoutingDateCalculationInput interface. Every property except Token reads
 * and writes straight through to the held COM object. ResourceAlloc is converted between the two
 * enum types on each access. ToXMLFile, FromXMLFile and FromXMLString call the COM method first
 * and then pass the wrapped object and the method name to the inherited Execute. The held object
 * can be replaced through SetOriginalSapObject and is released in DisposeImp.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP {
    [ Wraps(WrapperType = typeof ( SAPbobsCOM.RoutingDateCalculationInput ) ) ]
    [ Log( "detailed" ) ]
    internal class RoutingDateCalculationInputSap : BaseCOMBridge , CylaLia.BaseLayer.DI.RoutingDateCalculationInput {
        /// <summary>
        /// The one COM object that all delegating members use; OriginalSapObject and
        /// GetOriginalSapObject both return it.
        /// </summary>
        private  SAPbobsCOM.RoutingDateCalculationInput routingdatecalculationinput;

        public SAPbobsCOM.RoutingDateCalculationInput OriginalSapObject {
            get {
                return routingdatecalculationinput;
            }
            private set {
                routingdatecalculationinput=value;
            }
        }
        /// <summary>
        /// The argument is stored without a null check, so a null here only shows up when a
        /// delegating member is first used.
        /// </summary>
        public RoutingDateCalculationInputSap ( SAPbobsCOM.RoutingDateCalculationInput __routingdatecalculationinput ) {
            routingdatecalculationinput=__routingdatecalculationinput;
        }
        /// <summary>
        /// Kept only in this wrapper and never written to the COM object, so it is not part of the
        /// XML output.
        /// </summary>
        private string token;

        public string Token {
            get {
                return token;
            }
            set {
                token=value;
            }
        }
        public string ResourceCode {
            get {
                return routingdatecalculationinput.ResourceCode;
            }
            set {
                routingdatecalculationinput.ResourceCode=value;
            }
        }
        public string WarehouseCode {
            get {
                return routingdatecalculationinput.WarehouseCode;
            }
            set {
                routingdatecalculationinput.WarehouseCode=value;
            }
        }
        public System.DateTime CalculateFromDate {
            get {
                return routingdatecalculationinput.CalculateFromDate;
            }
            set {
                routingdatecalculationinput.CalculateFromDate=value;
            }
        }
        public System.DateTime CalculateUntilDate {
            get {
                return routingdatecalculationinput.CalculateUntilDate;
            }
            set {
                routingdatecalculationinput.CalculateUntilDate=value;
            }
        }
        public double CapacitySum {
            get {
                return routingdatecalculationinput.CapacitySum;
            }
            set {
                routingdatecalculationinput.CapacitySum=value;
            }
        }
        public double FirstDateProportion {
            get {
                return routingdatecalculationinput.FirstDateProportion;
            }
            set {
                routingdatecalculationinput.FirstDateProportion=value;
            }
        }
        /// <summary>
        /// The getter converts the SAPbobsCOM value to the BaseLayer enum, and the setter converts
        /// back, so both enum types must stay convertible into each other through ConvertEnum.
        /// </summary>
        public CylaLia.BaseLayer.DI.ResourceAllocationEnum ResourceAlloc {
            get {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ResourceAllocationEnum>( routingdatecalculationinput.ResourceAlloc );
            }
            set {
                routingdatecalculationinput.ResourceAlloc=Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceAllocationEnum>( value );
            }
        }
        public int WORObjAbs {
            get {
                return routingdatecalculationinput.WORObjAbs;
            }
            set {
                routingdatecalculationinput.WORObjAbs=value;
            }
        }
        public int WORLine {
            get {
                return routingdatecalculationinput.WORLine;
            }
            set {
                routingdatecalculationinput.WORLine=value;
            }
        }
        public void ToXMLFile ( string bstrFileName ) {
            routingdatecalculationinput.ToXMLFile( bstrFileName );
            // Runs after the COM call has returned, so Execute sees the object as it is after the
            // file is written.
            Execute( OriginalSapObject , "ToXMLFile" );
        }
        /// <summary>
        /// Unlike the methods around it, this and GetXMLSchema return the COM result directly
        /// without calling Execute.
        /// </summary>
        public string ToXMLString ( ) {
            return routingdatecalculationinput.ToXMLString( );
        }
        public string GetXMLSchema ( ) {
            return routingdatecalculationinput.GetXMLSchema( );
        }
        public void FromXMLFile ( string bstrFileName ) {
            routingdatecalculationinput.FromXMLFile( bstrFileName );
            // The COM object's fields are loaded from the file first, and Execute is called only
            // after that load.
            Execute( OriginalSapObject ,"FromXMLFile");
        }
        public void FromXMLString ( string bstrXML ) {
            routingdatecalculationinput.FromXMLString( bstrXML );
            Execute( OriginalSapObject , "FromXMLString" );
        }
        public override void DisposeImp ( ) {
            // The COM object is released first and the field is then set to null, so
            // GetOriginalSapObject returns null afterwards.
            Memory.ReleaseCOMObject( OriginalSapObject );
            OriginalSapObject=null;
        }
        public override object GetOriginalSapObject ( ) {
            return routingdatecalculationinput;
        }
        public override void SetOriginalSapObject(object newObject){ 
            // The dynamic cast defers the type check to run time, so an object that is not a
            // RoutingDateCalculationInput fails here at run time and not at compile time.
            routingdatecalculationinput=(dynamic)newObject;
		}
    }
}
