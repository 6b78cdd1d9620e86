/*
 * Passes requester, notification, attachment, request-type and cancel-status fields straight
 * through to the wrapped documents object, converting enums where the wrapper and SAPbobsCOM types
 * differ.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;

    partial class DocumentsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, Documents
    {
        public int RequesterBranch { get => documents.RequesterBranch; set => documents.RequesterBranch = value; }
        public int RequesterDepartment { get => documents.RequesterDepartment; set => documents.RequesterDepartment = value; }
        public string RequesterEmail { get => documents.RequesterEmail; set => documents.RequesterEmail = value; }
        /// <summary>
        /// Converts in both directions: the getter maps the COM value to the wrapper's BoYesNoEnum,
        /// and the setter maps it back before storing.
        /// </summary>
        public BoYesNoEnum SendNotification { get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.SendNotification); set => documents.SendNotification = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public int AttachmentEntry { get => documents.AttachmentEntry; set => documents.AttachmentEntry = value; }
        public int ReqType { get => documents.ReqType; set => documents.ReqType = value; }
        /// <summary>
        /// Read-only, with no setter, so the value can be read here but not assigned.
        /// </summary>
        public CancelStatusEnum CancelStatus { get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CancelStatusEnum>(documents.CancelStatus); }
    }
}
