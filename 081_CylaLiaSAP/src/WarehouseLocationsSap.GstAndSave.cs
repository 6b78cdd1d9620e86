using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class WarehouseLocationsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WarehouseLocations
    {
        /// <summary>
        /// GSTIN No.
        /// </summary>
        public string GSTIN { get => warehouselocations.GSTIN; set => warehouselocations.GSTIN = value; }

        /// <summary>
        /// Tax payer type (ISD, Composition etc.).
        /// </summary>
        public CylaLia.BaseLayer.DI.BoGSTRegnTypeEnum GstType { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoGSTRegnTypeEnum>(warehouselocations.GstType); set => warehouselocations.GstType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoGSTRegnTypeEnum>(value); }

        /// <summary>
        /// GST TDS registration no.
        /// </summary>
        public string GSTTDS { get => warehouselocations.GSTTDS; set => warehouselocations.GSTTDS = value; }

        /// <summary>
        /// The field Distributor GSTIN No
        /// </summary>
        public string GSTISD { get => warehouselocations.GSTISD; set => warehouselocations.GSTISD = value; }

        /// <summary>
        /// Saves the object to the specified XML file
        /// </summary>
        /// <param name="bstrFileName">The file name to save the object into, may include the full path</param>
        public void SaveToFile(string bstrFileName)
        {
            // The DI object writes the file first; the follow-up step runs only after that call
            // returns, so a failed save skips it.
            warehouselocations.SaveToFile(bstrFileName);
            // Execute receives the wrapped DI object and the method name, so any shared post-save
            // handling can tell which save ran.
            Execute(OriginalSapObject, "SaveToFile");
        }

        /// <summary>
        /// Saves the object to the specified XML file
        /// </summary>
        /// <param name="pbstrFileName">The file name to save the object into, may include the full path</param>
        public void SaveXML(ref string pbstrFileName)
        {
            // The file name is passed by reference, so a value the DI call writes back reaches the
            // caller before the follow-up step.
            warehouselocations.SaveXML(ref pbstrFileName);
            // Same ordering as SaveToFile: the follow-up runs only after SaveXML completes without
            // throwing.
            Execute(OriginalSapObject, "SaveXML");
        }
    }
}
