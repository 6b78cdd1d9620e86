/*
 * Forwards business-partner operations to a SAPbobsCOM object and converts enum values between the
 * wrapper's types and SAPbobsCOM's. Remove checks whether a transaction is open for Token and
 * otherwise runs through the transaction manager's single-execution path. The other methods pass
 * straight through and return SAPbobsCOM's int result codes unchanged.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.Connection.Transactions;
using SAPbobsCOM;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
  partial class BusinessPartnersSap : BaseCOMBridge, BaseLayer.DI.BusinessPartners
  {

                /// <summary>
                /// Each direction converts through Wrapper.ConvertEnum between the two BoYesNoEnum
                /// types.
                /// </summary>
                public CylaLia.BaseLayer.DI.BoYesNoEnum FCERelevant { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(businesspartners.FCERelevant); set => businesspartners.FCERelevant = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
                public int UpdateFromXML(string FileName)
                {
                    return businesspartners.UpdateFromXML(FileName);
                }

                public int Remove()
                {
                    // Both branches call Remove and then Execute in that order. Only the second is
                    // wrapped by SingleExecutionWithoutTransaction.
                    if (TransactionManager.InTransaction(Token))
                    {
                        var result = businesspartners.Remove();
                        Execute(OriginalSapObject, "Remove");
                        return result;
                    }
                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        var result = businesspartners.Remove();
                        Execute(OriginalSapObject, "Remove");
                        return result;
                    },Token); 
                }

                public int Cancel()
                {
                    return businesspartners.Cancel();
                }

                public int Close()
                {
                    return businesspartners.Close();
                }

                public string GetAsXML()
                {
                    return businesspartners.GetAsXML();
                }
    }
}
