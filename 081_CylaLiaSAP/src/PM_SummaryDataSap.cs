/*
 * Wraps an SAP Business One DI API PM_SummaryData COM object behind the CylaLia PM_SummaryData
 * interface and forwards nearly every member straight to it. Each read of a budget, purchase,
 * sales, cost, date or overdue figure goes to the COM object on every call, so no value is cached
 * here. The only state held locally is the Token string, and PotentialSubprojectAmount is the one
 * forwarded value that can also be written. File export and XML import call the COM method first
 * and then pass the object and the method name to the inherited Execute. After DisposeImp releases
 * the COM object, every forwarding member fails until SetOriginalSapObject supplies a replacement.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
	/// <summary>
	/// The attribute records which SAPbobsCOM type this wrapper stands for.
	/// </summary>
	[Wraps(WrapperType = typeof(SAPbobsCOM.PM_SummaryData))]
	class PM_SummaryDataSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PM_SummaryData, IBaseSap
	{
		/// <summary>
		/// The private setter means only the constructor, DisposeImp and SetOriginalSapObject can
		/// replace the wrapped object.
		/// </summary>
		public SAPbobsCOM.PM_SummaryData OriginalSapObject { get; private set; }
		/// <summary>
		/// Backing field for Token; it lives only in this wrapper and is never written to the SAP
		/// object.
		/// </summary>
		private string token;

		/// <summary>
		/// The reference is stored without a null check, so a null argument only shows up as a
		/// NullReferenceException on the first forwarded member.
		/// </summary>
		public PM_SummaryDataSap(SAPbobsCOM.PM_SummaryData __pm_summarydata)
		{
			OriginalSapObject = __pm_summarydata;

		}

		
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
		public int LineId
		{
			get
			{
				return OriginalSapObject.LineId;
			}
		}
		public double SubprojectBudget
		{
			get
			{
				return OriginalSapObject.SubprojectBudget;
			}
		}
		public double SumOpenAmountPurchase
		{
			get
			{
				return OriginalSapObject.SumOpenAmountPurchase;
			}
		}
		public double SumInvoicedAmountPurchase
		{
			get
			{
				return OriginalSapObject.SumInvoicedAmountPurchase;
			}
		}
		public double TotalAmountPurchase
		{
			get
			{
				return OriginalSapObject.TotalAmountPurchase;
			}
		}
		public double TotalVariancePurchase
		{
			get
			{
				return OriginalSapObject.TotalVariancePurchase;
			}
		}
		public double VariancePerceptionPurchase
		{
			get
			{
				return OriginalSapObject.VariancePerceptionPurchase;
			}
		}
		public double AccumSubprojectBudget
		{
			get
			{
				return OriginalSapObject.AccumSubprojectBudget;
			}
		}
		public double AccumOpenAmountPurchase
		{
			get
			{
				return OriginalSapObject.AccumOpenAmountPurchase;
			}
		}
		public double AccumInvoicedAmountPurchase
		{
			get
			{
				return OriginalSapObject.AccumInvoicedAmountPurchase;
			}
		}
		public double AccumTotalPurchase
		{
			get
			{
				return OriginalSapObject.AccumTotalPurchase;
			}
		}
		public double AccumTotalVariancePurchase
		{
			get
			{
				return OriginalSapObject.AccumTotalVariancePurchase;
			}
		}
		public double AccumVariancePerceptionPurchase
		{
			get
			{
				return OriginalSapObject.AccumVariancePerceptionPurchase;
			}
		}
		/// <summary>
		/// This is the only forwarded property with a setter, and an assignment goes straight to
		/// the COM object without any checking here.
		/// </summary>
		public double PotentialSubprojectAmount
		{
			get
			{
				return OriginalSapObject.PotentialSubprojectAmount;
			}
			set
			{
				OriginalSapObject.PotentialSubprojectAmount = value;
			}
		}
		public double SumOpenAmountSales
		{
			get
			{
				return OriginalSapObject.SumOpenAmountSales;
			}
		}
		public double SumInvoicedAmountSales
		{
			get
			{
				return OriginalSapObject.SumInvoicedAmountSales;
			}
		}
		public double TotalAmountSales
		{
			get
			{
				return OriginalSapObject.TotalAmountSales;
			}
		}
		public double TotalVarianceSales
		{
			get
			{
				return OriginalSapObject.TotalVarianceSales;
			}
		}
		public double VariancePerceptionSales
		{
			get
			{
				return OriginalSapObject.VariancePerceptionSales;
			}
		}
		public double AccumPotentialSubprojectAmount
		{
			get
			{
				return OriginalSapObject.AccumPotentialSubprojectAmount;
			}
		}
		public double AccumOpenAmountSales
		{
			get
			{
				return OriginalSapObject.AccumOpenAmountSales;
			}
		}
		public double AccumInvoicedAmountSales
		{
			get
			{
				return OriginalSapObject.AccumInvoicedAmountSales;
			}
		}
		public double AccumTotalSales
		{
			get
			{
				return OriginalSapObject.AccumTotalSales;
			}
		}
		public double AccumTotalVarianceSales
		{
			get
			{
				return OriginalSapObject.AccumTotalVarianceSales;
			}
		}
		public double AccumVariancePerceptionSales
		{
			get
			{
				return OriginalSapObject.AccumVariancePerceptionSales;
			}
		}
		public double ActualItemComponentCost
		{
			get
			{
				return OriginalSapObject.ActualItemComponentCost;
			}
		}
		public double ActualResourceComponentCost
		{
			get
			{
				return OriginalSapObject.ActualResourceComponentCost;
			}
		}
		public double ActualAdditionalCost
		{
			get
			{
				return OriginalSapObject.ActualAdditionalCost;
			}
		}
		public double ActualProductCost
		{
			get
			{
				return OriginalSapObject.ActualProductCost;
			}
		}
		public double ActualByProductCost
		{
			get
			{
				return OriginalSapObject.ActualByProductCost;
			}
		}
		public double TotalVariance
		{
			get
			{
				return OriginalSapObject.TotalVariance;
			}
		}
		public DateTime DueDate
		{
			get
			{
				return OriginalSapObject.DueDate;
			}
		}
		public DateTime ActualClosingDate
		{
			get
			{
				return OriginalSapObject.ActualClosingDate;
			}
		}
		public int Overdue
		{
			get
			{
				return OriginalSapObject.Overdue;
			}
		}
		public void ToXMLFile(string bstrFileName)
		{

			// The file is written before Execute runs, so if the COM call throws, Execute is
			// skipped.
			OriginalSapObject.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}
		/// <summary>
		/// Unlike the file export and the imports, this method and GetXMLSchema return the COM
		/// result directly and never call Execute.
		/// </summary>
		public string ToXMLString()
		{
			return OriginalSapObject.ToXMLString();
		}
		public string GetXMLSchema()
		{
			return OriginalSapObject.GetXMLSchema();
		}
		public void FromXMLFile(string bstrFileName)
		{
			// The COM object is loaded before Execute is called, so Execute works with the already
			// imported data.
			OriginalSapObject.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}
		public void FromXMLString(string bstrXML)
		{
			OriginalSapObject.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}
		/// <summary>
		/// The COM object is handed to Memory.ReleaseCOMObject before the property is cleared, so
		/// the release receives the live reference; afterwards any property read throws a
		/// NullReferenceException.
		/// </summary>
		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return OriginalSapObject;
		}
		/// <summary>
		/// The argument is dynamic, so its conversion to SAPbobsCOM.PM_SummaryData is checked only
		/// at run time and fails there if the object does not match.
		/// </summary>
		public override void SetOriginalSapObject(dynamic newObject)
		{
			OriginalSapObject = newObject;
		}
	}
}
