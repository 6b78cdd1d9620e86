/*
 * Wraps an SAP Business One CreditLine COM object so it can be used through the base layer's
 * CreditLine interface. Nearly all properties read straight through to the wrapped object. The XML
 * file and string loaders, and the XML file writer, call the SAP object and then the base bridge's
 * Execute. DisposeImp releases the COM object, and the original-object accessors let the base
 * class read or swap it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType=typeof(SAPbobsCOM.CreditLine))]
    class CreditLineSap:BaseCOMBridge,CylaLia.BaseLayer.DI.CreditLine
    {
        SAPbobsCOM.CreditLine creditline;
        /// <summary>
        /// Holds Token only in this wrapper and never writes it to the SAP object.
        /// </summary>
        private string kte;
        public SAPbobsCOM.CreditLine OriginalSapObject { get => creditline; private set => creditline = value; }

        public CreditLineSap(SAPbobsCOM.CreditLine __creditline):base()
        {
            this.creditline = __creditline;
        }

        public string Token { get => this.kte; set => this.kte = value; }
        /// <summary>
        /// AbsId is the one SAP-backed property with a setter, and it writes straight to the COM
        /// object.
        /// </summary>
        public int AbsId { get => this.creditline.AbsId; set => this.creditline.AbsId = value; }

        public int CreditCard => this.creditline.CreditCard;

        public string VoucherNumber => this.creditline.VoucherNumber;

        public int PaymentMethodCode => this.creditline.PaymentMethodCode;

        public DateTime PayDate => this.creditline.PayDate;

        /// <summary>
        /// ConvertEnum maps SAP's yes/no enum onto the base layer's enum. Transferred works the
        /// same way.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Deposited => this.creditline.Deposited.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>();

        public int NumOfPayments => this.creditline.NumOfPayments;

        public string Customer => this.creditline.Customer;

        public string Reference => this.creditline.Reference;

        public CylaLia.BaseLayer.DI.BoYesNoEnum Transferred => this.creditline.Transferred.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>();

        public double Total => this.creditline.Total;

        public string CreditCurrency => this.creditline.CreditCurrency;

        public void ToXMLFile(string bstrFileName)
        {
            this.creditline.ToXMLFile(bstrFileName);
            // After the SAP call, the wrapped object and the method name go to the base Execute.
            // ToXMLString and GetXMLSchema skip this step.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var result= this.creditline.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            var result = this.creditline.GetXMLSchema();
            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.creditline.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.creditline.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM object and then clears the field, so any later property read on
            // this wrapper throws a null reference.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.creditline;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked only at run time, so an object that is not a CreditLine
            // fails when it is assigned.
            this.creditline = (dynamic)newObject;
        }
    }
}
