/*
 * Declares internal calls that load bill-of-material data into an SAP Business One form, either
 * partly or with fewer UI steps.
 */
using CylaLia.ProcessForce.API.Core;

using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal interface IUIBillOfMaterial: UIUDOBean
    {
        void LoadToFormWithourRefreshingComboBoxes(Form form);
        void LoadInOutItems(SAPbouiCOM.Form frm, string rtgcode, int rtgOprCode);
        void LoadToFormWithoutUIOperations(Form frm, string[] itemstoload);
    }
}
