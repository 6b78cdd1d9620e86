/*
 * Forwards properties and the Add, Update and SaveXML calls of an additional-expenses wrapper to
 * the held SAPbobsCOM object in additionalexpenses. Add and Update return the COM call's integer
 * result and choose their path by Token: inside an open transaction they call the COM object
 * directly, otherwise they run inside TransactionManager.SingleExecutionWithoutTransaction. After
 * each COM call, Execute is called with OriginalSapObject and the method's name.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class AdditionalExpensesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdditionalExpenses
    {
        /// <summary>
        /// Converts between the CylaLia and SAPbobsCOM enum types through Wrapper.ConvertEnum, in
        /// each direction.
        /// </summary>
        public FreightTypeForBolloEnum FreightTypeForBollo
        {
            get
            {

                return Wrapper.Wrapper.ConvertEnum<FreightTypeForBolloEnum>(this.additionalexpenses.FreightTypeForBollo);
            }
            set
            {
                this.additionalexpenses.FreightTypeForBollo = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.FreightTypeForBolloEnum>(value);
            }
        }
        public string SACCode
        {
            get
            {

                return this.additionalexpenses.SACCode;
            }
            set
            {
                this.additionalexpenses.SACCode = value;
            }
        }

        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int val = additionalexpenses.Add();
                Execute(this.OriginalSapObject, "Add");
                return val;
            }
            else
            {
                int val = TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    // Execute runs after Add returns, inside the same delegate, so both happen
                    // within the single execution.
                    int value = this.additionalexpenses.Add(); Execute(this.OriginalSapObject, "Add"); return value;
                }, Token);

                return val;
            }
        }

        public void SaveXML(ref string FileName)
        {
            // FileName is passed by ref, so any value the COM call assigns reaches the caller.
            additionalexpenses.SaveXML(ref FileName);

            Execute(OriginalSapObject, "SaveXML");
        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int val = this.additionalexpenses.Update();
                Execute(this.OriginalSapObject, "Update");
                return val;
            }
            else
            {
                int val = TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int value = this.additionalexpenses.Update();
                    Execute(this.OriginalSapObject, "Update");
                    return value;
                }, Token);
                return val;
            }
        }
    }
}
