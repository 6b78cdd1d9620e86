/*
 * Holds a form's type, unique ID and mode as read once when built from a form, so later changes to
 * that form do not show here.
 */
namespace CylaLia.Core.UI.Events.FormStatus
{
    public class FormStatusRepresentation
    {
        public string FormTypeEx { get; set; }

        public string FormUID { get; set; }

        public SAPbouiCOM.BoFormMode FormMode { get; set; }

        public FormStatusRepresentation(SAPbouiCOM.Form frm)
        {
            this.FormTypeEx = frm.TypeEx;
            this.FormUID = frm.UniqueID;
            this.FormMode = frm.Mode;
        }

        public FormStatusRepresentation()
        {
        }
    }
}
