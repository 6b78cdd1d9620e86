/*
 * Wraps a SAPbobsCOM CommissionGroups COM object behind the CylaLia DI CommissionGroups interface,
 * passing each property straight through to the held object. Browser and UserFields are wrapped on
 * first read and registered in the inherited disposables list. GetByKey, Add, Update and Remove
 * first ask the transaction manager whether Token is in a transaction, then either run at once or
 * hand a closure to SingleExecutionWithoutTransaction. After each COM call except GetAsXML,
 * Execute is called with the wrapped object and the method name.
 */
using System;
using System.Collections.Generic;


namespace CylaLia.SAP
{
	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CommissionGroups))]	
	internal class CommissionGroupsSap : CylaLia.SAP.BaseCom.BaseCOMBridge , CylaLia.BaseLayer.DI.CommissionGroups , IDisposable, CylaLia.BaseLayer.IBaseSap
	{
		
		/// <summary>
		/// The one COM object every member forwards to. SetOriginalSapObject replaces it and
		/// DisposeImp sets it to null.
		/// </summary>
		private SAPbobsCOM.CommissionGroups commissiongroups;
		
		public SAPbobsCOM.CommissionGroups OriginalSapObject 
		{ 
			get
			{
				return commissiongroups;
			} 
			private set
			{
				commissiongroups = value;				
			}
		}
		
	  public CommissionGroupsSap(SAPbobsCOM.CommissionGroups __commissiongroups)
		{
			commissiongroups = __commissiongroups;
		}		
		
		private string token;
		/// <summary>
		/// Passed to TransactionManager by GetByKey, Add, Update and Remove. No code in this class
		/// assigns it, so it stays null until a caller sets it.
		/// </summary>
		public string Token
		{
			get
			{
				return token;
			}
			set
			{
				token = value;
			}
		}

		
		
 
		private CylaLia.BaseLayer.DI.DataBrowser browser;
		public CylaLia.BaseLayer.DI.DataBrowser Browser
		{
			get
			{
				if (browser == null)
				{
					// This wrapper is built once and cached. Later reads return the same wrapper
					// even if the COM property would now give a different object.
					browser = (CylaLia.BaseLayer.DI.DataBrowser)CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(commissiongroups.Browser, this);
					// The delegate reads commissiongroups when it is invoked, not now. After
					// SetOriginalSapObject swaps the object, it returns the new object's Browser.
					disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
					{
						BaseObject = browser,
						GetOriginSAPValueMethod = delegate { return commissiongroups.Browser; },
						NameProperty = "Browser"
					});
				}				
				return browser;
			}
		}

		private CylaLia.BaseLayer.DI.UserFields userfields;
		public CylaLia.BaseLayer.DI.UserFields UserFields
		{
			get
			{
				if (userfields == null)
				{
					// Uses the same build-once, cached pattern as Browser, with its own descriptor
					// named UserFields.
					userfields = (CylaLia.BaseLayer.DI.UserFields)CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(commissiongroups.UserFields, this);
					disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
					{
						BaseObject = userfields,
						GetOriginSAPValueMethod = delegate { return commissiongroups.UserFields; },
						NameProperty = "UserFields"
					});
				}				
				return userfields;
			}
		}


		public int CommissionGroupCode
		{
			get
			{
				return commissiongroups.CommissionGroupCode;
			} 
		}
		public string CommissionGroupName
		{
			get
			{
				return commissiongroups.CommissionGroupName;
			} 
			set
			{
				commissiongroups.CommissionGroupName = value;
			} 
		}
		public double CommissionPercentage
		{
			get
			{
				return commissiongroups.CommissionPercentage;
			} 
			set
			{
				commissiongroups.CommissionPercentage = value;
			} 
		}


		public void SaveToFile(string bstrFileName)
		{
			try
			{
				commissiongroups.SaveToFile(bstrFileName);
				// Execute runs only after SaveToFile returns. If the COM call throws, Execute is
				// skipped and the exception is rethrown.
				Execute(OriginalSapObject,"SaveToFile");
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public void SaveXML(ref string pbstrFileName)
		{
			try
			{
				commissiongroups.SaveXML(ref pbstrFileName);
				Execute(OriginalSapObject,"SaveXML");
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public string GetAsXML()
		{
			try
			{
				// Unlike the other COM calls in this class, no Execute follows here.
				return commissiongroups.GetAsXML();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public bool GetByKey(int lGroupCode)
		{
			try
			{
			   int __lGroupCode= lGroupCode;
			   
			   // Inside an open transaction the call runs directly. Otherwise the COM call and
			   // Execute are wrapped in a closure, SingleExecutionWithoutTransaction runs it with
			   // Token, and the bool it returns is passed back.
			   if(CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
			   {
					var retVal= commissiongroups.GetByKey(__lGroupCode);
					Execute(OriginalSapObject,"GetByKey");
					return retVal;
			   }
			   else
			   {
					return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => { var retVal = commissiongroups.GetByKey(__lGroupCode); Execute(OriginalSapObject,"GetByKey"); return retVal; }  ,Token);
			   }
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public int Add()
		{
			try
			{
			   if(CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
			   {
					var retVal= addImp();
					return retVal;
			   }
			   else
			   {
					return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>  addImp() ,Token);
			   }
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Both branches of Add use this method, so the COM call and its Execute always run
		/// together. The COM return code is passed on unchanged. updateImp and removeImp follow the
		/// same pattern.
		/// </summary>
		int addImp()
		{
     
					var retVal =commissiongroups.Add();
					Execute(OriginalSapObject,"Add");
					return retVal;
		}
		public int Update()
		{
			try
			{
			   if(CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
			   {
					var retVal= updateImp();
					return retVal;
			   }
			   else
			   {
					return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>  updateImp() ,Token);
			   }
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		int updateImp()
		{
     
					var retVal =commissiongroups.Update();
					Execute(OriginalSapObject,"Update");
					return retVal;
		}
		public int Remove()
		{
			try
			{
			   if(CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
			   {
					var retVal= removeImp();
					return retVal;
			   }
			   else
			   {
					return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>  removeImp() ,Token);
			   }
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		int removeImp()
		{
     
					var retVal =commissiongroups.Remove();
					Execute(OriginalSapObject,"Remove");
					return retVal;
		}


		public override void DisposeImp()
		{
			try
			{
		        // After this the field is null, so any later property or method call on this
		        // wrapper throws NullReferenceException.
		        CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
				OriginalSapObject = null;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public override object GetOriginalSapObject()
		{
			try
			{
				return commissiongroups;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public override void SetOriginalSapObject(object newObject)
		{
			try
			{
				// The dynamic cast converts at run time. A non-null newObject that is not a
				// CommissionGroups throws RuntimeBinderException here, and null simply clears the
				// field.
				commissiongroups = (dynamic)newObject;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
   }	
}
