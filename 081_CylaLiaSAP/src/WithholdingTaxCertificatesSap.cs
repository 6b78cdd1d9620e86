/*
 * Wraps an SAP Business One COM WithholdingTaxCertificates object behind the
 * WithholdingTaxCertificates interface. Most properties read and write straight through to the
 * held COM object, and the sums, tax type and period indicator can only be read. The WTGroups
 * child is wrapped lazily and registered once in disposables. SetCurrentLine and Add call the COM
 * method first and then pass the object and the method name to Execute. DisposeImp releases the
 * COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using SapWT = SAPbobsCOM.WithholdingTaxCertificates;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SapWT))]
    internal class WithholdingTaxCertificatesSap : BaseCOMBridge, WithholdingTaxCertificates
    {
        /// <summary>
        /// Every pass-through member dereferences this field, so after DisposeImp sets it to null,
        /// any of those members throws NullReferenceException.
        /// </summary>
        private SapWT withholdingtaxcertificates;

        public SapWT OriginalSapObject
        {
            get
            {
                return withholdingtaxcertificates;
            }

            private set
            {
                withholdingtaxcertificates = value;
            }
        }

        public WithholdingTaxCertificatesSap(SapWT __withholdingtaxcertificates)
        {
            withholdingtaxcertificates = __withholdingtaxcertificates;
        }

        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        private string tid;

        public string Token
        {
            get
            {
                return tid;
            }
            set
            {
                tid = value;
            }
        }

        public int Count { get { return withholdingtaxcertificates.Count; } }

        private WTGroups wtgroups;

        public WTGroups WTGroups
        {
            get
            {
                // The null check builds the wrapper on the first read only, so later reads return
                // the same instance and add no more descriptors to disposables.
                if (wtgroups == null)
                {
                    wtgroups = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTGroups>(withholdingtaxcertificates.WTGroups, this);
                    // The lambda reads the field when it is called, so it returns the current COM
                    // object even after SetOriginalSapObject has replaced it.
                    disposables.Add(new DisposeDecriptor() { BaseObject = wtgroups, GetOriginSAPValueMethod = () => withholdingtaxcertificates.WTGroups, NameProperty = "WTGroups" });
                }
                return wtgroups;
            }
        }

        public string Certificate
        {
            get { return withholdingtaxcertificates.Certificate; }
            set { withholdingtaxcertificates.Certificate = value; }
        }

        public string POICode
        {
            get { return withholdingtaxcertificates.POICode; }
            set { withholdingtaxcertificates.POICode = value; }
        }

        public string POICodeRef
        {
            get { return withholdingtaxcertificates.POICodeRef; }
            set { withholdingtaxcertificates.POICodeRef = value; }
        }

        public int WhtAbsId
        {
            get { return withholdingtaxcertificates.WhtAbsId; }
            set { withholdingtaxcertificates.WhtAbsId = value; }
        }

        public int Series
        {
            get { return withholdingtaxcertificates.Series; }
            set { withholdingtaxcertificates.Series = value; }
        }

        public int Number
        {
            get { return withholdingtaxcertificates.Number; }
            set { withholdingtaxcertificates.Number = value; }
        }

        public DateTime IssueDate
        {
            get { return withholdingtaxcertificates.IssueDate; }
            set { withholdingtaxcertificates.IssueDate = value; }
        }

        /// <summary>
        /// There are no setters for these values, so they can only be read through this wrapper.
        /// </summary>
        public double SumVATAmount { get { return withholdingtaxcertificates.SumVATAmount; } }
        public double SumDocTotal { get { return withholdingtaxcertificates.SumDocTotal; } }
        public double SumBaseAmount { get { return withholdingtaxcertificates.SumBaseAmount; } }
        public double SumAccumulatedAmount { get { return withholdingtaxcertificates.SumAccumulatedAmount; } }
        public double SumPerceptAmount { get { return withholdingtaxcertificates.SumPerceptAmount; } }
        public string WTaxType { get { return withholdingtaxcertificates.WTaxType; } }
        public string PeriodIndicator { get { return withholdingtaxcertificates.PeriodIndicator; } }


        public void SetCurrentLine(int LineNum)
        {
            // If the COM call throws, Execute below is never reached.
            withholdingtaxcertificates.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            withholdingtaxcertificates.Add();
            Execute(OriginalSapObject, "Add");
        }

        /// <summary>
        /// Release Dispose
        /// </summary>
        public override void DisposeImp()
        {
            // The object is released first, and the reference is then cleared through the private
            // setter.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => withholdingtaxcertificates;

        /// <summary>
        /// The dynamic value is converted to SapWT at runtime, so an argument of another type fails
        /// here instead of at compile time.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject) => withholdingtaxcertificates = newObject;
    }
}
