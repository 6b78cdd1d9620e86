/*
 * Wraps an SAP Business One DI API DefaultElectronicSeriesParams COM object behind the
 * BaseLayer.DI interface and forwards the series properties and XML methods to that held object.
 * ToXMLFile, FromXMLFile and FromXMLString each call the COM object first and then pass it, with
 * the method name, to the base class Execute. SetOriginalSapObject can swap the held object, and
 * DisposeImp hands it off and clears it, after which the forwarding members fail.
 */
namespace CylaLia.SAP
{
    using Common;
    using PostSharp.Patterns.Diagnostics;
    using Wrapper;
    using SAP.BaseCom;

    [Wraps(WrapperType = typeof(SAPbobsCOM.DefaultElectronicSeriesParams))]
    [Log]
    internal class DefaultElectronicSeriesParamsSap : BaseCOMBridge, BaseLayer.DI.DefaultElectronicSeriesParams
    {
        private SAPbobsCOM.DefaultElectronicSeriesParams defaultelectronicseriesparams;

        public SAPbobsCOM.DefaultElectronicSeriesParams OriginalSapObject
        {
            get { return defaultelectronicseriesparams; }
            private set { defaultelectronicseriesparams = value; }
        }

        public DefaultElectronicSeriesParamsSap(SAPbobsCOM.DefaultElectronicSeriesParams __defaultelectronicseriesparams)
        {
            defaultelectronicseriesparams = __defaultelectronicseriesparams;
        }

        /// <summary>
        /// Token is kept only on this wrapper and is never passed to the COM object.
        /// </summary>
        public string Token
        {
            get; set;
        }

        public int Series
        {
            get { return defaultelectronicseriesparams.Series; }
            set { defaultelectronicseriesparams.Series = value; }
        }

        public int ElectronicSeries
        {
            get { return defaultelectronicseriesparams.ElectronicSeries; }
            set { defaultelectronicseriesparams.ElectronicSeries = value; }
        }

        /// <summary>
        /// The export runs before Execute, so if the export throws, Execute is skipped.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            defaultelectronicseriesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return defaultelectronicseriesparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return defaultelectronicseriesparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            defaultelectronicseriesparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            defaultelectronicseriesparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Gives the object to Common.Memory.ReleaseCOMObject and then clears the field, so any
        /// later property or XML call throws NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return defaultelectronicseriesparams;
        }

        /// <summary>
        /// The dynamic assignment converts at run time, so an object of another type throws a
        /// binder exception here rather than being caught at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            defaultelectronicseriesparams = (dynamic)newObject;
        }
    }
}
