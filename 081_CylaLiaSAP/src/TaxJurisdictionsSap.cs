/*
 * Wraps an SAP DI API TaxJurisdictions COM object behind the CylaLia.BaseLayer.DI.TaxJurisdictions
 * interface, and most properties read or write the wrapped object directly. The UserFields child
 * is wrapped only when first read, and is then registered in the inherited disposables list with a
 * callback that fetches it again from the COM object. SetCurrentLine and Add call the COM method
 * first and then hand the object and the operation name to the inherited Execute. DisposeImp
 * releases the COM object and clears the reference, so most members fail with a null reference
 * afterwards.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxJurisdictions))]
    [Log]
    class TaxJurisdictionsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxJurisdictions
    {
        SAPbobsCOM.TaxJurisdictions taxjurisdictions;
        /// <summary>
        /// This property, GetOriginalSapObject and SetOriginalSapObject all share one field, so an
        /// object set through SetOriginalSapObject is the one every forwarding property uses next.
        /// </summary>
        public SAPbobsCOM.TaxJurisdictions OriginalSapObject { get { return taxjurisdictions; } private set { taxjurisdictions = value; } }

        public TaxJurisdictionsSap(SAPbobsCOM.TaxJurisdictions __taxjurisdictions)
        {
            taxjurisdictions = __taxjurisdictions;
        }

        /// <summary>
        /// The Token value is kept only in this field and is never passed to the COM object.
        /// </summary>
        string rqp;
        public string Token
        {
            get
            {
                return rqp;
            }
            set
            {
                rqp = value;
            }
        }

        public string JurisdictionCode
        {
            get
            {
                return taxjurisdictions.JurisdictionCode;
            }
            set
            {
                taxjurisdictions.JurisdictionCode = value;
            }
        }

        public int JurisdictionType
        {
            get
            {
                return taxjurisdictions.JurisdictionType;
            }
            set
            {
                taxjurisdictions.JurisdictionType = value;
            }
        }

        public double TaxAmount
        {
            get
            {
                return taxjurisdictions.TaxAmount;
            }
            set
            {
                taxjurisdictions.TaxAmount = value;
            }
        }

        /// <summary>
        /// TaxAmountSC, TaxAmountFC and TaxRate have getters only here, so of the tax amounts only
        /// TaxAmount can be written through this wrapper.
        /// </summary>
        public double TaxAmountSC
        {
            get
            {
                return taxjurisdictions.TaxAmountSC;
            }
        }

        public double TaxAmountFC
        {
            get
            {
                return taxjurisdictions.TaxAmountFC;
            }
        }

        public double TaxRate
        {
            get
            {
                return taxjurisdictions.TaxRate;
            }
        }

        public int Count
        {
            get
            {
                return taxjurisdictions.Count;
            }
        }

        CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built only once, and later reads return the cached instance, so
                // the disposables list gets a single descriptor for UserFields.
                if (userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(taxjurisdictions.UserFields, this);
                    // The delegate reads taxjurisdictions when it is invoked, not now, so after
                    // SetOriginalSapObject it yields the new object's UserFields.
                    this.disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return taxjurisdictions.UserFields; },
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        public int DocEntry
        {
            get
            {
                return taxjurisdictions.DocEntry;
            }
        }

        public int LineNumber
        {
            get
            {
                return taxjurisdictions.LineNumber;
            }
            set
            {
                taxjurisdictions.LineNumber = value;
            }
        }

        public int RowSequence
        {
            get
            {
                return taxjurisdictions.RowSequence;
            }
        }

        /// <summary>
        /// The External properties map to the COM object's ExternalCalc names, and only the rate
        /// and the base amount have setters.
        /// </summary>
        public double ExternalTaxRate
        {
            get
            {
                return taxjurisdictions.ExternalCalcTaxRate;

            }
            set
            {
                taxjurisdictions.ExternalCalcTaxRate = value;
            }
        }

        public double ExternalTaxAmount
        {
            get
            {
                return taxjurisdictions.ExternalCalcTaxAmount;
            }
            set
            {
                taxjurisdictions.ExternalCalcTaxAmount = value;
            }
        }

        public double ExternalTaxAmountFC
        {
            get
            {
                return taxjurisdictions.ExternalCalcTaxAmountFC;
            }
        }

        public double ExternalTaxAmountSC
        {
            get
            {
                return taxjurisdictions.ExternalCalcTaxAmountSC;
            }
        }

        public void SetCurrentLine(int LineNum)
        {
            // Execute runs only after the COM call returns, so if SetCurrentLine throws, Execute
            // is skipped.
            taxjurisdictions.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            taxjurisdictions.Add();
            // Add follows the same order: the COM call first, then Execute with the name "Add".
            Execute(OriginalSapObject, "Add");
        }

        public override void DisposeImp()
        {
            // After this the field is null, so most later property reads or writes throw a
            // NullReferenceException.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxjurisdictions;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            taxjurisdictions = (SAPbobsCOM.TaxJurisdictions)newObject;
        }
    }
}
