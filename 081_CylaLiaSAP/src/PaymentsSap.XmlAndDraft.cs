/*
 * Passes three integer properties and the XML export, file save and draft-to-document calls
 * straight through to the wrapped payments object, returning its results unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class PaymentsSap : BaseCOMBridge, Payments
    {
        public int Cig { get => payments.Cig; set => payments.Cig = value; }

        public int Cup { get => payments.Cup; set => payments.Cup = value; }

        public int AttachmentEntry { get => payments.AttachmentEntry; set => payments.AttachmentEntry = value; }

        #region Methods

        public string GetAsXML()
        {
            return payments.GetAsXML();
        }

        public void SaveToFile(string FileName)
        {
            payments.SaveToFile(FileName);
            // This runs only after the wrapped object's own SaveToFile returns, and it hands
            // Execute the OriginalSapObject and the method name.
            Execute(OriginalSapObject, "SaveToFile");
        }

        public int SaveDraftToDocument()
        {
            return payments.SaveDraftToDocument();
        }
        #endregion
    }
}
