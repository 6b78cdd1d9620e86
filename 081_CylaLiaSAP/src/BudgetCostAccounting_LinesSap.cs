/*
 * Wraps an SAPbobsCOM BudgetCostAccounting_Lines COM object behind the BudgetCostAccounting_Lines
 * interface, and every property get and set goes straight to the held COM object. Each method
 * first calls the same COM method and then passes the raw COM object and the method's name to
 * Execute from the base bridge. The UserFields wrapper is built on first access and recorded in
 * the base class's disposables list. Once DisposeImp has run, the held reference is null, so no
 * member should be used afterwards.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BudgetCostAccounting_Lines))]
    internal class BudgetCostAccounting_LinesSap : BaseCom.BaseCOMBridge, BudgetCostAccounting_Lines
    {
        #region Fields 
        /// <summary>
        /// This property and the private field below share one storage; the private setter lets
        /// DisposeImp clear it.
        /// </summary>
        public SAPbobsCOM.BudgetCostAccounting_Lines OriginalSapObject { get { return this.budgetcostaccounting_lines; } private set { this.budgetcostaccounting_lines = value; } }
        private SAPbobsCOM.BudgetCostAccounting_Lines budgetcostaccounting_lines;
        #endregion
        public BudgetCostAccounting_LinesSap(SAPbobsCOM.BudgetCostAccounting_Lines __budgetcostaccounting_lines)
        {
            this.budgetcostaccounting_lines = __budgetcostaccounting_lines;
        }
        /// <summary>
        /// Token is only stored and returned; nothing in this class reads it.
        /// </summary>
        private string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                this.token = value;
            }

        }
        public int Count { get { return this.budgetcostaccounting_lines.Count; } }
        #region GetProperties
        private UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                // Built once, with this wrapper as parent, and then cached, so later reads return
                // the same instance.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.budgetcostaccounting_lines.UserFields, this);
                    // The descriptor keeps the wrapper, a delegate that re-reads the raw COM
                    // UserFields, and the property name "UserFields".
                    this.disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => this.budgetcostaccounting_lines.UserFields, NameProperty = nameof(this.UserFields) });
                }
                return this.userfields;
            }
        }
        public string DistrRuleCode { get { return this.budgetcostaccounting_lines.DistrRuleCode; } set { this.budgetcostaccounting_lines.DistrRuleCode = value; } }

        public int Dimension { get { return this.budgetcostaccounting_lines.Dimension; } set { this.budgetcostaccounting_lines.Dimension = value; } }

        public double DistrRuleDebitLC { get { return this.budgetcostaccounting_lines.DistrRuleDebitLC; } set { this.budgetcostaccounting_lines.DistrRuleDebitLC = value; } }

        public double DistrRuleDebitSC { get { return this.budgetcostaccounting_lines.DistrRuleDebitSC; } set { this.budgetcostaccounting_lines.DistrRuleDebitSC = value; } }

        public double DistrRuleCreditLC { get { return this.budgetcostaccounting_lines.DistrRuleCreditLC; } set { this.budgetcostaccounting_lines.DistrRuleCreditLC = value; } }

        public double DistrRuleCreditSC { get { return this.budgetcostaccounting_lines.DistrRuleCreditSC; } set { this.budgetcostaccounting_lines.DistrRuleCreditSC = value; } }

        #endregion

        #region Methods
        public void Add()
        {
            this.budgetcostaccounting_lines.Add();
            // Execute runs only after the COM call returns and receives the method name, here
            // "Add".
            Execute(OriginalSapObject, nameof(this.Add));
        }

        public void Delete()
        {
            this.budgetcostaccounting_lines.Delete();
            Execute(OriginalSapObject, nameof(this.Delete));
        }

        public void SetCurrentLine(int LineNum)
        {
            // LineNum goes to the COM object unchanged.
            this.budgetcostaccounting_lines.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, nameof(this.SetCurrentLine));
        }

        #endregion

        #region IDisposable
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        #endregion
        #region IWraper
        public override object GetOriginalSapObject()
        {
            return this.budgetcostaccounting_lines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A null is stored as is, while an object of another type makes the cast throw
            // InvalidCastException.
            this.budgetcostaccounting_lines = (SAPbobsCOM.BudgetCostAccounting_Lines)newObject;
        }
        #endregion
    }
}
