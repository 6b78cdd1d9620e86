/*
 * Wraps a COM accrual type behind the base layer's AccrualType interface, forwarding each property
 * to it. User fields are wrapped on first read and registered for disposal; XML loads and file
 * export then call the base Execute hook, and disposal releases the COM object.
 */
using System;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.AccrualType))]
	internal class AccrualTypeSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AccrualType
	{
		private SAPbobsCOM.AccrualType accrualtype;
		/// <summary>
		/// Only stored and returned; nothing in this class reads it.
		/// </summary>
		private string token;
		private CylaLia.BaseLayer.DI.Fields userfields;

		public SAPbobsCOM.AccrualType OriginalSapObject
		{
			get => accrualtype;
			private set => accrualtype = value;
		}
		public AccrualTypeSap(SAPbobsCOM.AccrualType __accrualtype)
		{
			accrualtype = __accrualtype;
		}
		public string Token
		{
			get => token;
			set => token = value;
		}
		public string Code
		{
			get => accrualtype.Code;
			set => accrualtype.Code = value;
		}
		public string Name
		{
			get => accrualtype.Name;
			set => accrualtype.Name = value;
		}
		public string PostingAccount
		{
			get => accrualtype.PostingAccount;
			set => accrualtype.PostingAccount = value;
		}
		public string CalculationAccount
		{
			get => accrualtype.CalculationAccount;
			set => accrualtype.CalculationAccount = value;
		}
		public string InterimAccount
		{
			get => accrualtype.InterimAccount;
			set => accrualtype.InterimAccount = value;
		}
		public CylaLia.BaseLayer.DI.Fields UserFields
		{
			get
			{
				if (userfields is null)
				{
					// Created once, so later reads return the same wrapper; the descriptor's
					// getter reads accrualtype at call time, so it follows any object swapped in
					// by SetOriginalSapObject.
					userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(accrualtype.UserFields, this);
					this.disposables.Add(new DisposeDecriptor
					{
						BaseObject = userfields,
						GetOriginSAPValueMethod = () => accrualtype.UserFields,
						NameProperty = nameof(UserFields)
					});
				}
				return userfields;
			}
		}

		public void ToXMLFile(string bstrFileName)
		{
			accrualtype.ToXMLFile(bstrFileName);
			// Runs after the COM call with the method name; the two string-returning methods skip
			// this step.
			Execute(OriginalSapObject, nameof(ToXMLFile));
		}

		public string ToXMLString()
		{
			return accrualtype.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return accrualtype.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			accrualtype.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, nameof(FromXMLFile));
		}

		public void FromXMLString(string bstrXML)
		{
			accrualtype.FromXMLString(bstrXML);
			Execute(OriginalSapObject, nameof(FromXMLString));
		}

		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			// Afterwards every forwarding member dereferences null and throws.
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject() => accrualtype;

		public override void SetOriginalSapObject(object newObject)
		{
			// The cast throws InvalidCastException for any other type; null is accepted.
			accrualtype = (SAPbobsCOM.AccrualType) newObject;
		}
	}
}
