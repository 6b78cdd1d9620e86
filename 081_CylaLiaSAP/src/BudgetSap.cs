/*
 * Wraps an SAP Business One DI API Budget COM object behind the CylaLia Budget interface,
 * forwarding each scalar property straight to the wrapped object. The child collections are
 * wrapped lazily on first read, cached, and registered in the inherited disposables list with a
 * delegate that re-reads the live SAP value. Add, Remove, GetByKey and Update first check whether
 * Token is in a transaction, and otherwise run through
 * TransactionManager.SingleExecutionWithoutTransaction. Each then calls Execute with the method
 * name after the SAP call. DisposeImp releases the COM object, after which the forwarding members
 * can no longer reach it.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP {
  using CylaLia.BaseLayer;
  using CylaLia.BaseLayer.Connection.Transactions;
  using SAPbobsCOM;
  using WrapperAttributes = CylaLia.SAP.Wrapper.WrapsAttribute;
  using WrapperObjects = BaseLayer.DI;

  [WrapperAttributes(WrapperType = typeof(Budget))]
  internal class BudgetSap : SAP.BaseCom.BaseCOMBridge, WrapperObjects.Budget {
    /// <summary>
    /// Backing field that every forwarding member reads at call time. SetOriginalSapObject and
    /// DisposeImp replace it, so those members follow the replacement.
    /// </summary>
    private Budget budget;
    public Budget OriginalSapObject {
      get => budget;
      private set => budget = value;
    }
    /// <summary>
    /// Stores the given object without a null check, so a null argument only surfaces later as a
    /// NullReferenceException on first member access.
    /// </summary>
    public BudgetSap(Budget __budget) => budget = __budget;

    /// <summary>
    /// Key handed to TransactionManager by the four persistence methods. It stays null until set,
    /// and whatever it holds decides which branch those methods take.
    /// </summary>
    private string token;

    public string Token {
      get => token;
      
      set => token = value;
      
    }

    public double FutureAnnualExpensesCreditSys => budget.FutureAnnualExpensesCreditSys;

    public double FutureAnnualExpensesCreditLoc => budget.FutureAnnualExpensesCreditLoc;

    public double FutureAnnualExpensesDebitSys => budget.FutureAnnualExpensesDebitSys;

    public double FutureAnnualExpensesDebitLoc => budget.FutureAnnualExpensesDebitLoc;

    public double FutureAnnualRevenuesCredit => budget.FutureAnnualRevenuesCredit;

    public double FutureAnnualRevenuesDebit => budget.FutureAnnualRevenuesDebit;

    public double FutureRevenuesDebitSys => budget.FutureRevenuesDebitSys;

    public double FutureRevenuesDebitLoc => budget.FutureRevenuesDebitLoc;

    public double ParentAccPercent {
      get => budget.ParentAccPercent;
      
      set => budget.ParentAccPercent = value;
      
    }

    public System.DateTime StartofFiscalYear => budget.StartofFiscalYear;

    public string ParentAccountKey {
      get => budget.ParentAccountKey;
      
      set => budget.ParentAccountKey = value;
      
    }

    public double TotalAnnualBudgetDebitSys {
      get => budget.TotalAnnualBudgetDebitSys;
      
      set => budget.TotalAnnualBudgetDebitSys = value;
      
    }

    public double BudgetBalanceDebitSys => budget.BudgetBalanceDebitSys;

    public double BudgetBalanceDebitLoc => budget.BudgetBalanceDebitLoc;

    public double TotalAnnualBudgetDebitLoc {
      get => budget.TotalAnnualBudgetDebitLoc;
      
      set => budget.TotalAnnualBudgetDebitLoc = value;
      
    }

    public double TotalAnnualBudgetCreditSys {
      get => budget.TotalAnnualBudgetCreditSys;
      
      set => budget.TotalAnnualBudgetCreditSys = value;
      
    }

    public double TotalAnnualBudgetCreditLoc {
      get => budget.TotalAnnualBudgetCreditLoc;
      
      set => budget.TotalAnnualBudgetCreditLoc = value;
      
    }

    public double BudgetBalanceCreditSys => budget.BudgetBalanceCreditSys;

    public double BudgetBalanceCreditLoc => budget.BudgetBalanceCreditLoc;

    public int DivisionCode {
      get => budget.DivisionCode;
      
      set => budget.DivisionCode = value;
      
    }

    public string AccountCode {
      get => budget.AccountCode;
      
      set => budget.AccountCode = value;
      
    }

    public int Numerator => budget.Numerator;

    private CylaLia.BaseLayer.DI.Budget_Lines lines;
    public CylaLia.BaseLayer.DI.Budget_Lines Lines {
      get {
        if (lines == null) {
          // Created only on first read and cached in the field, so later reads return the same
          // wrapper instance instead of wrapping budget.Lines again.
          lines = Wrapper.Wrapper.GetWrapper<Budget_Lines>(budget.Lines, this);
          // The descriptor's delegate reads the budget field when it is invoked, not when it is
          // registered, so it returns the child of whichever object the field holds at that
          // moment.
          disposables.Add(new BaseCom.DisposeDecriptor {
            BaseObject = lines,
            GetOriginSAPValueMethod = () => budget.Lines,
            NameProperty = "Lines"
          });
        }

        return lines;
      }
    }

    private CylaLia.BaseLayer.DI.UserFields userfields;

    public CylaLia.BaseLayer.DI.UserFields UserFields {
      get {
        if (userfields == null) {
          // Same lazy, cached and registered pattern as Lines, keyed by the property name
          // UserFields.
          userfields = Wrapper.Wrapper.GetWrapper<UserFields>(budget.UserFields, this);
          disposables.Add(new BaseCom.DisposeDecriptor {
            BaseObject = userfields,
            GetOriginSAPValueMethod = () => budget.UserFields,
            NameProperty = "UserFields"
          });
        }

        return userfields;
      }
    }

    private CylaLia.BaseLayer.DI.DataBrowser browser;

    public CylaLia.BaseLayer.DI.DataBrowser Browser {
      get {
        if (browser == null) {
          // Same lazy pattern; the wrapper is built once per instance, even if the underlying
          // object is later swapped.
          browser = Wrapper.Wrapper.GetWrapper<DataBrowser>(budget.Browser, this);
          disposables.Add(new BaseCom.DisposeDecriptor {
            BaseObject = browser,
            GetOriginSAPValueMethod = () => budget.Browser,
            NameProperty = "Browser"
          });
        }

        return browser;
      }
    }

    public int BudgetScenario {
      get => budget.BudgetScenario;
      
      set => budget.BudgetScenario = value;
      
    }

    private CylaLia.BaseLayer.DI.BudgetCostAccounting_Lines costaccountinglines;

    public CylaLia.BaseLayer.DI.BudgetCostAccounting_Lines CostAccountingLines {
      get {
        if (costaccountinglines == null) {
          // Same lazy pattern as Lines for the cost accounting collection.
          costaccountinglines = Wrapper.Wrapper.GetWrapper<BudgetCostAccounting_Lines>(budget.CostAccountingLines, this);
          disposables.Add(new BaseCom.DisposeDecriptor {
            BaseObject = costaccountinglines,
            GetOriginSAPValueMethod = () => budget.CostAccountingLines,
            NameProperty = "CostAccountingLines"
          });
        }

        return costaccountinglines;
      }
    }

    public int Add() {
      int response = 0;
      // Inside a transaction the SAP call runs directly. Otherwise the call and Execute are
      // bundled into one delegate, so both run within a single TransactionManager execution for
      // this token. Execute follows the SAP call in both branches, so it sees the object after Add
      // has run. The int result is passed back unchanged.
      if (TransactionManager.InTransaction(Token)) {
        response = budget.Add();
        Execute(this.OriginalSapObject, "Add");
      } else {
        response = TransactionManager.SingleExecutionWithoutTransaction(() => {
          int result = budget.Add();
          Execute(this.OriginalSapObject, "Add");
          return result;
        }, Token);
      }

      return response;
    }

    public int Remove() {
      int response = 0;
      // Same two-branch pattern as Add, with Execute receiving "Remove".
      if (TransactionManager.InTransaction(Token)) {
        response = budget.Remove();
        Execute(this.OriginalSapObject, "Remove");
      } else {
        response = TransactionManager.SingleExecutionWithoutTransaction(() => {
          int result = budget.Remove();
          Execute(this.OriginalSapObject, "Remove");
          return result;
        }, Token);
      }

      return response;
    }

    public bool GetByKey(int Key) {
      bool response = false;
      // Same two-branch pattern. Execute runs whether the lookup returned true or false, and the
      // bool is returned unchanged.
      if (TransactionManager.InTransaction(Token)) {
        response = budget.GetByKey(Key);
        Execute(this.OriginalSapObject, "GetByKey");
      } else {
        response = TransactionManager.SingleExecutionWithoutTransaction(() => {
          bool result = budget.GetByKey(Key);
          Execute(this.OriginalSapObject, "GetByKey");
          return result;
        }, Token);
      }

      return response;
    }

    /// <summary>
    /// Bypasses TransactionManager entirely. FileName is passed by reference, so any value SAP
    /// assigns to it reaches the caller.
    /// </summary>
    public void SaveXML(ref string FileName) {
      budget.SaveXML(ref FileName);
      Execute(this.OriginalSapObject, "SaveXML");
    }

    public int Update() {
      int response = 0;
      // Same two-branch pattern as Add, with Execute receiving "Update".
      if (TransactionManager.InTransaction(Token)) {
        response = budget.Update();
        Execute(this.OriginalSapObject, "Update");
      } else {
        response = TransactionManager.SingleExecutionWithoutTransaction(() => {
          int result = budget.Update();
          Execute(this.OriginalSapObject, "Update");
          return result;
        }, Token);
      }

      return response;
    }

    public string GetAsXML() {
      // Returns the XML straight from SAP without calling Execute, unlike the two file-saving
      // methods.
      return budget.GetAsXML();
    }

    public void SaveToFile(string FileName) {
      // Runs outside any transaction check, then calls Execute with "SaveToFile".
      budget.SaveToFile(FileName);
      Execute(this.OriginalSapObject, "SaveToFile");
    }

    public override void DisposeImp() {
      // Releases the COM object and then clears the field. The cached child wrappers are left as
      // they are by this method.
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
      this.OriginalSapObject = null;
    }

    public override object GetOriginalSapObject() {
      return this.budget;
    }

    public override void SetOriginalSapObject(object newObject) {
      // Assigning from dynamic converts at runtime, so a newObject that is not a Budget throws a
      // RuntimeBinderException here instead of failing at compile time. A null is accepted.
      this.budget = (dynamic) newObject;
    }
  }
}
