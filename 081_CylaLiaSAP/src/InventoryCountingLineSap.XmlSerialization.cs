/*
 * Exposes an inventory counting line's multiple-counter role and XML serialization by delegating
 * to the wrapped inventorycountingline object. The file export and both imports call Execute with
 * OriginalSapObject and the operation name after the delegated call, so the wrapped call runs
 * first.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class InventoryCountingLineSap: BaseCOMBridge,CylaLia.BaseLayer.DI.InventoryCountingLine
    {
		public MultipleCounterRoleEnum MultipleCounterRole
		{
			// The getter converts the SAPbobsCOM value to the layer's enum; the setter converts
			// back before storing it on the wrapped line.
			get { return (Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.MultipleCounterRoleEnum>(inventorycountingline.MultipleCounterRole)); }
			set { inventorycountingline.MultipleCounterRole = (Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.MultipleCounterRoleEnum>(value));}
		}
		public void ToXMLFile(string bstrFileName)
		{
			inventorycountingline.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
        }
        
        /// <summary>
        /// Unlike the export and imports, this method and GetXMLSchema return the wrapped result
        /// without calling Execute.
        /// </summary>
        public string ToXMLString()
		{
			var result = inventorycountingline.ToXMLString();
            return result;
        }
        
        public string GetXMLSchema()
		{
			var result = inventorycountingline.GetXMLSchema();
            return result;
        }
        
        public void FromXMLFile(string bstrFileName)
		{
			inventorycountingline.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
        }
        
        public void FromXMLString(string bstrXML)
		{
			inventorycountingline.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
        }
    }
}
