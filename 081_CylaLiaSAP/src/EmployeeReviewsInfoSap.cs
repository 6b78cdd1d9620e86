/*
 * Adapts a SAPbobsCOM EmployeeReviewsInfo line collection to the base-layer EmployeeReviewsInfo
 * interface by forwarding each property read and write to the wrapped COM object. SetCurrentLine
 * and Add call the COM method first, then hand the object and method name to the inherited
 * Execute. The UserFields wrapper is built lazily and registered in the inherited disposables
 * list. DisposeImp releases the COM object, and the base class can swap it through
 * Get/SetOriginalSapObject.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof (SAPbobsCOM.EmployeeReviewsInfo))]
	internal class EmployeeReviewsInfoSap : BaseCOMBridge, BaseLayer.DI.EmployeeReviewsInfo, IDisposable, IBaseSap
	{
		/// <summary>
		/// Every property dereferences this, so any access after DisposeImp nulls it throws
		/// NullReferenceException.
		/// </summary>
		private SAPbobsCOM.EmployeeReviewsInfo employeereviewsinfo;

		private string mas;

		private BaseLayer.DI.UserFields userfields;

		public SAPbobsCOM.EmployeeReviewsInfo OriginalSapObject
		{
			get
			{
				return employeereviewsinfo;
			}
			private set
			{
				employeereviewsinfo = value;
			}
		}

		public string Token
		{
			get
			{
				return mas;
			}
			set
			{
				mas = value;
			}
		}

		public BaseLayer.DI.UserFields UserFields
		{
			get
			{
				if (userfields == null)
				{
					userfields = (((dynamic)Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(employeereviewsinfo.UserFields, this)));
					// The descriptor pairs the cached wrapper with a lambda that reads the COM
					// object's current UserFields and with the property name.
					disposables.Add(new DisposeDecriptor
					{
						BaseObject = userfields,
						GetOriginSAPValueMethod = () => employeereviewsinfo.UserFields,
						NameProperty = "UserFields"
					});
				}
				return userfields;
			}
		}

		public int Count => employeereviewsinfo.Count;

		public int LineNum => employeereviewsinfo.LineNum;

		public DateTime Date
		{
			get
			{
				return employeereviewsinfo.Date;
			}
			set
			{
				employeereviewsinfo.Date = value;
			}
		}

		public string ReviewDescription
		{
			get
			{
				return employeereviewsinfo.ReviewDescription;
			}
			set
			{
				employeereviewsinfo.ReviewDescription = value;
			}
		}

		public int Manager
		{
			get
			{
				return employeereviewsinfo.Manager;
			}
			set
			{
				employeereviewsinfo.Manager = value;
			}
		}

		public string Grade
		{
			get
			{
				return employeereviewsinfo.Grade;
			}
			set
			{
				employeereviewsinfo.Grade = value;
			}
		}

		public string Remarks
		{
			get
			{
				return employeereviewsinfo.Remarks;
			}
			set
			{
				employeereviewsinfo.Remarks = value;
			}
		}

		public int EmployeeNo
		{
			get
			{
				return employeereviewsinfo.EmployeeNo;
			}
			set
			{
				employeereviewsinfo.EmployeeNo = value;
			}
		}

		public EmployeeReviewsInfoSap(SAPbobsCOM.EmployeeReviewsInfo __employeereviewsinfo)
		{
			employeereviewsinfo = __employeereviewsinfo;
		}

		public void SetCurrentLine(int LineNum)
		{
			employeereviewsinfo.SetCurrentLine(LineNum);
			Execute(OriginalSapObject, "SetCurrentLine");
		}

		/// <summary>
		/// Calls the COM object's Add, then passes the object and "Add" to the inherited Execute.
		/// </summary>
		public void Add()
		{
			employeereviewsinfo.Add();
			Execute(OriginalSapObject, "Add");
		}

		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return employeereviewsinfo;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion fails at runtime for a non-EmployeeReviewsInfo object, and
			// the cached userfields wrapper is left unchanged.
			employeereviewsinfo = (((dynamic)newObject));
		}
	}
}
