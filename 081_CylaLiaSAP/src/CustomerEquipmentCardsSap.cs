/*
 * Wraps an SAP DI CustomerEquipmentCards COM object behind the BaseLayer CustomerEquipmentCards
 * interface. Scalar properties read and write straight through to the wrapped object. The
 * UserFields and Browser child objects are wrapped lazily on first read and then cached.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;

    [Wraps(WrapperType = typeof(SAPbobsCOM.CustomerEquipmentCards))]
    internal partial class CustomerEquipmentCardsSap : BaseCOMBridge, BaseLayer.DI.CustomerEquipmentCards, CylaLia.BaseLayer.IBaseSap
    {
        public SAPbobsCOM.CustomerEquipmentCards OriginalSapObject { get => this.customerequipmentcards; private set => this.customerequipmentcards = value; }

        /// <summary>
        /// Only stores the COM object. A null argument is not rejected here and fails only when a
        /// member reads it.
        /// </summary>
        public CustomerEquipmentCardsSap(SAPbobsCOM.CustomerEquipmentCards __customerequipmentcards)
        {
            this.customerequipmentcards = __customerequipmentcards;
        }

        private SAPbobsCOM.CustomerEquipmentCards customerequipmentcards;
        private string tokenValue;

        /// <summary>
        /// Token lives only on this wrapper and is never passed to the SAP object.
        /// </summary>
        public string Token { get => this.tokenValue; set => this.tokenValue = value; }
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The first read wraps the COM child and caches it. Later reads return that same
                // wrapper, so disposables gets only one entry for this property.
                if (this.userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper(this.customerequipmentcards.UserFields, this); ;
                    // Each entry holds the wrapper, a delegate that reads the COM child again, and
                    // the property name.
                    this.disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = this.userfields,
                        GetOriginSAPValueMethod = () => this.customerequipmentcards.UserFields,
                        NameProperty = nameof(this.UserFields)
                    });
                }
                return userfields;
            }
        }
        private CylaLia.BaseLayer.DI.UserFields userfields;

        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // Follows the same lazy wrap-and-register pattern as UserFields.
                if (this.browser == null)
                {
                    this.browser = Wrapper.Wrapper.GetWrapper(this.customerequipmentcards.Browser, this);
                    this.disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = this.browser,
                        GetOriginSAPValueMethod = () => this.customerequipmentcards.Browser,
                        NameProperty = nameof(this.Browser)
                    });
                }
                return this.browser;
            }
        }

        private CylaLia.BaseLayer.DI.DataBrowser browser;

        /// <summary>
        /// Read-only. The value comes from the SAP object on each read.
        /// </summary>
        public int EquipmentCardNum => this.customerequipmentcards.EquipmentCardNum;

        /// <summary>
        /// Assignments go to the COM object unchecked.
        /// </summary>
        public string CustomerCode { get => this.customerequipmentcards.CustomerCode; set => this.customerequipmentcards.CustomerCode = value; }

        public string CustomerName { get => this.customerequipmentcards.CustomerName; set => this.customerequipmentcards.CustomerName = value; }

        private CylaLia.BaseLayer.DI.Attachments attachments;
    }
}
