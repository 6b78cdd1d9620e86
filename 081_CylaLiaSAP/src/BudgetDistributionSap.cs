/*
 * Wraps a SAPbobsCOM BudgetDistribution COM object behind the BaseLayer.DI.BudgetDistribution
 * interface. Scalar properties read and write straight through to the held COM object, while
 * UserFields and Browser are wrapped lazily and registered in the inherited disposables list. Add,
 * Update, Remove and GetByKey check TransactionManager with Token: inside a transaction they call
 * the COM object directly, and otherwise they run the same work through
 * SingleExecutionWithoutTransaction. In both paths the COM call runs first, and then Execute gets
 * the object and the operation name. DisposeImp releases the COM object, so it must be the last
 * call.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BudgetDistribution))]
	class BudgetDistributionSap : BaseCOMBridge, BaseLayer.DI.BudgetDistribution
	{
		/// <summary>
		/// Shares its storage with the budgetdistribution field. The private setter is what lets
		/// DisposeImp clear the reference.
		/// </summary>
		public SAPbobsCOM.BudgetDistribution OriginalSapObject
		{
			get
			{
				return budgetdistribution;
			}
			private set
			{
				budgetdistribution = value;
			}
		}
/// <summary>
/// The argument is stored without a null check, so a null object only fails later, on the first
/// wrapped member that uses it.
/// </summary>
public BudgetDistributionSap(SAPbobsCOM.BudgetDistribution __budgetdistribution) : base () 
		{
			OriginalSapObject=__budgetdistribution;
		}
                #region [Private Variables]
				private SAPbobsCOM.BudgetDistribution budgetdistribution;
/// <summary>
/// Key passed to TransactionManager. Set it before Add, Update, Remove or GetByKey so the call
/// joins the intended transaction or runs as a single execution under that token.
/// </summary>
private string token;
private BaseLayer.DI.UserFields userfields;
private BaseLayer.DI.DataBrowser browser;
        #endregion 
        #region [Getters and Setters Wraps]

        public string Token
		
		{ 
			get 
			{ 
				return token;
			}
			set 
			{ 
				token=value;
			}
		}
/// <summary>
/// Every month property, like BudgetAmount and Description, is a plain pass-through to the COM
/// field. No range or sign check is made here.
/// </summary>
public double September
		
		{ 
			get 
			{ 
				return budgetdistribution.September;
			}
			set 
			{ 
				budgetdistribution.September=value;
			}
		}
public double August
		
		{ 
			get 
			{ 
				return budgetdistribution.August;
			}
			set 
			{ 
				budgetdistribution.August=value;
			}
		}
public double July
		
		{ 
			get 
			{ 
				return budgetdistribution.July;
			}
			set 
			{ 
				budgetdistribution.July=value;
			}
		}
public double June
		
		{ 
			get 
			{ 
				return budgetdistribution.June;
			}
			set 
			{ 
				budgetdistribution.June=value;
			}
		}
public double May
		
		{ 
			get 
			{ 
				return budgetdistribution.May;
			}
			set 
			{ 
				budgetdistribution.May=value;
			}
		}
public double April
		
		{ 
			get 
			{ 
				return budgetdistribution.April;
			}
			set 
			{ 
				budgetdistribution.April=value;
			}
		}
public double March
		
		{ 
			get 
			{ 
				return budgetdistribution.March;
			}
			set 
			{ 
				budgetdistribution.March=value;
			}
		}
public double February
		
		{ 
			get 
			{ 
				return budgetdistribution.February;
			}
			set 
			{ 
				budgetdistribution.February=value;
			}
		}
public double December
		
		{ 
			get 
			{ 
				return budgetdistribution.December;
			}
			set 
			{ 
				budgetdistribution.December=value;
			}
		}
public double November
		
		{ 
			get 
			{ 
				return budgetdistribution.November;
			}
			set 
			{ 
				budgetdistribution.November=value;
			}
		}
public double October
		
		{ 
			get 
			{ 
				return budgetdistribution.October;
			}
			set 
			{ 
				budgetdistribution.October=value;
			}
		}
public double January
		
		{ 
			get 
			{ 
				return budgetdistribution.January;
			}
			set 
			{ 
				budgetdistribution.January=value;
			}
		}
public double BudgetAmount
		
		{ 
			get 
			{ 
				return budgetdistribution.BudgetAmount;
			}
			set 
			{ 
				budgetdistribution.BudgetAmount = value;
			}
		}
public string Description
		
		{ 
			get 
			{ 
				return budgetdistribution.Description;
			}
			set 
			{ 
				budgetdistribution.Description=value;
			}
		}
		/// <summary>
		/// Read only: no setter exists, so the division can't be changed through this wrapper.
		/// </summary>
		public int DivisionCode{ get { return budgetdistribution.DivisionCode; } }
		public CylaLia.BaseLayer.DI.UserFields UserFields
		{
			get
			{
				// The wrapper is built once and cached. Later reads return the same instance
				// rather than wrapping a fresh COM UserFields object.
				if (userfields == null)
				{
					userfields = Wrapper.Wrapper.GetWrapper(budgetdistribution.UserFields, this);
					// The descriptor's lambda reads budgetdistribution when it is invoked. After
					// SetOriginalSapObject it therefore yields the new object's UserFields.
					disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return budgetdistribution.UserFields; }, NameProperty = "UserFields" });
				}
				return userfields;
			}
		}
		public CylaLia.BaseLayer.DI.DataBrowser Browser
		{
			get
			{
				if (browser == null)
				{
					browser = Wrapper.Wrapper.GetWrapper(budgetdistribution.Browser, this);
					disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => { return budgetdistribution.Browser; }, NameProperty = "Browser" });
				}
				return browser;
			}
		}
        #endregion //[Getters and Setters Wraps]
        #region ObjectFunctions
		
		public int Add()
		{
			// Both branches do the same work. The only difference is whether it is wrapped by
			// SingleExecutionWithoutTransaction under Token.
			if (TransactionManager.InTransaction(Token))
			{
				// The SAP return code is passed back unchanged after Execute runs. Execute runs
				// whatever the code is.
				var ret = budgetdistribution.Add();
				Execute(OriginalSapObject,"Add");
				return ret;
			}
			return TransactionManager.SingleExecutionWithoutTransaction(() =>
			{
			var ret = budgetdistribution.Add();
			Execute(OriginalSapObject,"Add");
			return ret;
			}, Token);
		}
		
		public int Update()
		{
			if (TransactionManager.InTransaction(Token))
			{
				var ret = budgetdistribution.Update();
				Execute(OriginalSapObject,"Update");
				return ret;
			}
			return TransactionManager.SingleExecutionWithoutTransaction(() =>
			{
			var ret = budgetdistribution.Update();
			Execute(OriginalSapObject,"Update");
			return ret;
			}, Token);
		}
		
		public int Remove()
		{
			if (TransactionManager.InTransaction(Token))
			{
				var ret = budgetdistribution.Remove();
				Execute(OriginalSapObject,"Remove");
				return ret;
			}
			return TransactionManager.SingleExecutionWithoutTransaction(() =>
			{
			var ret = budgetdistribution.Remove();
			Execute(OriginalSapObject,"Remove");
			return ret;
			}, Token);
		}
		
		public bool GetByKey(int lBgdCode)
		{
			if (TransactionManager.InTransaction(Token))
			{
				// Execute runs after the lookup whether it returned true or false.
				var ret = budgetdistribution.GetByKey(lBgdCode);
				Execute(OriginalSapObject,"GetByKey");
				return ret;
			}
			return TransactionManager.SingleExecutionWithoutTransaction(() =>
			{
			var ret = budgetdistribution.GetByKey(lBgdCode);
			Execute(OriginalSapObject,"GetByKey");
			return ret;
			}, Token);
		}
		
		/// <summary>
		/// FileName is passed by ref, so any value the COM call writes back reaches the caller.
		/// </summary>
		public void SaveXML(ref string FileName)
		{
			budgetdistribution.SaveXML(ref FileName);
			Execute(OriginalSapObject,"SaveXML");
		}
		
		/// <summary>
		/// Returns the COM result directly, with no transaction check and no Execute call.
		/// </summary>
		public int Cancel()
		{
			return budgetdistribution.Cancel();
		}
		
		public string GetAsXML()
		{
			return budgetdistribution.GetAsXML();
		}
		
		public void SaveToFile(string FileName)
		{
			budgetdistribution.SaveToFile(FileName);
			Execute(OriginalSapObject,"SaveToFile");
		}
        #endregion //ObjectFunctions
        #region [Method Wraps]
		
		/// <summary>
		/// After this the field is null, so any property or method that touches budgetdistribution
		/// throws a NullReferenceException.
		/// </summary>
		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		
		public override dynamic GetOriginalSapObject()
		{
			return budgetdistribution;
		}
		
		/// <summary>
		/// Swaps the wrapped COM object. The cached UserFields and Browser wrappers stay as they
		/// are.
		/// </summary>
		public override void SetOriginalSapObject(dynamic newObject)
		{
			budgetdistribution= newObject;
		}
        #endregion metod wraps
    }
}
