/*
 * Wraps an SAP Business One DI API DataBrowser COM object behind the DataBrowser interface. The
 * navigation, refresh and XML methods call the COM object and then pass it and the method name to
 * the inherited Execute. The Recordset setter unwraps a RecordsetSap to its COM object before
 * handing it over. DisposeImp releases the COM object and clears the field, so members that use it
 * fail afterwards.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using System;
    using System.Runtime.CompilerServices;

    [Wraps(WrapperType = typeof(SAPbobsCOM.DataBrowser))]
    internal class DataBrowserSap : BaseCOMBridge, DataBrowser
    {
        private SAPbobsCOM.DataBrowser  databrowser;
        /// <summary>
        /// Backs Token; it is kept here and never passed to the COM object.
        /// </summary>
        private string kys;

        public SAPbobsCOM.DataBrowser OriginalSapObject { get => databrowser; private set => databrowser = value; }
        
        public DataBrowserSap(SAPbobsCOM.DataBrowser __databrowser)
        {
            databrowser = __databrowser;
        }

        public string Token { get => kys; set => kys = value; }

        public Recordset Recordset { 
            set 
            {
             // Only a RecordsetSap works: any other Recordset makes the as-cast yield null, and
             // reading OriginalSapObject then throws NullReferenceException.
             databrowser.Recordset = (value as RecordsetSap).OriginalSapObject;
            } 
        }
        public int RecordCount { get => databrowser.RecordCount; }
        public bool BoF { get => databrowser.BoF; }
        public bool EoF { get => databrowser.EoF; }

        public void MoveFirst()
        {
            // Each move method calls the COM method first, then Execute with the same object and
            // method name.
            databrowser.MoveFirst(); Execute(OriginalSapObject, "MoveFirst");
        }

        public void MovePrevious()
        {
            databrowser.MovePrevious(); Execute(OriginalSapObject, "MovePrevious");
        }

        public void MoveNext()
        {
            databrowser.MoveNext(); Execute(OriginalSapObject, "MoveNext");
        }

        public void MoveLast()
        {
            databrowser.MoveLast(); Execute(OriginalSapObject, "MoveLast");
        }
         
        public void Refresh()
        {
            databrowser.Refresh(); Execute(OriginalSapObject, "Refresh");
        }

        public void ReadXml(string XmlFileStr, int Index)
        {
            databrowser.ReadXml(XmlFileStr, Index); Execute(OriginalSapObject, "ReadXml");
        }

        /// <summary>
        /// Unlike the move methods, this returns the COM result directly without calling Execute.
        /// </summary>
        public bool GetByKeys(string keysStr)
        {
            return databrowser.GetByKeys(keysStr);
        }

        public override void DisposeImp()
        {
            // Release comes before nulling because the release needs the live reference.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override Object GetOriginalSapObject()
        {
            return databrowser;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic cast is checked only at run time, so an object of the wrong type throws
            // here.
            databrowser = (dynamic)newObject; 
        }
    }
}
