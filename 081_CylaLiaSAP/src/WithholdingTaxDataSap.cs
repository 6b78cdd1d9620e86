/*
 * Wraps a single SAPbobsCOM.WithholdingTaxData COM object behind the library's WithholdingTaxData
 * interface. Most properties forward each read and write straight to the COM object, with nothing
 * cached, but Token is stored only in the wrapper. UserFields is wrapped on first access and
 * recorded in the inherited disposables collection together with a delegate that fetches the
 * current COM value again. SetCurrentLine and Add call the COM method first and then pass the
 * object and method name to the inherited Execute. DisposeImp releases the COM reference, and
 * Get/SetOriginalSapObject let the base class read or replace the wrapped instance.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute names the SAP COM type this class stands in for, given as the WrapperType
    /// argument.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WithholdingTaxData))]
    class WithholdingTaxDataSap : BaseCOMBridge, WithholdingTaxData, IDisposable, IBaseSap
    {
        /// <summary>
        /// The single reference that every forwarding member reads through; once DisposeImp sets it
        /// to null, any forwarding property or method throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.WithholdingTaxData withholdingtaxdata;


        /// <summary>
        /// Shares storage with the field above; the private setter is used only by DisposeImp, so
        /// outside code can read the COM object but not replace it here.
        /// </summary>
        public SAPbobsCOM.WithholdingTaxData OriginalSapObject
        {
            get
            {
                return withholdingtaxdata;
            }
            private set
            {
                withholdingtaxdata = value;
            }
        }

        /// <summary>
        /// Konstruktor: SAPbobsCOM.WithholdingTaxData
        /// </summary>
        /// <param name="__withholdingtaxdata">referencja do obiektu SAP</param>
        public WithholdingTaxDataSap(SAPbobsCOM.WithholdingTaxData __withholdingtaxdata)
        {
            // The argument is stored without a null check, so a null reference only shows up on
            // the first forwarded access.
            withholdingtaxdata = __withholdingtaxdata;
        }

        /// <summary>
        /// WithholdingTaxData.Token
        /// </summary>
        string token;
        /// <summary>
        /// Backed by a local field and never sent to the COM object, so a value set here is
        /// invisible to SAP and is lost when this wrapper is discarded.
        /// </summary>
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

        /// <summary>
        /// WithholdingTaxData.WTCode
        /// </summary>

        public string WTCode
        {
            get
            {
                // Each read returns the COM object's current value; there is no local copy to go
                // stale.
                return withholdingtaxdata.WTCode;
            }
            set
            {
                withholdingtaxdata.WTCode = value;
            }
        }

        /// <summary>
        /// WithholdingTaxData.WTAmountSys
        /// </summary>

        public double WTAmountSys
        {
            get
            {
                return withholdingtaxdata.WTAmountSys;
            }
            set
            {
                withholdingtaxdata.WTAmountSys = value;
            }
        }

        /// <summary>
        /// WithholdingTaxData.WTAmountFC
        /// </summary>

        public double WTAmountFC
        {
            get
            {
                return withholdingtaxdata.WTAmountFC;
            }
            set
            {
                withholdingtaxdata.WTAmountFC = value;
            }
        }

        /// <summary>
        /// WithholdingTaxData.WTAmount
        /// </summary>

        public double WTAmount
        {
            get
            {
                return withholdingtaxdata.WTAmount;
            }
            set
            {
                withholdingtaxdata.WTAmount = value;
            }
        }

        /// <summary>
        /// WithholdingTaxData.WithholdingType
        /// </summary>

        public string WithholdingType
        {
            get
            {
                // Read-only on this wrapper: only a getter is exposed, unlike WTCode and the
                // amount properties.
                return withholdingtaxdata.WithholdingType;
            }
        }

        /// <summary>
        /// WithholdingTaxData.TaxableAmountinSys
        /// </summary>

        public double TaxableAmountinSys
        {
            get
            {
                return withholdingtaxdata.TaxableAmountinSys;
            }
            set
            {
                withholdingtaxdata.TaxableAmountinSys = value;
            }
        }

        /// <summary>
        /// WithholdingTaxData.TaxableAmountFC
        /// </summary>

        public double TaxableAmountFC
        {
            get
            {
                return withholdingtaxdata.TaxableAmountFC;
            }
            set
            {
                withholdingtaxdata.TaxableAmountFC = value;
            }
        }

        /// <summary>
        /// WithholdingTaxData.TaxableAmount
        /// </summary>

        public double TaxableAmount
        {
            get
            {
                return withholdingtaxdata.TaxableAmount;
            }
            set
            {
                withholdingtaxdata.TaxableAmount = value;
            }
        }

        /// <summary>
        /// WithholdingTaxData.RoundingType
        /// </summary>

        public string RoundingType
        {
            get
            {
                return withholdingtaxdata.RoundingType;
            }
        }

        /// <summary>
        /// WithholdingTaxData.Rate
        /// </summary>

        public double Rate
        {
            get
            {
                return withholdingtaxdata.Rate;
            }
        }

        /// <summary>
        /// WithholdingTaxData.Criteria
        /// </summary>

        public string Criteria
        {
            get
            {
                return withholdingtaxdata.Criteria;
            }
        }

        /// <summary>
        /// WithholdingTaxData.Category
        /// </summary>

        public string Category
        {
            get
            {
                return withholdingtaxdata.Category;
            }
        }

        /// <summary>
        /// WithholdingTaxData.BaseType
        /// </summary>

        public string BaseType
        {
            get
            {
                return withholdingtaxdata.BaseType;
            }
        }

        /// <summary>
        /// WithholdingTaxData.GLAccount
        /// </summary>

        public string GLAccount
        {
            get
            {
                return withholdingtaxdata.GLAccount;
            }
        }

        UserFields userfields;
        /// <summary>
        /// WithholdingTaxData.UserFields
        /// </summary>
        public UserFields UserFields
        {
            get
            {
                // The wrapper is created only on the first read and cached, so every later read
                // returns the same instance rather than wrapping the COM value again.
                if (userfields==null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(withholdingtaxdata.UserFields, this);
                    // The descriptor pairs the cached wrapper with its property name and a lambda
                    // that reads withholdingtaxdata.UserFields when invoked, so after
                    // SetOriginalSapObject it sees the replacement object rather than the one
                    // captured at creation.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return withholdingtaxdata.UserFields; },
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        /// <summary>
        /// WithholdingTaxData.Count
        /// </summary>

        public int Count
        {
            get
            {
                return withholdingtaxdata.Count;
            }
        }

        /// <summary>
        /// WithholdingTaxData.LineNum
        /// </summary>

        public int LineNum
        {
            get
            {
                return withholdingtaxdata.LineNum;
            }
        }

        /// <summary>
        /// WithholdingTaxData.BaseDocEntry
        /// </summary>

        public int BaseDocEntry
        {
            get
            {
                return withholdingtaxdata.BaseDocEntry;
            }
            set
            {
                withholdingtaxdata.BaseDocEntry = value;
            }
        }

        /// <summary>
        /// WithholdingTaxData.BaseDocLine
        /// </summary>

        public int BaseDocLine
        {
            get
            {
                return withholdingtaxdata.BaseDocLine;
            }
            set
            {
                withholdingtaxdata.BaseDocLine = value;
            }
        }

        /// <summary>
        /// WithholdingTaxData.BaseDocType
        /// </summary>

        public int BaseDocType
        {
            get
            {
                return withholdingtaxdata.BaseDocType;
            }
            set
            {
                withholdingtaxdata.BaseDocType = value;
            }
        }

        /// <summary>
        /// WithholdingTaxData.BaseDocumentReference
        /// </summary>

        public int BaseDocumentReference
        {
            get
            {
                return withholdingtaxdata.BaseDocumentReference;
            }
        }

        /// <summary>
        /// WithholdingTaxData.Status
        /// </summary>
        public BoStatus Status
        {
            get
            {
                // The COM status enum is mapped to the library's own BoStatus type, so callers
                // never handle the SAPbobsCOM enum directly.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoStatus>(withholdingtaxdata.Status);
            }
        }

        /// <summary>
        /// WithholdingTaxData.TargetAbsEntry
        /// </summary>

        public int TargetAbsEntry
        {
            get
            {
                return withholdingtaxdata.TargetAbsEntry;
            }
        }

        /// <summary>
        /// WithholdingTaxData.TargetDocumentType
        /// </summary>

        public int TargetDocumentType
        {
            get
            {
                return withholdingtaxdata.TargetDocumentType;
            }
        }




        /// <summary>
        /// WithholdingTaxData.SetCurrentLine
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            // The COM call runs first; if it throws, Execute is never reached for this call.
            // Execute receives the same object through OriginalSapObject along with the method
            // name as a string.
            withholdingtaxdata.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");

        }

        /// <summary>
        /// WithholdingTaxData.Add
        /// </summary>
        public void Add()
        {
            // Same order as SetCurrentLine: the COM Add runs, then Execute is told "Add" was
            // called on the original object.
            withholdingtaxdata.Add();
            Execute(OriginalSapObject, "Add");

        }

        /// <summary>
        /// Zwalnia zasoby
        /// </summary>
        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, so ReleaseCOMObject still
            // receives the live object. Clearing it afterwards makes later forwarded access fail
            // with a null reference instead of reaching a released COM object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            // Returns the same reference as OriginalSapObject, exposed as object for use through
            // the base class.
            return withholdingtaxdata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast through dynamic converts at run time, so an object that cannot be assigned
            // to SAPbobsCOM.WithholdingTaxData fails here with a binder exception rather than at
            // compile time. Every forwarding member then uses the new object.
            withholdingtaxdata = (dynamic)newObject;
        }
    }
}
