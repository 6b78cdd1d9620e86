using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
	using CylaLia.BaseLayer.DI;
	using CylaLia.SAP.BaseCom;
	using CylaLia.SAP.Common;
	using CylaLia.SAP.Wrapper;
	using SAPbobsCOM;
	/// <summary>
	/// An Adapter Implementation for "WithholdingTaxCodes_ValueRange_Lines" interface
	/// </summary>
	[Log]
	[Wraps(WrapperType = typeof(SAPbobsCOM.WithholdingTaxCodes_ValueRange_Lines))]
	class WithholdingTaxCodes_ValueRange_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WithholdingTaxCodes_ValueRange_Lines
	{
		/// <summary>
		/// Every member goes through this field, so it must be set before use.
		/// </summary>
		private SAPbobsCOM.WithholdingTaxCodes_ValueRange_Lines withholdingtaxcodes_valuerange_lines;
		/// <summary>
		/// A property to get or set the original "WithholdingTaxCodes_ValueRange_Lines" instance.
		/// </summary>
		public SAPbobsCOM.WithholdingTaxCodes_ValueRange_Lines OriginalSapObject
		{
			get
			{
				return withholdingtaxcodes_valuerange_lines;
			}
			private set
			{
				withholdingtaxcodes_valuerange_lines = value;
			}
		}

		
		/// <summary>
		/// constractor
		/// </summary>
		public WithholdingTaxCodes_ValueRange_LinesSap(SAPbobsCOM.WithholdingTaxCodes_ValueRange_Lines __withholdingtaxcodes_valuerange_lines)
		{
			// set the original object 
			withholdingtaxcodes_valuerange_lines = __withholdingtaxcodes_valuerange_lines;
		}
		private string token;
		public string Token
		{
			get
			{
				return token;
			}
			set
			{
				token = value
			; }
		}
		public int Count
		{
			get
			{
				return withholdingtaxcodes_valuerange_lines.Count;
			}
		}
		private CylaLia.BaseLayer.DI.UserFields userfields;
		/// <summary>
		/// A sAcces to "UserFields".
		/// </summary>
		public CylaLia.BaseLayer.DI.UserFields UserFields
		{
			get
			{
				// if wrapper for this object is not created
				if (userfields == null)
				{
					// create the wrapper
					userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>
						(withholdingtaxcodes_valuerange_lines.UserFields, this);
					// add to a disposeble objects
					disposables.Add(new DisposeDecriptor()
					{
						BaseObject = userfields,
						GetOriginSAPValueMethod
							 = () =>
								 {
									 // The descriptor reads the current field at call time, so it
									 // follows an object swapped in through SetOriginalSapObject.
									 return withholdingtaxcodes_valuerange_lines.UserFields;
								 }
							  ,
						NameProperty = "UserFields"

					});

				}
				return userfields;
			}
		}
		[Log]
		public double ValueFrom
		{
			get
			{
				return withholdingtaxcodes_valuerange_lines.ValueFrom;
			}
			set
			{
				withholdingtaxcodes_valuerange_lines.ValueFrom = value;
			}
		}
		[Log]
		public double WTaxToBeDeductible
		{
			get
			{
				return withholdingtaxcodes_valuerange_lines.WTaxToBeDeductible;
			}
			set
			{
				withholdingtaxcodes_valuerange_lines.WTaxToBeDeductible = value;
			}
		}
		[Log]
		public double Rate
		{
			get
			{
				return withholdingtaxcodes_valuerange_lines.Rate;
			}
			set
			{
				withholdingtaxcodes_valuerange_lines.Rate = value;
			}
		}

		[Log]
		public void Add()
		{
			withholdingtaxcodes_valuerange_lines.Add();
			// The COM call runs first; Execute is then called with the same object and the method
			// name, so any handling it does sees the line after the change.
			Execute(OriginalSapObject, "Add");
		}

		[Log]
		public void Delete()
		{
			withholdingtaxcodes_valuerange_lines.Delete();
			Execute(OriginalSapObject, "Delete");
		}

		[Log]
		public void SetCurrentLine(int LineNum)
		{
			// LineNum selects which line the ValueFrom, WTaxToBeDeductible and Rate properties
			// read and write.
			withholdingtaxcodes_valuerange_lines.SetCurrentLine(LineNum);
			Execute(OriginalSapObject, "SetCurrentLine");
		}

		[Log]
		public override void DisposeImp()
		{
			// Releases the COM object before clearing the field; after this, OriginalSapObject and
			// GetOriginalSapObject return null and any member that reads the field will fail.
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		/// <summary>
		/// A property to get the original object (In/Out paramter).
		/// </summary>
		[Log]
		public override object GetOriginalSapObject()
		{
			return withholdingtaxcodes_valuerange_lines;
		}
		/// <summary>
		/// A property to set the original object (In/Out paramter).
		/// </summary>
		[Log]
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast converts at run time, so an object that is not a
			// WithholdingTaxCodes_ValueRange_Lines throws here rather than at compile time.
			withholdingtaxcodes_valuerange_lines = (dynamic)newObject;
		}

	}
}
