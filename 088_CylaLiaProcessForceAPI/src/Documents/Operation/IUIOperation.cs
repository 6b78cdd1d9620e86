/*
 * Internal UI contract for an operation, adding a form load that skips combo boxes.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    internal interface IUIOperation : UIUDOBean
    {
        void LoadToFormWithoutComboBoxes( SAPbouiCOM.Form frm );
    }
}
