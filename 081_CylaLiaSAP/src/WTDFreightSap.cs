/*
 * Adapts an SAP Business One withholding-tax freight object to the CylaLia WTDFreight interface by
 * forwarding each property and XML method to the wrapped COM instance. The UserFields child is
 * wrapped lazily on first read and added to the inherited disposables list. The XML load and save
 * methods call Execute with the method name after the COM call completes. DisposeImp releases the
 * COM object and clears the reference, and SetOriginalSapObject can swap in a new one.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using DisposeDecriptor = CylaLia.SAP.BaseCom.DisposeDecriptor;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WTDFreight))]
    internal class WTDFreightSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WTDFreight
    {
        /// <summary>
        /// Wrapped COM instance that every forwarding member reads; it is null after DisposeImp.
        /// </summary>
        SAPbobsCOM.WTDFreight wtdfreight;
        /// <summary>
        /// Backing value for Token, held only in this wrapper and not passed to the COM object.
        /// </summary>
        string tpm;
        /// <summary>
        /// Cached wrapper for UserFields, built on first access.
        /// </summary>
        CylaLia.BaseLayer.DI.Fields userfields;

        public SAPbobsCOM.WTDFreight OriginalSapObject
        {
            get => wtdfreight;

            private set => wtdfreight = value;
        }

        public WTDFreightSap(SAPbobsCOM.WTDFreight __wtdfreight)
        {
            wtdfreight = __wtdfreight;
        }

        public string Token
        {
            get
            {
                return tpm;
            }
            set
            {
                tpm = value;
            }
        }

        public int FreightCode
        {
            get
            {
                return wtdfreight.FreightCode;
            }
            set
            {
                wtdfreight.FreightCode = value;
            }
        }

        public string WTaxCode
        {
            get
            {
                return wtdfreight.WTaxCode;
            }
            set
            {
                wtdfreight.WTaxCode = value;
            }
        }

        public DateTime EffectiveDateFrom
        {
            get
            {
                return wtdfreight.EffectiveDateFrom;
            }
            set
            {
                wtdfreight.EffectiveDateFrom = value;
            }
        }

        public DateTime EffectiveDateTo
        {
            get
            {
                return wtdfreight.EffectiveDateTo;
            }
            set
            {
                wtdfreight.EffectiveDateTo = value;
            }
        }

        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                // The descriptor stores a delegate that re-reads wtdfreight.UserFields under the
                // name "UserFields", so the registered entry can fetch the current COM value
                // later.
                if (userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(wtdfreight.UserFields, this);
                    this.disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => wtdfreight.UserFields, NameProperty = "UserFields" });
                }

                return userfields;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            wtdfreight.ToXMLFile(bstrFileName);
            // Execute is reached only if the COM call returns without throwing.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // This read-only call returns the COM result directly, without an Execute step.
            return this.wtdfreight.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.wtdfreight.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.wtdfreight.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.wtdfreight.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Clearing the reference makes any forwarding member used after disposal throw a
            // NullReferenceException.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.wtdfreight;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at run time, so an object that cannot convert to
            // WTDFreight throws here.
            this.wtdfreight = (dynamic)newObject;
        }
    }
}
