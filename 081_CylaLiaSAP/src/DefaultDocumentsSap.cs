/*
 * Adapts an SAPbobsCOM.DefaultDocuments COM object to the BaseLayer.DI.DefaultDocuments interface.
 * Most properties read and write straight through to the wrapped COM object. Yes/no properties
 * pass through Wrapper.ConvertEnum in both directions to translate between the two BoYesNoEnum
 * types. UserFields is wrapped lazily on first read and registered in disposables with a delegate
 * that re-reads the COM property. Add and SetCurrentLine call the COM method first, then pass the
 * object and the method name to Execute. DisposeImp releases the COM object and nulls the field,
 * so the members must not be used after it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;

// ReSharper disable once CheckNamespace

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.DefaultDocuments))]
	internal class DefaultDocumentsSap : BaseCOMBridge, BaseLayer.DI.DefaultDocuments
	{
		/// <summary>
		/// The wrapped COM object that every property delegates to. SetOriginalSapObject replaces
		/// it, and DisposeImp sets it to null.
		/// </summary>
		private SAPbobsCOM.DefaultDocuments defaultdocuments;
		/// <summary>
		/// Only stored and returned here; nothing else in this class reads it.
		/// </summary>
		private string token;
		/// <summary>
		/// Cached wrapper for the COM UserFields; stays null until UserFields is first read.
		/// </summary>
		private UserFields userfields;

		public SAPbobsCOM.DefaultDocuments OriginalSapObject
		{
			get => defaultdocuments;
			private set => defaultdocuments = value;
		}

		public DefaultDocumentsSap(SAPbobsCOM.DefaultDocuments __defaultdocuments)
		{
			defaultdocuments = __defaultdocuments;
		}

		public string Token
		{
			get => token;
			set => token = value;
		}

		public int Count => defaultdocuments.Count;

		public UserFields UserFields
		{
			get
			{
				// Because of this null check, the wrapper is built once, later reads return the
				// same instance, and only one descriptor is added to disposables.
				if (userfields == null)
				{
					userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(defaultdocuments.UserFields, this);
					// The lambda reads defaultdocuments.UserFields when it is invoked, not now, so
					// it sees whatever COM object the field holds at that time, such as one set by
					// SetOriginalSapObject.
					disposables.Add(new DisposeDecriptor
					{
						BaseObject = userfields,
						GetOriginSAPValueMethod = () => { return defaultdocuments.UserFields; },
						NameProperty = "UserFields"
					});
				}
				return userfields;
			}
		}

		public string Code => defaultdocuments.Code;

		public string ObjectType
		{
			get => defaultdocuments.ObjectType;
			set => defaultdocuments.ObjectType = value;
		}


		public int NoofCopies
		{
			get => defaultdocuments.NoofCopies;
			set => defaultdocuments.NoofCopies = value;
		}


		public BoYesNoEnum AddPrint
		{
			// The getter converts the COM enum to the BaseLayer enum, and the setter converts back
			// the other way; the yes/no properties below follow the same pattern.
			get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(defaultdocuments.AddPrint);
			set => defaultdocuments.AddPrint = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}


		public BoYesNoEnum AddExport
		{
			get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(defaultdocuments.AddExport);
			set => defaultdocuments.AddExport = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}


		public BoYesNoEnum TotalsRounding
		{
			get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(defaultdocuments.TotalsRounding);
			set => defaultdocuments.TotalsRounding = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}


		public string PermanentRemark
		{
			get => defaultdocuments.PermanentRemark;
			set => defaultdocuments.PermanentRemark = value;
		}


		public BoYesNoEnum PrintTotals
		{
			get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(defaultdocuments.PrintTotals);
			set => defaultdocuments.PrintTotals = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}


		public BoYesNoEnum PrintVendorCatalogNo
		{
			get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(defaultdocuments.PrintVendorCatalogNo);
			set => defaultdocuments.PrintVendorCatalogNo = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}


		public BoYesNoEnum PrintDiscountData
		{
			get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(defaultdocuments.PrintDiscountData);
			set => defaultdocuments.PrintDiscountData = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}


		public int NoofCopiesforManualDoc
		{
			get => defaultdocuments.NoofCopiesforManualDoc;
			set => defaultdocuments.NoofCopiesforManualDoc = value;
		}


		public BoYesNoEnum EnglishKeyboardEnteringItem
		{
			get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(defaultdocuments.EnglishKeyboardEnteringItem);
			set => defaultdocuments.EnglishKeyboardEnteringItem = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}


		public BoYesNoEnum EnglishKeyboardEnteringBPC
		{
			get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(defaultdocuments.EnglishKeyboardEnteringBPC);

			set => defaultdocuments.EnglishKeyboardEnteringBPC = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}

		public void Add()
		{
			// The COM call runs before Execute, which then receives the object and the literal
			// name "Add".
			defaultdocuments.Add();
			Execute(OriginalSapObject, "Add");
		}

		public void SetCurrentLine(int LineNum)
		{
			// Same order as Add: the COM call runs first, then Execute gets the name
			// "SetCurrentLine".
			defaultdocuments.SetCurrentLine(LineNum);
			Execute(OriginalSapObject, "SetCurrentLine");
		}

		public override void DisposeImp()
		{
			// The object is released before the field is cleared, so the property still holds it
			// when it is passed in.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			// Returns the same field that OriginalSapObject exposes.
			return defaultdocuments;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to run time, so an object that is not a
			// DefaultDocuments fails at this assignment.
			defaultdocuments = (dynamic)newObject;
		}
	}
}
