/*
 * Passes a customer equipment card's attachment entry, service business-partner type and street
 * number through to the wrapped SAP DI object, and adds or exports the card through it. After each
 * Add and SaveXML call, Execute is called on OriginalSapObject with the operation's name.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using CylaLia.BaseLayer.Connection.Transactions;

    internal partial class CustomerEquipmentCardsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CustomerEquipmentCards
    {
        #region properties
        public int AttachmentEntry
        {
            get
            {
                return customerequipmentcards.AttachmentEntry;
            }
            set
            {
                
                customerequipmentcards.AttachmentEntry = value;
                
            }
        }
        public ServiceTypeEnum ServiceBPType
        {
            get
            {
                var obj = customerequipmentcards.ServiceBPType;
                // SalesAndPurchasing is mapped to DATA_BOTH explicitly; every other value goes
                // through ConvertEnum.
                return obj == SAPbobsCOM.BoEquipmentBPType.et_SalesAndPurchasing ? ServiceTypeEnum.DATA_BOTH : Wrapper.Wrapper.ConvertEnum<ServiceTypeEnum>(obj);
            }
            set
            {
                
                customerequipmentcards.ServiceBPType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoEquipmentBPType>(value);
                
            }
        }
        public string StreetNo
        {
            get
            {
                return customerequipmentcards.StreetNo;
            }
            set
            {
                
                customerequipmentcards.StreetNo = value;
                
            }
        }
        #endregion 
        #region methods
        public int Add()
        {
            int res;
            // If Token already has an open transaction, the add runs directly inside it; otherwise
            // SingleExecutionWithoutTransaction runs the same steps for Token and hands back their
            // result.
            if (TransactionManager.InTransaction(Token))
            {
                // The DI return code (0 on success) is kept before Execute runs and is returned
                // unchanged.
                var tmp = customerequipmentcards.Add();
                Execute(OriginalSapObject, "Add");
                return tmp;
            }
            else
            {
                res = TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    var tmp = customerequipmentcards.Add();
                    Execute(OriginalSapObject, "Add");
                    return tmp;
                }, Token);
            }
            return res;
        }

        public void SaveXML(ref string FileName)
        {
            
            // FileName is passed by reference, so the DI call can change the caller's variable.
            customerequipmentcards.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }
        #endregion  
    }

}
