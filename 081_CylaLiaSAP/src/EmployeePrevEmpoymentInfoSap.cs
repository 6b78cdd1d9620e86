/*
 * Wraps an SAPbobsCOM.EmployeePrevEmpoymentInfo COM object behind the EmployeePrevEmpoymentInfo
 * interface and passes each property read and write straight through to it. The constructor sets
 * the wrapped reference, SetOriginalSapObject can swap it, and DisposeImp releases it and clears
 * it. UserFields is wrapped once, on first read, and registered in the base class's disposables
 * list. SetCurrentLine and Add call the COM method first and then hand the object and the method
 * name to Execute.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
        [Wrapper.WrapsAttribute(WrapperType = typeof(SAPbobsCOM.EmployeePrevEmpoymentInfo))]
	internal class EmployeePrevEmpoymentInfoSap : BaseCOMBridge, EmployeePrevEmpoymentInfo, IBaseSap
	{
		#region SAP original code
		 private SAPbobsCOM.EmployeePrevEmpoymentInfo employeeprevempoymentinfo;

		public SAPbobsCOM.EmployeePrevEmpoymentInfo OriginalSapObject 
		{
			get
			{
				return employeeprevempoymentinfo;
			}
			private set
			{
		  		employeeprevempoymentinfo=value;
			}
		}
		#endregion
		#region Wrapper consctructor

		public EmployeePrevEmpoymentInfoSap(SAPbobsCOM.EmployeePrevEmpoymentInfo __employeeprevempoymentinfo)
		{
			 employeeprevempoymentinfo=  __employeeprevempoymentinfo;
		}
		#endregion
		private string mao;

		public string Token
		{
			get
			{
				return mao;
			}
			set
			{
		  		mao=value;
			}
		}
		private UserFields userfields;

		public UserFields UserFields
		{
			get
			{
		  		// The wrapper is built only on first read and then cached. The descriptor's lambda
		  		// reads the field when it is invoked, so it returns whichever COM object is
		  		// current at that time, including one set later by SetOriginalSapObject.
		  		if (userfields == null )
			  	{
			  		userfields=(UserFields)CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(employeeprevempoymentinfo.UserFields,this);
			  		disposables.Add(new DisposeDecriptor(){BaseObject=userfields,GetOriginSAPValueMethod=() =>{return employeeprevempoymentinfo.UserFields;}, NameProperty="UserFields" });
			  	}
		  		return userfields;
			}
		}

		public int Count
		{
			get
			{
		  		return employeeprevempoymentinfo.Count;
			}
		}

		public int LineNum
		{
			get
			{
		  		return employeeprevempoymentinfo.LineNum;
			}
		}
		
		public DateTime FromDtae
		{
			get
			{
		  		return employeeprevempoymentinfo.FromDtae;
			}
			set
			{
		  		 employeeprevempoymentinfo.FromDtae = value;
			}
		}
		
		public DateTime ToDate
		{
			get
			{
		  		return employeeprevempoymentinfo.ToDate;
			}
			set
			{
		  		 employeeprevempoymentinfo.ToDate = value;
			}
		}
		
		public string Employer
		{
			get
			{
		  		return employeeprevempoymentinfo.Employer;
			}
			set
			{
		  		 employeeprevempoymentinfo.Employer = value;
			}
		}
		
		public string Position
		{
			get
			{
		  		return employeeprevempoymentinfo.Position;
			}
			set
			{
		  		 employeeprevempoymentinfo.Position = value;
			}
		}
		
		public string Remarks
		{
			get
			{
		  		return employeeprevempoymentinfo.Remarks;
			}
			set
			{
		  		 employeeprevempoymentinfo.Remarks = value;
			}
		}
		public int EmployeeNo
		{
			get
			{
				return employeeprevempoymentinfo.EmployeeNo;
			}
			set
			{
				employeeprevempoymentinfo.EmployeeNo = value;
			}
		}

		public void SetCurrentLine(int LineNum)
		{
			employeeprevempoymentinfo.SetCurrentLine(LineNum);
			// Execute is reached only if the COM call above returned without throwing.
			Execute(employeeprevempoymentinfo,"SetCurrentLine");
		}
		public void Add()
		{
			employeeprevempoymentinfo.Add();
			// Execute follows the COM Add in the same order as in SetCurrentLine.
			Execute(employeeprevempoymentinfo,"Add");
		}
		public override void DisposeImp()
		{
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.employeeprevempoymentinfo);
			// Once this is cleared, any member that reads the field throws NullReferenceException
			// rather than touching a released object.
			this.employeeprevempoymentinfo = null;
		}
		public override object GetOriginalSapObject()
		{
			return employeeprevempoymentinfo;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The cast throws InvalidCastException for any other type. The cached userfields
			// wrapper is not rebuilt here.
			employeeprevempoymentinfo = (SAPbobsCOM.EmployeePrevEmpoymentInfo)newObject;
		}
	}
}
