/*
 * Declares payment block operations: AddPaymentBlock returns a params object, which
 * GetPaymentBlock and DeletePaymentBlock accept, while UpdatePaymentBlock takes the full block and
 * GetPaymentBlockList returns a key list.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PaymentBlocksService : IDisposable, IBaseSap
    {
        object GetDataInterface(PaymentBlocksServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        PaymentBlockParams AddPaymentBlock(PaymentBlock pIPaymentBlock);
        void UpdatePaymentBlock(PaymentBlock pIPaymentBlock );
        void DeletePaymentBlock(PaymentBlockParams pIPaymentBlockParams);
        PaymentBlock GetPaymentBlock( PaymentBlockParams pIPaymentBlockParams);
        PaymentBlocksParams GetPaymentBlockList();
    }
}
