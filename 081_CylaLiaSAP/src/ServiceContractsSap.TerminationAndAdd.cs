/*
 * Exposes a service contract through the SAP Business One DI API object held in servicecontracts.
 * Properties read and write that object directly, converting the service type enum in both
 * directions. Add and SaveXML call the DI API method first, then pass the bridged object and the
 * operation name to Execute.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Connection.Transactions;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
        partial class ServiceContractsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceContracts
        {
            #region Properties

            public DateTime TerminationDate
            {
                get
                {
                        return servicecontracts.TerminationDate;
                }
                set
                {
                        servicecontracts.TerminationDate = value;
                }
            }

            public int AttachmentEntry
            {
                get
                {
                        return servicecontracts.AttachmentEntry;
                }
                set
                {
                        servicecontracts.AttachmentEntry = value;
                }
            }

            public CylaLia.BaseLayer.DI.ServiceTypeEnum ServiceBPType
            {
                get
                {
                        // The getter and setter use opposite type arguments to map between the
                        // layer's ServiceTypeEnum and SAPbobsCOM.ServiceTypeEnum.
                        return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ServiceTypeEnum>(servicecontracts.ServiceBPType);
                }
                set
                {
                        servicecontracts.ServiceBPType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ServiceTypeEnum>(value);
                }
            }
            #endregion


            #region Methods

            public int Add()
            {
                        // If a transaction is open for Token, Add runs inside it. Otherwise the
                        // same steps go through SingleExecutionWithoutTransaction with Token, and
                        // the lambda's result is returned.
                        if (TransactionManager.InTransaction(Token))
                        {
                           // Execute runs whatever code Add returns, and that code is returned
                           // unchanged.
                           var res = servicecontracts.Add();
                           Execute(this.OriginalSapObject, "Add");
                           return res;
                        }
                        else
                        {
                           return TransactionManager.SingleExecutionWithoutTransaction(() =>
                           {
                              var res = servicecontracts.Add();
                              Execute(this.OriginalSapObject, "Add");
                              return res;
                           }, Token);
                        }
            }

            public void SaveXML(ref string FileName)
            {
                        // FileName is passed by reference, so any value the DI API writes back
                        // reaches the caller.
                        servicecontracts.SaveXML(ref FileName);
                        Execute(this.OriginalSapObject, "SaveXML");
            }
            #endregion

        }
}
