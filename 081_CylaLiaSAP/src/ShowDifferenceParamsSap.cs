/*
 * Wraps an SAPbobsCOM ShowDifferenceParams COM object so callers work through the CylaLia
 * ShowDifferenceParams interface. The properties read and write straight through to the wrapped
 * object. The Object property converts between the CylaLia and SAPbobsCOM BoChangeLogEnum types
 * with Wrapper.ConvertEnum. The XML file writer and the file and string loaders call the COM
 * method and then pass the wrapped object and method name to the inherited Execute. DisposeImp
 * releases the COM object and clears the field, so members that forward to it stop working after
 * disposal.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ShowDifferenceParams))]
    [Log(AttributeExclude = false)]

    internal class ShowDifferenceParamsSap : BaseCOMBridge, ShowDifferenceParams, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
    #region Private fields

        /// <summary>
        /// This is the single wrapped COM object, which every forwarding member reads directly;
        /// OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject all use this same
        /// field.
        /// </summary>
        private SAPbobsCOM.ShowDifferenceParams showdifferenceparams;

    #endregion
        public SAPbobsCOM.ShowDifferenceParams OriginalSapObject
        {
            get { return showdifferenceparams; }
            private set { showdifferenceparams = value; }
        }
        #region Constructor

        public ShowDifferenceParamsSap(SAPbobsCOM.ShowDifferenceParams __showdifferenceparams)
        {
            showdifferenceparams = __showdifferenceparams;
        }

        #endregion

        #region Properties

        private string token;
        /// <summary>
        /// Token lives only in this wrapper and is never passed to or read from the COM object.
        /// </summary>
        public string Token
        {
            get  {return token; }
            set { token = value; }
        }
                

        public string PrimaryKey {
            get { return showdifferenceparams.PrimaryKey; }
            set { showdifferenceparams.PrimaryKey = value; }
        }
                

        public BoChangeLogEnum Object {
            // The getter converts the SAPbobsCOM value into the CylaLia enum, and the setter
            // converts back the other way before storing it on the COM object.
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoChangeLogEnum>(showdifferenceparams.Object); }
            set { showdifferenceparams.Object = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoChangeLogEnum>(value); }
        }
                

        public int LogInstance2 {
            get { return showdifferenceparams.LogInstance2; }
            set { showdifferenceparams.LogInstance2 = value; }
        }
                

        public int LogInstance {
            get { return showdifferenceparams.LogInstance; }
            set { showdifferenceparams.LogInstance = value; }
        }
                

        public string UDOObjectCode {
            get { return showdifferenceparams.UDOObjectCode; }
            set { showdifferenceparams.UDOObjectCode = value; }
        }
                
        #endregion
        #region Methods
                
        /// <summary>
        /// <para>Writing difference table into XML file set by the <see cref="PrimaryKey">PrimaryKey</see>.</para>
        /// </summary>
        /// <param name="bstrFileName">file name to write XML data to</param>
        public void ToXMLFile( string bstrFileName )
        {
            showdifferenceparams.ToXMLFile(bstrFileName);
            // ToXMLString and GetXMLSchema only return the COM result, whereas this method and
            // both loaders follow the COM call with Execute, passing the wrapped object and the
            // method name.
            Execute(OriginalSapObject, "ToXMLFile");
        }
                

        public string ToXMLString()
        {
            return showdifferenceparams.ToXMLString();
        }
                

        public string GetXMLSchema()
        {
            return showdifferenceparams.GetXMLSchema();
        }
                

        /// <summary>
        /// <para>Retrieving difference table from XML file set by the <see cref="PrimaryKey">PrimaryKey</see>.</para>
        /// </summary>
        /// <param name="bstrFileName">file name to read XML data from</param>
        public void FromXMLFile( string bstrFileName )
        {
            showdifferenceparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
                

        /// <summary>
        /// <para>Retrieving difference table from XML string set by the <see cref="PrimaryKey">PrimaryKey</see>.</para>
        /// </summary>
        /// <param name="bstrXML">XML string to read data from</param>
        public void FromXMLString( string bstrXML )
        {
            showdifferenceparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
                
        #endregion

        #region Unmanaged members

        public override void DisposeImp()
        {
            // The object is released first and then set to null through the private setter, so the
            // field no longer refers to a released COM object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;    
        }
        #endregion

        #region Interface IBaseSap implementation

        
        public override object GetOriginalSapObject()
        {
            return showdifferenceparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Assigning from dynamic converts at run time, so an object that is not a SAPbobsCOM
            // ShowDifferenceParams fails here with a binder exception rather than at compile time.
            showdifferenceparams = (dynamic) newObject;
        }
        #endregion
    }
}
