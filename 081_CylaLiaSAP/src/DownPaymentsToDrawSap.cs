/*
 * Wraps a COM down-payment-to-draw object behind the DownPaymentsToDraw interface, passing
 * property reads and writes straight to the held COM object. Two enum properties convert the COM
 * enum into the wrapper's own enum type through Wrapper.ConvertEnum. The nested details object is
 * wrapped on first access and then registered in disposables. SetCurrentLine and Add call the COM
 * method first and then hand the COM object and the method name to Execute. DisposeImp releases
 * the COM object, and the two OriginalSapObject overrides let the base class read or replace it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute names SAPbobsCOM.DownPaymentsToDraw as the COM type this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.DownPaymentsToDraw))]
    internal class DownPaymentsToDrawSap : BaseCOMBridge, DownPaymentsToDraw
    {
        /// <summary>
        /// Only stored and returned by Token; nothing else in this class reads it.
        /// </summary>
        private System.String token;
        /// <summary>
        /// Every member forwards to this reference, so after DisposeImp sets it to null any further
        /// member access throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.DownPaymentsToDraw downpaymentstodraw;
        /// <summary>
        /// The setter is private, and DisposeImp is its only caller here.
        /// </summary>
        public SAPbobsCOM.DownPaymentsToDraw OriginalSapObject
        {
            get
            {
                return downpaymentstodraw;
            }
            private set
            {
                downpaymentstodraw = value;
            }
        }
        /// <summary>
        /// The argument is stored without a null check, so a null object fails only on the first
        /// member access.
        /// </summary>
        public DownPaymentsToDrawSap(SAPbobsCOM.DownPaymentsToDraw __downpaymentstodraw)
        {
            downpaymentstodraw = __downpaymentstodraw;
        }

        #region DownPaymentsToDraw Members

        public String Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Read live from the COM object on each call and never cached.
        /// </summary>
        public Int32 Count
        {
            get
            {
                return downpaymentstodraw.Count;
            }
        }

        public Int32 DocEntry
        {
            get
            {
                return downpaymentstodraw.DocEntry;
            }
            set
            {
                downpaymentstodraw.DocEntry = value;
            }
        }

        /// <summary>
        /// Read-only here; no setter is exposed even though other amounts have one.
        /// </summary>
        public DateTime PostingDate
        {
            get
            {
                return downpaymentstodraw.PostingDate;
            }
        }

        public DateTime DueDate
        {
            get
            {
                return downpaymentstodraw.DueDate;
            }
        }

        public String Name
        {
            get
            {
                return downpaymentstodraw.Name;
            }
        }

        public String Details
        {
            get
            {
                return downpaymentstodraw.Details;
            }
        }

        public Double AmountToDraw
        {
            get
            {
                return downpaymentstodraw.AmountToDraw;
            }
            set
            {
                downpaymentstodraw.AmountToDraw = value;
            }
        }

        public DownPaymentTypeEnum DownPaymentType
        {
            // The COM enum value is converted into the wrapper's DownPaymentTypeEnum on every
            // read.
            get { return Wrapper.Wrapper.ConvertEnum<DownPaymentTypeEnum>(downpaymentstodraw.DownPaymentType); }
        }

        public Double AmountToDrawFC
        {
            get
            {
                return downpaymentstodraw.AmountToDrawFC;
            }
            set
            {
                downpaymentstodraw.AmountToDrawFC = value;
            }
        }

        public Double AmountToDrawSC
        {
            get
            {
                return downpaymentstodraw.AmountToDrawSC;
            }
            set
            {
                downpaymentstodraw.AmountToDrawSC = value;
            }
        }

        public Int32 RowNum
        {
            get
            {
                return downpaymentstodraw.RowNum;
            }
        }

        public Int32 DocNumber
        {
            get
            {
                return downpaymentstodraw.DocNumber;
            }
        }

        public Double Tax
        {
            get
            {
                return downpaymentstodraw.Tax;
            }
        }

        public Double TaxFC
        {
            get
            {
                return downpaymentstodraw.TaxFC;
            }
        }

        public Double TaxSC
        {
            get
            {
                return downpaymentstodraw.TaxSC;
            }
        }

        public Double GrossAmountToDraw
        {
            get
            {
                return downpaymentstodraw.GrossAmountToDraw;
            }
            set
            {
                downpaymentstodraw.GrossAmountToDraw = value;
            }
        }

        public Double GrossAmountToDrawFC
        {
            get
            {
                return downpaymentstodraw.GrossAmountToDrawFC;
            }
            set
            {
                downpaymentstodraw.GrossAmountToDrawFC = value;
            }
        }

        public Double GrossAmountToDrawSC
        {
            get
            {
                return downpaymentstodraw.GrossAmountToDrawSC;
            }
            set
            {
                downpaymentstodraw.GrossAmountToDrawSC = value;
            }
        }

        public BoYesNoEnum IsGrossLine
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(downpaymentstodraw.IsGrossLine); }
        }
        /// <summary>
        /// Caches the wrapped details object; it stays null until the property is first read.
        /// </summary>
        DownPaymentsToDrawDetails downpaymentstodrawdetails = null;
        public DownPaymentsToDrawDetails DownPaymentsToDrawDetails
        {
            get
            {
                // The wrapper is built only once, so repeated reads return the same instance and
                // add just one entry to disposables.
                if ((downpaymentstodrawdetails == null))
                {
                    downpaymentstodrawdetails = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DownPaymentsToDrawDetails>(downpaymentstodraw.DownPaymentsToDrawDetails, this);
                    // The descriptor stores the wrapper, the property name and a lambda that
                    // rereads the details from the current COM field, so it reaches whatever
                    // object SetOriginalSapObject installed last.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = downpaymentstodrawdetails,
                        GetOriginSAPValueMethod =
                            () => { return downpaymentstodraw.DownPaymentsToDrawDetails; },
                        NameProperty = "DownPaymentsToDrawDetails"
                    });
                }
                return downpaymentstodrawdetails;
            }
        }

        public Int32 DocInternalID
        {
            get
            {
                return downpaymentstodraw.DocInternalID;
            }
        }

        public void SetCurrentLine(Int32 LineNum)
        {
            downpaymentstodraw.SetCurrentLine(LineNum);
            // Execute runs only after the COM call returns; if SetCurrentLine throws, Execute is
            // never reached.
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            downpaymentstodraw.Add();
            // As with SetCurrentLine, the COM Add runs before Execute receives the object and the
            // name "Add".
            Execute(OriginalSapObject, "Add");
        }

        #endregion DownPaymentsToDraw Members

        public override void DisposeImp()
        {
            // Releases the COM object through the property, then clears the field through the
            // private setter.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return downpaymentstodraw;
        }
        /// <summary>
        /// The dynamic value is converted to the COM interface type at run time when it is
        /// assigned. The cached details wrapper is not rebuilt here.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject)
        {
            downpaymentstodraw = newObject;
        }
    }
}
