/*
 * Wraps an SAPbobsCOM ContractTemplates object behind the library's ContractTemplates interface.
 * The constructor stores the COM object, and the properties then read or write it: TemplateName
 * passes straight through, while TemplateIsDeleted converts between enum types both ways.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ContractTemplates))]
    internal partial class ContractTemplatesSap : BaseCOMBridge, ContractTemplates
    {

        #region Constructors and Destructors

        public ContractTemplatesSap(SAPbobsCOM.ContractTemplates __contracttemplates)
        {
            // Every forwarding property dereferences this field, so a null argument fails on first
            // property access, not here.
            OriginalSapObject = __contracttemplates;
        }
        #endregion

        #region Methods

        #endregion

        #region Properties

        private SAPbobsCOM.ContractTemplates contracttemplates;
        private string tokenValue;

        public SAPbobsCOM.ContractTemplates OriginalSapObject { get => contracttemplates; private set => contracttemplates = value; }
        #endregion

        #region SAP NOT SUPPORTED - SUBSTITUTES AVAILABLE

        private CylaLia.BaseLayer.DI.Attachments attachments;
        private CylaLia.BaseLayer.DI.UserFields userfields;
        private CylaLia.BaseLayer.DI.DataBrowser browser;



        /// <summary>
        /// Kept only in this wrapper; setting it never touches the wrapped SAP object.
        /// </summary>
        public string Token
        {
            get { return  tokenValue; }
            set {  tokenValue = value; }
        }
        #endregion 

        public string TemplateName
        {
            get { return contracttemplates.TemplateName; }
            set { contracttemplates.TemplateName = value; }
        }

        public BoYesNoEnum TemplateIsDeleted
        {
            // Converted on get and set, so callers see only the library's BoYesNoEnum.
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(contracttemplates.TemplateIsDeleted); }
            set { contracttemplates.TemplateIsDeleted = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
    }
}
