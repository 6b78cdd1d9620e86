/*
 * Wraps a SAPbobsCOM.PMS_SummaryData COM object behind the PMS_SummaryData interface and forwards
 * every data property straight to it, so no values are cached or computed here. Apart from Token,
 * PotentialSubprojectAmount is the only data property that can be written. The XML methods call
 * the COM object first; the two loaders and the file export then also pass the object and the
 * operation name to the inherited Execute. DisposeImp releases the COM object and nulls the field,
 * and the base class can read or swap the wrapped object through GetOriginalSapObject and
 * SetOriginalSapObject.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMS_SummaryData))]
    internal class PMS_SummaryDataSap : BaseCOMBridge, PMS_SummaryData
    {
        /// <summary>
        /// The one wrapped COM object. Every property and method reads this field directly, and
        /// OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject all read or replace
        /// this same reference.
        /// </summary>
        private SAPbobsCOM.PMS_SummaryData pms_summarydata;
        /// <summary>
        /// Backing field for Token; nothing else in this class reads or writes it.
        /// </summary>
        private string token;

        /// <summary>
        /// Public view of the wrapped object. The private setter is used only by DisposeImp, to
        /// clear the reference after release.
        /// </summary>
        public SAPbobsCOM.PMS_SummaryData OriginalSapObject
        {
            get
            {
                return pms_summarydata;
            }
            [Log("detailed")]
            private set
            {
                pms_summarydata = value;
            }
        }

        [Log("detailed")]
        public PMS_SummaryDataSap(SAPbobsCOM.PMS_SummaryData __pms_summarydata)
        {
            // The argument is stored without a null check, so a null argument leaves a wrapper
            // whose members throw on first use.
            this.pms_summarydata = __pms_summarydata;
        }

        public string Token
        {
            get
            {
                return token;
            }
            [Log("detailed")]
            set
            {
                token = value;
            }
        }

        /// <summary>
        /// The properties from here to Overdue, except PotentialSubprojectAmount, only have
        /// getters, so each read is a fresh call into the COM object and callers cannot change
        /// these values through this wrapper.
        /// </summary>
        public int LineId
        {
            get
            {
                return pms_summarydata.LineId;
            }
        }

        public double SubprojectBudget
        {
            get
            {
                return pms_summarydata.SubprojectBudget;
            }
        }

        public double SumOpenAmountPurchase
        {
            get
            {
                return pms_summarydata.SumOpenAmountPurchase;
            }
        }

        public double SumInvoicedAmountPurchase
        {
            get
            {
                return pms_summarydata.SumInvoicedAmountPurchase;
            }
        }

        public double TotalAmountPurchase
        {
            get
            {
                return pms_summarydata.TotalAmountPurchase;
            }
        }

        public double TotalVariancePurchase
        {
            get
            {
                return pms_summarydata.TotalVariancePurchase;
            }
        }

        public double VariancePerceptionPurchase
        {
            get
            {
                return pms_summarydata.VariancePerceptionPurchase;
            }
        }

        public double AccumSubprojectBudget
        {
            get
            {
                return pms_summarydata.AccumSubprojectBudget;
            }
        }

        public double AccumOpenAmountPurchase
        {
            get
            {
                return pms_summarydata.AccumOpenAmountPurchase;
            }
        }

        public double AccumInvoicedAmountPurchase
        {
            get
            {
                return pms_summarydata.AccumInvoicedAmountPurchase;
            }
        }

        public double AccumTotalPurchase
        {
            get
            {
                return pms_summarydata.AccumTotalPurchase;
            }
        }

        public double AccumTotalVariancePurchase
        {
            get
            {
                return pms_summarydata.AccumTotalVariancePurchase;
            }
        }

        public double AccumVariancePerceptionPurchase
        {
            get
            {
                return pms_summarydata.AccumVariancePerceptionPurchase;
            }
        }

        /// <summary>
        /// Both the getter and the setter go straight to the COM object, so a value written here is
        /// what the next read returns, with no local copy to fall out of step.
        /// </summary>
        public double PotentialSubprojectAmount
        {
            get
            {
                return pms_summarydata.PotentialSubprojectAmount;
            }
            [Log("detailed")]
            set
            {
                pms_summarydata.PotentialSubprojectAmount = value;
            }
        }

        public double SumOpenAmountSales
        {
            get
            {
                return pms_summarydata.SumOpenAmountSales;
            }
        }

        public double SumInvoicedAmountSales
        {
            get
            {
                return pms_summarydata.SumInvoicedAmountSales;
            }
        }

        public double TotalAmountSales
        {
            get
            {
                return pms_summarydata.TotalAmountSales;
            }
        }

        public double TotalVarianceSales
        {
            get
            {
                return pms_summarydata.TotalVarianceSales;
            }
        }

        public double VariancePerceptionSales
        {
            get
            {
                return pms_summarydata.VariancePerceptionSales;
            }
        }

        public double AccumPotentialSubprojectAmount
        {
            get
            {
                return pms_summarydata.AccumPotentialSubprojectAmount;
            }
        }

        public double AccumOpenAmountSales
        {
            get
            {
                return pms_summarydata.AccumOpenAmountSales;
            }
        }

        public double AccumInvoicedAmountSales
        {
            get
            {
                return pms_summarydata.AccumInvoicedAmountSales;
            }
        }

        public double AccumTotalSales
        {
            get
            {
                return pms_summarydata.AccumTotalSales;
            }
        }

        public double AccumTotalVarianceSales
        {
            get
            {
                return pms_summarydata.AccumTotalVarianceSales;
            }
        }

        public double AccumVariancePerceptionSales
        {
            get
            {
                return pms_summarydata.AccumVariancePerceptionSales;
            }
        }

        public double ActualItemComponentCost
        {
            get
            {
                return pms_summarydata.ActualItemComponentCost;
            }
        }

        public double ActualResourceComponentCost
        {
            get
            {
                return pms_summarydata.ActualResourceComponentCost;
            }
        }

        public double ActualAdditionalCost
        {
            get
            {
                return pms_summarydata.ActualAdditionalCost;
            }
        }

        public double ActualProductCost
        {
            get
            {
                return pms_summarydata.ActualProductCost;
            }
        }

        public double ActualByProductCost
        {
            get
            {
                return pms_summarydata.ActualByProductCost;
            }
        }

        public double TotalVariance
        {
            get
            {
                return pms_summarydata.TotalVariance;
            }
        }

        /// <summary>
        /// DueDate and ActualClosingDate are returned exactly as the COM object reports them, with
        /// no conversion or handling of unset dates.
        /// </summary>
        public DateTime DueDate
        {
            get
            {
                return pms_summarydata.DueDate;
            }
        }

        public DateTime ActualClosingDate
        {
            get
            {
                return pms_summarydata.ActualClosingDate;
            }
        }

        /// <summary>
        /// Overdue is passed through as the COM object's int, not turned into a bool.
        /// </summary>
        public int Overdue
        {
            get
            {
                return pms_summarydata.Overdue;
            }
        }

        [Log("detailed")]
        public void ToXMLFile(string bstrFileName)
        {
            // The COM call runs before Execute, so if writing the file throws, Execute is never
            // reached for this operation.
            pms_summarydata.ToXMLFile(bstrFileName);
            // Execute is given the wrapped object and the literal operation name, which must match
            // the method being forwarded.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        [Log("detailed")]
        public string ToXMLString()
        {
            // ToXMLString and GetXMLSchema return the COM result directly and, unlike the file
            // export and the two loaders, do not call Execute.
            return pms_summarydata.ToXMLString();
        }

        [Log("detailed")]
        public string GetXMLSchema()
        {
            return pms_summarydata.GetXMLSchema();
        }

        [Log("detailed")]
        public void FromXMLFile(string bstrFileName)
        {
            // Loading replaces the wrapped object's contents in place. Execute runs only after a
            // successful load, with the object and the operation name.
            pms_summarydata.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        [Log("detailed")]
        public void FromXMLString(string bstrXML)
        {
            // Same order as FromXMLFile: the string is loaded into the COM object first, then
            // Execute receives it with the name "FromXMLString".
            pms_summarydata.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        [Log("detailed")]
        public override void DisposeImp()
        {
            // The COM object is released while the reference is still held, and only then cleared.
            // After this, every property and method would dereference null, so the wrapper must
            // not be used again.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log("detailed")]
        public override object GetOriginalSapObject()
        {
            // Returns the field typed as object, so callers must cast it back to
            // SAPbobsCOM.PMS_SummaryData.
            return pms_summarydata;
        }

        [Log("detailed")]
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast through dynamic defers the conversion to run time, so an object of the
            // wrong type fails at this assignment instead of at compile time. It replaces the
            // reference without releasing the previous COM object.
            pms_summarydata = (dynamic)newObject;
        }
    }
}
