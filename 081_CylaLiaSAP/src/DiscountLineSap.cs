/*
 * Wraps an SAPbobsCOM.DiscountLine COM object behind the DiscountLine interface, forwarding
 * properties and XML calls to the held object. The object arrives through the constructor or
 * SetOriginalSapObject and is released by DisposeImp. After the XML file write and the file and
 * string loads, the object and operation name are also passed to the inherited Execute.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DiscountLine))]
	internal class DiscountLineSap:BaseCOMBridge, DiscountLine, IDisposable,  IBaseSap
	{
		private SAPbobsCOM.DiscountLine discountline;
		public SAPbobsCOM.DiscountLine OriginalSapObject
		{
			get
			{
				return discountline;
			}
			private set
			{
				discountline = value;
			}
		}

        public DiscountLineSap(SAPbobsCOM.DiscountLine __discountline)
		{
			 discountline = __discountline;
		}

		/// <summary>
		/// Token is kept only in this wrapper and never sent to the COM object.
		/// </summary>
		private String token;
		public String Token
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
		public String DiscountCode
		{
			get
			{
				return discountline.DiscountCode;
			}
		}
		public int LineId
		{
			get
			{
				return discountline.LineId;
			}
		}
		public int NumOfDays
		{
			get
			{
				return discountline.NumOfDays;
			}
			set
			{
				discountline.NumOfDays = value;
			}
		}
		public double Discount
		{
			get
			{
				return discountline.Discount;
			}
			set
			{
				discountline.Discount = value;
			}
		}
		public int Day
		{
			get
			{
				return discountline.Day;
			}
			set
			{
				discountline.Day = value;
			}
		}
		public int Month
		{
			get
			{
				return discountline.Month;
			}
			set
			{
				discountline.Month = value;
			}
		}

		public  void ToXMLFile(String bstrFileName)
		{
			discountline.ToXMLFile(bstrFileName);
			
				// Execute runs only after the COM call returns, so it is skipped if that call
				// throws.
				Execute(OriginalSapObject, "ToXMLFile");
		}

		public  String ToXMLString()
		{
			return discountline.ToXMLString();
		}

		public  String GetXMLSchema()
		{
			return discountline.GetXMLSchema();
		}

		public  void FromXMLFile(String bstrFileName)
		{
			discountline.FromXMLFile(bstrFileName);
			
				Execute(OriginalSapObject, "FromXMLFile");
		}

		public  void FromXMLString(String bstrXML)
		{
			discountline.FromXMLString(bstrXML);
			
				Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// Once the field is null, any later property or method call throws
			// NullReferenceException.
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return discountline;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked at run time, so an object of another type throws
			// RuntimeBinderException here.
			discountline = (dynamic)newObject;
		}
	} //endclass
} // end namespace
