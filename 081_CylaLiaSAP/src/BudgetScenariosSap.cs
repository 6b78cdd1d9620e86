/*
 * Wraps a SAPbobsCOM.BudgetScenarios COM object behind the CylaLia BudgetScenarios interface and
 * forwards each property read and write directly to it. Add, Update, Remove and GetByKey run the
 * COM call inline when TransactionManager reports a transaction for Token, and otherwise pass it
 * to SingleExecutionWithoutTransaction. After the COM call they invoke the inherited Execute with
 * the operation name. UserFields and Browser are wrapped on first access and registered in the
 * inherited disposables list. DisposeImp releases the COM object and nulls the reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    using BaseLayer.Connection.Transactions;
    [Wraps(WrapperType = typeof(SAPbobsCOM.BudgetScenarios))]
    class BudgetScenariosSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BudgetScenarios, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The single COM object that every member forwards to. SetOriginalSapObject replaces it
        /// and DisposeImp releases it and sets it to null, after which any member that dereferences
        /// it throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.BudgetScenarios budgetscenarios;
        /// <summary>
        /// Starts as null. Add, Update, Remove and GetByKey pass it to TransactionManager both to
        /// test for an open transaction and to run a call outside one.
        /// </summary>
        private string token = null;
        /// <summary>
        /// Stays null until the matching property is first read, then caches the wrapper so later
        /// reads return the same instance.
        /// </summary>
        private CylaLia.BaseLayer.DI.UserFields userfields = null;
        private CylaLia.BaseLayer.DI.DataBrowser browser = null;
        public SAPbobsCOM.BudgetScenarios OriginalSapObject { get { return budgetscenarios; } private set { budgetscenarios = value; } }

        public BudgetScenariosSap(SAPbobsCOM.BudgetScenarios __budgetscenarios)
        {
            budgetscenarios = __budgetscenarios;
        }

        public string Token { get { return token; } set { token = value; } }

        public string Name { get { return budgetscenarios.Name; } set { budgetscenarios.Name = value; } }
        public double InitialRatioPercentage { get { return budgetscenarios.InitialRatioPercentage; } set { budgetscenarios.InitialRatioPercentage = value; } }
        public DateTime StartofFiscalYear { get { return budgetscenarios.StartofFiscalYear; } set { budgetscenarios.StartofFiscalYear = value; } }
        public int BasicBudget { get { return budgetscenarios.BasicBudget; } set { budgetscenarios.BasicBudget = value; } }
        public int Numerator { get { return budgetscenarios.Numerator; } }
        public int Add()
        {
            int result;
            // The integer result is the COM return code, passed back unchanged whichever branch
            // runs.
            if (TransactionManager.InTransaction(Token))
                result = ExecuteAdd();
            else
                result = TransactionManager.SingleExecutionWithoutTransaction(ExecuteAdd, Token);
            return result;
        }
        public int Update()
        {
            int result;
            if (TransactionManager.InTransaction(Token))
                result = ExecuteUpdate();
            else
                result = TransactionManager.SingleExecutionWithoutTransaction(ExecuteUpdate, Token);
            return result;
        }
        private int ExecuteAdd()
        {
            // Execute runs after the COM call whatever code it returned, so it also sees failed
            // adds.
            int result = budgetscenarios.Add();
            Execute(OriginalSapObject, "Add");
            return result;
        }
        private int ExecuteUpdate()
        {
            int result = budgetscenarios.Update();
            Execute(OriginalSapObject, "Update");
            return result;
        }
        /// <summary>
        /// The descriptor holds a delegate rather than the current value, so the live
        /// budgetscenarios.UserFields is read whenever the delegate is invoked. It refers to the
        /// field, so the object it reaches can change once SetOriginalSapObject replaces
        /// budgetscenarios.
        /// </summary>
        public new CylaLia.BaseLayer.DI.UserFields UserFields { get { if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(budgetscenarios.UserFields, this); disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = (object)userfields, GetOriginSAPValueMethod = () => budgetscenarios.UserFields, NameProperty = "UserFields" }); } return userfields; } }
        /// <summary>
        /// Follows the same lazy pattern as UserFields, keyed by the name "Browser".
        /// </summary>
        public new CylaLia.BaseLayer.DI.DataBrowser Browser { get { if (browser == null) { browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(budgetscenarios.Browser, this); disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = (object)browser, GetOriginSAPValueMethod = () => budgetscenarios.Browser, NameProperty = "Browser" }); } return browser; } }
        /// <summary>
        /// Values are converted between the CylaLia and SAPbobsCOM BoRoundingMethod enums in both
        /// directions, so each value of one enum must have a counterpart in the other.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoRoundingMethod RoundingMethod { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoRoundingMethod>(budgetscenarios.RoundingMethod); } set { budgetscenarios.RoundingMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoRoundingMethod>(value); } }
        public string Project { get { return budgetscenarios.Project; } set { budgetscenarios.Project = value; } }
        public string DistributionRule { get { return budgetscenarios.DistributionRule; } set { budgetscenarios.DistributionRule = value; } }
        public string DistributionRule2 { get { return budgetscenarios.DistributionRule2; } set { budgetscenarios.DistributionRule2 = value; } }
        public string DistributionRule3 { get { return budgetscenarios.DistributionRule3; } set { budgetscenarios.DistributionRule3 = value; } }
        public string DistributionRule4 { get { return budgetscenarios.DistributionRule4; } set { budgetscenarios.DistributionRule4 = value; } }
        public string DistributionRule5 { get { return budgetscenarios.DistributionRule5; } set { budgetscenarios.DistributionRule5 = value; } }
        public int Remove()
        {
            int result;
            if (TransactionManager.InTransaction(Token))
                result = ExecuteRemove();
            else
                result = TransactionManager.SingleExecutionWithoutTransaction(ExecuteRemove, Token);
            return result;
        }
        private int ExecuteRemove()
        {
            // As in ExecuteAdd, Execute runs even when Remove returns a failure code.
            int result = budgetscenarios.Remove();
            Execute(OriginalSapObject, "Remove");
            return result;
        }
        /// <summary>
        /// The call and Execute are inlined instead of going through a helper method, and the
        /// lambda returns the found flag so the untransacted path yields the same result.
        /// </summary>
        public new bool GetByKey(int lAbsID)
        {
            bool result;
            if (TransactionManager.InTransaction(Token))
            {
                result = budgetscenarios.GetByKey(lAbsID);
                Execute(OriginalSapObject, "GetByKey");
            }
            else
                result = TransactionManager.SingleExecutionWithoutTransaction(() => { bool found = budgetscenarios.GetByKey(lAbsID); Execute(OriginalSapObject, "GetByKey"); return found; }, Token);
            return result;
        }
        /// <summary>
        /// FileName is passed by ref, so any value the COM call writes back reaches the caller's
        /// variable before Execute runs.
        /// </summary>
        public new void SaveXML(ref string FileName)
        {
            budgetscenarios.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }
        /// <summary>
        /// Unlike Add, Update and Remove, this calls the COM method directly with no transaction
        /// check and no Execute call.
        /// </summary>
        public new int Cancel()
        {
            int result = budgetscenarios.Cancel();
            return result;
        }
        public new string GetAsXML()
        {
            // Like Cancel, this skips both the transaction check and Execute.
            string result = budgetscenarios.GetAsXML();
            return result;
        }
        public new void SaveToFile(string FileName)
        {
            budgetscenarios.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }
        public override void DisposeImp()
        {
            // The object is released through OriginalSapObject before the property is cleared,
            // because the release needs the live reference.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override System.Object GetOriginalSapObject()
        {
            object result = budgetscenarios;
            return result;
        }
        /// <summary>
        /// The cast throws InvalidCastException when newObject is not a SAPbobsCOM.BudgetScenarios,
        /// and the field keeps its previous value.
        /// </summary>
        public override void SetOriginalSapObject(System.Object newObject) { budgetscenarios = (SAPbobsCOM.BudgetScenarios)newObject; }
    }
}
