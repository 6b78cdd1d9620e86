/*
 * Wraps an SAPbobsCOM TaxReportGroup COM object behind the TaxReportGroup interface. Code is
 * forwarded directly, and Sum is converted between the two BoYesNoEnum types in both directions.
 * Token is held only in the wrapper. XML calls go straight to the COM object, and file export and
 * both imports then pass the wrapped object and the method name to the inherited Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Linq;

namespace CylaLia.SAP
{     [Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.TaxReportGroup))]
    class TaxReportGroupSap : BaseCOMBridge, TaxReportGroup{

        private SAPbobsCOM.TaxReportGroup taxreportgroup;
		private string rsp;
        /// <summary>
        /// Shares the taxreportgroup field, so replacing the object here or through
        /// SetOriginalSapObject changes what every member forwards to.
        /// </summary>
        public SAPbobsCOM.TaxReportGroup OriginalSapObject {
			get {
				return taxreportgroup;
			}
			private set {
				taxreportgroup = value;
			}
		}
		
	public  TaxReportGroupSap(SAPbobsCOM.TaxReportGroup __taxreportgroup) : base() {
			OriginalSapObject = __taxreportgroup;
		}

		public string Token 
		{
			get => rsp;
			set => rsp = value;
		}


		public string Code 
		{
			get => taxreportgroup.Code;
			set => taxreportgroup.Code = value;
		}


		public CylaLia.BaseLayer.DI.BoYesNoEnum Sum 
		{
			get => (Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(taxreportgroup.Sum));
			set => taxreportgroup.Sum = (Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value));
		}


	public  void ToXMLFile(string bstrFileName){ 
		taxreportgroup.ToXMLFile(bstrFileName ); Execute(OriginalSapObject, "ToXMLFile"); return ; }
	/// <summary>
	/// Unlike the file export and the imports, these two calls are not followed by Execute.
	/// </summary>
	public  string ToXMLString(){ return taxreportgroup.ToXMLString( ); }
	public  string GetXMLSchema(){ return taxreportgroup.GetXMLSchema( ); }
	public  void FromXMLFile(string bstrFileName){ 
		taxreportgroup.FromXMLFile(bstrFileName ); Execute(OriginalSapObject, "FromXMLFile"); return ; }
	public  void FromXMLString(string bstrXML){ 
		taxreportgroup.FromXMLString(bstrXML ); Execute(OriginalSapObject, "FromXMLString"); return ; }
         /// <summary>
        /// Dispose object and set SapObject = null 
        /// </summary>
        public override void DisposeImp()
        {

            // Released before nulling, since the release needs the reference; afterwards members
            // must not be used.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxreportgroup;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check, so a non-matching object fails at run time.
            taxreportgroup = (dynamic)newObject;
        }

    }
}
