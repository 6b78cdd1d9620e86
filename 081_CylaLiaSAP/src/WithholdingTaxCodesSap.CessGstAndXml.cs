/*
 * Passes three GST account properties and the file and XML export calls through to the wrapped
 * withholdingtaxcodes object. After delegating, each save method also calls Execute on
 * OriginalSapObject with its own method name, while GetAsXML only returns the wrapped object's
 * result.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class WithholdingTaxCodesSap : BaseCOMBridge, WithholdingTaxCodes, IBaseSap
    {
        /// <summary>
        /// The getter and setter read and write the wrapped object directly, with no check or
        /// conversion of the value.
        /// </summary>
        public string APCessGSTAccount 
        { 
            get
            {
                return withholdingtaxcodes.APCessGSTAccount;
            }
            set
            {
                withholdingtaxcodes.APCessGSTAccount = value;
            }
        
        }
        public string ARUTGSTAccount
        {
            get
            {
                return withholdingtaxcodes.ARUTGSTAccount;
            }
            set
            {
                withholdingtaxcodes.ARUTGSTAccount = value;
            }
        }
        public string ARCessGSTAccount
        {
            get
            {
                return withholdingtaxcodes.ARCessGSTAccount;
            }
            set
            {
                withholdingtaxcodes.ARCessGSTAccount = value;
            }
        }
        public void SaveToFile(string bstrFileName)
        {
            withholdingtaxcodes.SaveToFile(bstrFileName);
            // This runs only after the wrapped save returns, and it passes the method name as a
            // string.
            Execute(OriginalSapObject, "SaveToFile");

        }
        public void SaveXML(ref string pbstrFileName)
        {
            // Because pbstrFileName is passed by ref, any value the wrapped call leaves in it
            // reaches this method's caller.
            withholdingtaxcodes.SaveXML(ref pbstrFileName);
            Execute(OriginalSapObject, "SaveXML");
        }
        public string GetAsXML()
        {
            // Unlike the two save methods, no Execute call follows here.
            return withholdingtaxcodes.GetAsXML();
        }
        
    }
}
