/*
 * Wraps a SAPbobsCOM.ElectronicSeriesParams COM object behind the ElectronicSeriesParams
 * interface, forwarding the ElectronicSeries property and the XML import and export calls to it.
 * The constructor, the OriginalSapObject setter and SetOriginalSapObject all write the same field.
 * DisposeImp releases that object and clears the field. Calls that load or save XML then pass the
 * wrapped object and the method's name to the inherited Execute.
 */
namespace CylaLia.SAP
{
   using CylaLia.BaseLayer;
   using CylaLia.BaseLayer.DI;
   using CylaLia.SAP.BaseCom;
   using CylaLia.SAP.Common;
   using CylaLia.SAP.Wrapper;
    
    [Wraps(WrapperType = typeof(SAPbobsCOM.ElectronicSeriesParams))]
    internal class ElectronicSeriesParamsSap : BaseCOMBridge, ElectronicSeriesParams
    {
        private SAPbobsCOM.ElectronicSeriesParams electronicseriesparams;
        public SAPbobsCOM.ElectronicSeriesParams OriginalSapObject
        {
            get
            {
				return  electronicseriesparams;
            }
            private set
            {
				electronicseriesparams = value;
            }            
        }

        public ElectronicSeriesParamsSap (SAPbobsCOM.ElectronicSeriesParams __electronicseriesparams)
        {
            electronicseriesparams = __electronicseriesparams;
        }


        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private  string token ;
        public  string Token 
        { 
            get { return token;} 
            set {  token = value; } 
        }

        public int ElectronicSeries
        {
            get { return electronicseriesparams.ElectronicSeries; }
            set { electronicseriesparams.ElectronicSeries = value; }
        }

        public void ToXMLFile( string bstrFileName)
        {
            electronicseriesparams.ToXMLFile( bstrFileName);
            // Execute runs only after the COM call returns. ToXMLString and GetXMLSchema return
            // without calling it.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public  string ToXMLString()
        {
            return electronicseriesparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return electronicseriesparams.GetXMLSchema();
        }

        public void FromXMLFile( string bstrFileName)
        {
            electronicseriesparams.FromXMLFile( bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString( string bstrXML)
        {
            electronicseriesparams.FromXMLString( bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // The COM object is released before the field is nulled, so any later member access on
            // this wrapper throws a NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(electronicseriesparams);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of another type
            // fails here with an exception.
            electronicseriesparams = (dynamic)newObject;
        }
    }
}
