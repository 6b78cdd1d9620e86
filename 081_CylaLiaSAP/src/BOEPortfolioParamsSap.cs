using BaseLayer = CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    using SAP = SAPbobsCOM;

    /// <summary>
    /// Interface that encapsulates the three variations (documents, pane level items, and headers) of a portfolio
    /// </summary>
    [Wraps(WrapperType = typeof(SAP.BOEPortfolioParams))]
    internal class BOEPortfolioParamsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.BOEPortfolioParams
    {
        private SAP.BOEPortfolioParams boeportfolioparams;
        public SAP.BOEPortfolioParams OriginalSapObject { get { return boeportfolioparams; } private set { boeportfolioparams = value; } }
        public BOEPortfolioParamsSap(SAP.BOEPortfolioParams __boeportfolioparams)
        {
            boeportfolioparams = __boeportfolioparams;
        }
        private string token;
        public string Token { get { return token; } set { token = value; } }
        public int PortfolioEntry { get { return boeportfolioparams.PortfolioEntry; } set { boeportfolioparams.PortfolioEntry = value; } }
        public string PortfolioID { get { return boeportfolioparams.PortfolioID; } }
        public string PortfolioCode { get { return boeportfolioparams.PortfolioCode; } }
        /// <summary>
        ///The method saves a portfolio underlying object or an entire portfolio to a XML file 
        /// </summary>
        /// <param name="bstrFileName">the path of the XML file to be saved - if the file already exist - it'll be overridden</param>
        public void ToXMLFile(string bstrFileName)
        {
            boeportfolioparams.ToXMLFile(bstrFileName);
            // Execute runs after the wrapped call, so the file has already been written by the
            // time any failure reported through it surfaces.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// The method saves a portfolio - as instance that can be recreated using the FromXMLString(BSTR bstrXML) method- to a XML string
        /// </summary>
        /// <returns>portfolio content as an XML string that follows the port.xsd- which is the schema definition for the "intermediate" B1 xml data</returns>
        public string ToXMLString()
        {
            // Unlike the load and save methods, this call and GetXMLSchema are not followed by an
            // Execute check.
            return boeportfolioparams.ToXMLString();
        }
        /// <summary>
        ///The method returns the XML schema corresponding for the B1 portfolios (related portable columns)
        /// </summary>
        /// <returns>returns the content of port.xsd</returns>
        public string GetXMLSchema()
        {
            return boeportfolioparams.GetXMLSchema();
        }
        /// <summary>
        /// The method is used to load a portfolio's underlying object or an entire portfolio from an XML file
        /// </summary>
        /// <param name="bstrFileName">the path of the XML file to load the data from</param>
        public void FromXMLFile(string bstrFileName)
        {
            boeportfolioparams.FromXMLFile(bstrFileName);
            // Execute runs after the load so the outcome of FromXMLFile is checked before the
            // caller continues with the changed object.
            Execute(OriginalSapObject, "FromXMLFile");
        }
        /// <summary>
        /// The method reads the portfolio from an XML string .
        /// Use it to restore a BOEPortfolio (portfolio level or underlying level)
        /// </summary>
        public void FromXMLString(string bstrXML)
        {
            boeportfolioparams.FromXMLString(bstrXML);
            // The check has to follow the load, because the wrapped object has already been
            // changed when Execute runs.
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// The COM object is released before the reference is cleared, so the wrapper can no longer
        /// reach the released object; later member calls on this wrapper will then fail.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return boeportfolioparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so an object that is not a BOEPortfolioParams is
            // rejected only at run time, not at compile time.
            boeportfolioparams = (dynamic)newObject;
        }

    }
}
