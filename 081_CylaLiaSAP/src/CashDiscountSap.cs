/*
 * Adapts an SAP DI API CashDiscount COM object to the CylaLia.BaseLayer.DI.CashDiscount interface.
 * Plain properties read and write straight through to the COM object, and yes/no flags are
 * converted between the two enum types in both directions. DiscountLines is wrapped once on first
 * access and registered in disposables. XML loading and file saving call Execute after the COM
 * call, and DisposeImp releases the COM object.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.BaseLayer.DI;
namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CashDiscount))]
    class CashDiscountSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.CashDiscount
    {
        SAPbobsCOM.CashDiscount _CashDiscount;
        public SAPbobsCOM.CashDiscount OriginalSapObject { get=> _CashDiscount; private set => _CashDiscount = value; }
        public CashDiscountSap(SAPbobsCOM.CashDiscount __cashdiscount)
        {
            _CashDiscount = __cashdiscount;
        }
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        string _Token;
        public string Token { get => _Token; set => _Token = value; }
        public string Code { get => _CashDiscount.Code; set => _CashDiscount.Code = value; }
        public string Name { get => _CashDiscount.Name; set => _CashDiscount.Name = value; }
        /// <summary>
        /// The getter converts the COM value to the layer's BoYesNoEnum, and the setter converts
        /// back to SAPbobsCOM.BoYesNoEnum before assigning it.
        /// </summary>
        public BoYesNoEnum ByDate { get => (BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(_CashDiscount.ByDate); set => _CashDiscount.ByDate = (SAPbobsCOM.BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum Freight { get => (BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(_CashDiscount.Freight); set => _CashDiscount.Freight = (SAPbobsCOM.BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>  (value); }
        public BoYesNoEnum Tax { get => (BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(_CashDiscount.Tax); set => _CashDiscount.Tax = (SAPbobsCOM.BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        DiscountLines discountlines;
        public DiscountLines DiscountLines
        {
            get
            {
                // The wrapper is built only on the first read and cached, so later reads return
                // the same instance.
                if (discountlines == null)
                {
                    discountlines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DiscountLines>(_CashDiscount.DiscountLines,this);
                    // Registers the wrapper with a delegate that rereads the property from the COM
                    // object, together with the property's name.
                    disposables.Add(new DisposeDecriptor { BaseObject = discountlines, GetOriginSAPValueMethod = () => _CashDiscount.DiscountLines, NameProperty = "DiscountLines" });
                }
                return discountlines;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            _CashDiscount.ToXMLFile(bstrFileName);
            // Execute is given the COM object and the operation name after the COM call has
            // returned.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// The XML string and schema calls return the COM results directly, without Execute.
        /// </summary>
        public string ToXMLString() => _CashDiscount.ToXMLString();

        public string GetXMLSchema() => _CashDiscount.GetXMLSchema();

        public void FromXMLFile(string bstrFileName)
        {
            _CashDiscount.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            _CashDiscount.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM object first and then clears the reference, so GetOriginalSapObject
            // returns null afterwards.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return _CashDiscount;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Goes through dynamic, so an object that is not a SAPbobsCOM.CashDiscount throws at
            // runtime when it is assigned.
            _CashDiscount = (dynamic)newObject;
        }
    }
}
