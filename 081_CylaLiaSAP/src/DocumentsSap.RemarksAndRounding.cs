/*
 * Exposes the down payment, remarks, rounding and cancellation fields of the wrapped SAP document
 * object `documents` through the Documents interface. Most properties read and write straight
 * through to that object, and their setters carry PostSharp's [Log] attribute. The down payments
 * collection is wrapped on first access and cached in a field. The FC and SC rounding amounts and
 * Cancelled are read-only.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, Documents
    {

        public DownPaymentsToDraw DownPaymentsToDraw
        {
            get
            {
                // The wrapper is built lazily: while the field is non-null, every read returns the
                // same cached instance, so the registration below runs only when the wrapper is
                // created.
                if (downpaymentstodraw == null)
                {
                    downpaymentstodraw = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DownPaymentsToDraw>(documents.DownPaymentsToDraw, this);
                    // Registers the wrapper in disposables with a lambda that re-reads the
                    // collection from documents, plus the property name.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = downpaymentstodraw,
                        GetOriginSAPValueMethod = () => documents.DownPaymentsToDraw,
                        NameProperty = "DownPaymentsToDraw"
                    });
                }
                return downpaymentstodraw;
            }
        }

        public double DownPaymentAmountFC
        {
            get
            {
                return documents.DownPaymentAmountFC;

            }
            [Log]
            set
            {
                documents.DownPaymentAmountFC = value;
            }
        }

        public double DownPaymentAmountSC
        {
            get
            {
                return documents.DownPaymentAmountSC;
            }
            [Log]
            set
            {
                documents.DownPaymentAmountSC = value;
            }
        }

        public string OpeningRemarks
        {
            get
            {
                return documents.OpeningRemarks;

            }
            [Log]
            set
            {
                documents.OpeningRemarks = value;
            }
        }

        public string ClosingRemarks
        {
            get
            {
                return documents.ClosingRemarks;

            }
            [Log]
            set
            {
                documents.ClosingRemarks = value;
            }
        }

        public double RoundingDiffAmount
        {
            get
            {
                return documents.RoundingDiffAmount;

            }
            [Log]
            set
            {
                documents.RoundingDiffAmount = value;
            }
        }

        /// <summary>
        /// Only getters exist for the FC and SC rounding amounts, unlike RoundingDiffAmount, which
        /// can also be set.
        /// </summary>
        public double RoundingDiffAmountFC
        {
            get { return documents.RoundingDiffAmountFC; }
        }

        public double RoundingDiffAmountSC
        {
            get { return documents.RoundingDiffAmountSC; }
        }
    
        public BoYesNoEnum Cancelled
        {
            // ConvertEnum maps the SAP enum value to this layer's BoYesNoEnum instead of returning
            // the SAP type.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.Cancelled); }
        }
    }

}
