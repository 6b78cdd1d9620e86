/*
 * Wraps an SAPbobsCOM.BOEPortfolio COM object behind the BOEPortfolio interface, forwarding each
 * property and XML method straight to the one held object. After the COM call, ToXMLFile,
 * FromXMLFile and FromXMLString also pass that object and the method's name to the base class's
 * Execute; ToXMLString and GetXMLSchema return without it. Every member reads the same field,
 * which SetOriginalSapObject can replace and DisposeImp clears, so members must not be called
 * after disposal.
 */
using System;
using System.Runtime.CompilerServices;
using PS = global::PostSharp;  
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using SapHelper = global::CylaLia.SAP.Common;
namespace CylaLia.SAP
{
    [PS.Patterns.Diagnostics.Log("detailed")]
    [Wraps(WrapperType = typeof(SAPbobsCOM.BOEPortfolio))]
    internal class BOEPortfolioSap: BaseCOMBridge,BOEPortfolio
    {
        private SAPbobsCOM.BOEPortfolio _boeportfolio=null;
        
        public SAPbobsCOM.BOEPortfolio OriginalSapObject { get { return _boeportfolio; }
            private set{ _boeportfolio=value;}
            }
        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        private string _token = null;
        #region Constructos
        public BOEPortfolioSap(SAPbobsCOM.BOEPortfolio __boeportfolio)
        {
            _boeportfolio = __boeportfolio;
        }
        #endregion
        #region Token

        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Read-only: the wrapper exposes no setter for the entry number.
        /// </summary>
        public int PortfolioEntry   { get  { return _boeportfolio.PortfolioEntry;} }

        public string PortfolioID   { get  { return _boeportfolio.PortfolioID;} set {  _boeportfolio.PortfolioID= value;}}

        public string PortfolioCode   { get  { return _boeportfolio.PortfolioCode;} set {  _boeportfolio.PortfolioCode= value;}}

        public string PortfolioNum   { get  { return _boeportfolio.PortfolioNum;} set {  _boeportfolio.PortfolioNum= value;}}

        public string PortfolioDescription   { get  { return _boeportfolio.PortfolioDescription;} set {  _boeportfolio.PortfolioDescription= value;}}
        #endregion

        #region Methods

        public void ToXMLFile(string bstrFileName)
        {
            
            _boeportfolio.ToXMLFile(bstrFileName);
            // Reached only if the COM call above returned without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            
            return _boeportfolio.ToXMLString();
        }

        public string GetXMLSchema()
        {
            
            
            return _boeportfolio.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            
            _boeportfolio.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            
            _boeportfolio.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion


        #region Hidden
        
        public override void DisposeImp()
        {
            // The release helper gets the object before the field is nulled, since after the next
            // line the reference is gone and any property access would throw
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return _boeportfolio;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            
            // The dynamic cast converts at runtime, so an object that is not a BOEPortfolio fails
            // here rather than at compile time.
            _boeportfolio = (dynamic)newObject;
        }

        #endregion

     

    }
}
