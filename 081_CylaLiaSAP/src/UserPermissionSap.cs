/*
 * Wraps a SAPbobsCOM.UserPermission COM object behind the UserPermission interface, forwarding
 * each property and method to that object. The permission enum is converted in both directions
 * between the COM type and the BaseLayer type. The UserFields wrapper is built on first use,
 * cached and registered with the disposables list. DisposeImp releases the COM object and clears
 * the reference.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
				[Wraps(WrapperType = typeof(SAPbobsCOM.UserPermission))]
    	  internal class UserPermissionSap : BaseCOMBridge, UserPermission, IDisposable, IBaseSap
    	  {
					/// <summary>
					/// Every property and method reads or writes through this reference.
					/// </summary>
					private SAPbobsCOM.UserPermission userpermission;
					private string sjs;
					private CylaLia.BaseLayer.DI.UserFields userfields;
		        public SAPbobsCOM.UserPermission OriginalSapObject
		        {
		            get
		            {
		                return userpermission;
		            }
		            private set
		            {
		                userpermission = value;
		            }
		        }	
		
    		      public UserPermissionSap(SAPbobsCOM.UserPermission __userpermission)
    		      {
    		      userpermission = __userpermission;
    		      }
                      
	    		public string Token {
	    			get {
	    			return this.sjs;
	    			}
	    			set {
	    				this.sjs = value;
	    			}
	    		}     
		public int UserCode {
		get {
			return this.userpermission.UserCode;
		}
	}

	public string PermissionID {
		get {
			return this.userpermission.PermissionID;
		}
		set {
			this.userpermission.PermissionID = value;
		}
	}

	/// <summary>
	/// The getter and setter each convert between the two enum types through ConvertEnum rather
	/// than casting.
	/// </summary>
	public CylaLia.BaseLayer.DI.BoPermission Permission {
		get {
			return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoPermission>(this.userpermission.Permission);
		}
		set {
			this.userpermission.Permission = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoPermission>(value);
		}
	}

	public CylaLia.BaseLayer.DI.UserFields UserFields {
		get {
			// Built only on first access; later calls return the same cached wrapper.
			if (this.userfields == null) {
				this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.userpermission.UserFields, this);
				// The entry stores the wrapper, a getter that re-reads the COM UserFields, and the
				// name UserFields.
				this.disposables.Add(new DisposeDecriptor() {BaseObject = userfields, GetOriginSAPValueMethod = new Func<object>(
                            () => this.userpermission.UserFields ), NameProperty = "UserFields"});
			}
			
			return this.userfields;
		}
	}

	public int Count {
		get {
			
			return this.userpermission.Count;
		}
	}

	public void SetCurrentLine(int LineNum)
	{
		
		this.userpermission.SetCurrentLine(LineNum);
		// The COM call runs first, then Execute receives the COM object and the method name.
		this.Execute(OriginalSapObject, "SetCurrentLine");
	}

	public void Add()
	{
		
		this.userpermission.Add();
		// Same order as SetCurrentLine: the COM Add runs before Execute is called.
		this.Execute(OriginalSapObject, "Add");
	}

	public override void DisposeImp()
	{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// After this, any property or method that reaches the field throws
			// NullReferenceException.
			OriginalSapObject = null;
	}

	public override object GetOriginalSapObject()
	{
		return this.userpermission;
	}
	public override void SetOriginalSapObject(object newObject)
	{
		// The cast throws InvalidCastException when the argument is a non-null object of another
		// type.
		this.userpermission = ((SAPbobsCOM.UserPermission)newObject);
	}
    }        
}
