/*
 * Carries out persistence calls for a customer equipment card by delegating to the wrapped
 * customerequipmentcards object. Update, Remove and GetByKey first check whether Token already has
 * an open transaction. If it does, they call the wrapped method and then Execute with the method's
 * name. If not, the same two steps run inside TransactionManager.SingleExecutionWithoutTransaction
 * for Token. Close, GetAsXML and SaveToFile skip that check, and of those only SaveToFile calls
 * Execute.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using System.Collections.Generic;
using CylaLia.BaseLayer.Connection.Transactions;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class CustomerEquipmentCardsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CustomerEquipmentCards
    {
        [Log]
        public int Update()
        {

            // Both branches do the same work; the second only wraps it in a single execution tied
            // to Token and returns the lambda's result.
            if (TransactionManager.InTransaction(Token))
            {
                var result = customerequipmentcards.Update();
                // Execute follows the wrapped call, and the wrapped call's result is returned
                // unchanged.
                Execute(OriginalSapObject, nameof(Update));
                return result;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = customerequipmentcards.Update();
                    Execute(OriginalSapObject, nameof(Update));
                    return result;
                }, Token);
        }

        [Log]
        public int Remove()
        {

            if (TransactionManager.InTransaction(Token))
            {
                var result = customerequipmentcards.Remove();
                Execute(OriginalSapObject, nameof(Remove));
                return result;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = customerequipmentcards.Remove();
                    Execute(OriginalSapObject, nameof(Remove));
                    return result;
                }, Token);
        }

        [Log]
        public bool GetByKey(int EquipmentCardNum)
        {
            // Both branches, including the lambda, read this local copy of the key.
            int parameterEquipmentCardNum = EquipmentCardNum;

            if (TransactionManager.InTransaction(Token))
            {
                var result = customerequipmentcards.GetByKey(parameterEquipmentCardNum);
                Execute(OriginalSapObject, nameof(GetByKey));
                

                return result;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = customerequipmentcards.GetByKey(parameterEquipmentCardNum);
                    Execute(OriginalSapObject, nameof(GetByKey));
                    return result;
                }, Token);

        }

        [Log]
        public int Close()
        {
            
            // Close and GetAsXML call neither TransactionManager nor Execute.
            var result = customerequipmentcards.Close();
            return result;
        }

        [Log]
        public string GetAsXML()
        {
            
            var result = customerequipmentcards.GetAsXML();
            return result;
        }

        [Log]
        public void SaveToFile(string FileName)
        {
            customerequipmentcards.SaveToFile(FileName);
            // Unlike Update, Remove and GetByKey, this call to Execute has no transaction check
            // around it.
            Execute(OriginalSapObject, nameof(SaveToFile));
        }


    }
}
