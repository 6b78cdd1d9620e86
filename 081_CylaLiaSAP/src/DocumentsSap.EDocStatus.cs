/*
 * Exposes a set of document properties by forwarding each get and set straight to the wrapped
 * `documents` object, so values are read and written on it rather than held in this class. Only
 * EDocStatus transforms data, mapping between the base layer's enum and the SAPbobsCOM enum in
 * each direction; the other properties pass values through unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using EDocStatusEnum = CylaLia.BaseLayer.DI.EDocStatusEnum;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Documents, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Both accessors go through Wrapper.ConvertEnum, the getter toward the base layer's
        /// EDocStatusEnum and the setter toward SAPbobsCOM.EDocStatusEnum.
        /// </summary>
        public EDocStatusEnum EDocStatus
        {
            // AttributeExclude removes this getter from the PostSharp Log aspect, as on every
            // getter here.
            [Log(AttributeExclude = true)]
            get { return Wrapper.Wrapper.ConvertEnum<EDocStatusEnum>(documents.EDocStatus); }
            set { documents.EDocStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EDocStatusEnum>(value); }
        }

        public string EDocErrorCode
        {
            [Log(AttributeExclude = true)]
            get { return documents.EDocErrorCode; }
            set { documents.EDocErrorCode = value; }
        }

        public string EDocErrorMessage
        {
            [Log(AttributeExclude = true)]
            get { return documents.EDocErrorMessage; }
            set { documents.EDocErrorMessage = value; }
        }

        /// <summary>
        /// Has no setter, so this property can only read BPLName from the wrapped document;
        /// VATRegNum below is the same.
        /// </summary>
        public string BPLName
        {
            [Log(AttributeExclude = true)]
            get { return documents.BPLName; }
        }

        public string VATRegNum
        {
            [Log(AttributeExclude = true)]
            get { return documents.VATRegNum; }
        }

        public int AnnualInvoiceDeclarationReference
        {
            [Log(AttributeExclude = true)]
            get { return documents.AnnualInvoiceDeclarationReference; }
            set { documents.AnnualInvoiceDeclarationReference = value; }
        }

        public string Supplier
        {
            [Log(AttributeExclude = true)]
            get { return documents.Supplier; }
            set { documents.Supplier = value; }
        }

        public int Releaser
        {
            [Log(AttributeExclude = true)]
            get { return documents.Releaser; }
            set { documents.Releaser = value; }
        }
    }
}
