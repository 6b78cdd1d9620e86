/*
 * Wraps an SAPbobsCOM.CurrencyRestrictions COM collection behind the CurrencyRestrictions
 * interface, passing property reads and writes straight to the held COM object. The two
 * BoYesNoEnum types are mapped to each other through Wrapper.ConvertEnum. UserFields is wrapped
 * lazily and recorded in the inherited disposables list. Add and SetCurrentLine call the COM
 * method first and then pass the call name to the inherited Execute. DisposeImp releases the COM
 * object and clears the reference, so the wrapper is not usable after disposal.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CurrencyRestrictions))]
    class CurrencyRestrictionsSap : BaseCOMBridge, CurrencyRestrictions
    {
        /// <summary>
        /// Every member reads this reference. SetOriginalSapObject can replace it, so later calls
        /// go to the new COM object.
        /// </summary>
        SAPbobsCOM.CurrencyRestrictions currencyrestrictions;
        public SAPbobsCOM.CurrencyRestrictions OriginalSapObject
        {
            get
            {
                return currencyrestrictions;
            }
            private set
            {
                currencyrestrictions = value;
            }
        }

        public CurrencyRestrictionsSap(SAPbobsCOM.CurrencyRestrictions __currencyrestrictions)
        {

            currencyrestrictions = __currencyrestrictions;


        }
        string token;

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
        public int Count
        {
            get
            {
                return (int)currencyrestrictions.Count;
            }
        }
        private UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                // The wrapper is built on first access only, and later reads return the same
                // instance.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.currencyrestrictions.UserFields, this);
                    // The delegate re-reads UserFields from whatever COM object is held when it
                    // runs, not the one present at creation.
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return this.currencyrestrictions.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        public string PaymentMethodCode
        {
            get
            {
                return currencyrestrictions.PaymentMethodCode;
            }
        }
        public string CurrencyCode
        {
            get
            {
                return currencyrestrictions.CurrencyCode;
            }
            set
            {
                currencyrestrictions.CurrencyCode = value;

            }
        }
        public string CurrencyName
        {
            get
            {
                return currencyrestrictions.CurrencyName;
            }
        }
        public BoYesNoEnum Choose
        {
            get
            {
                // The value is boxed to object so that ConvertEnum can map between the SAP enum
                // and the local enum.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((object)currencyrestrictions.Choose);
            }
            set
            {
                currencyrestrictions.Choose = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);

            }
        }
        public void Add()
        {

            currencyrestrictions.Add();



            // Execute is reached only if the COM Add call returns without throwing.
            this.Execute(OriginalSapObject, "Add");
        }
        public void SetCurrentLine(int LineNum)
        {

            currencyrestrictions.SetCurrentLine(LineNum);



            this.Execute(OriginalSapObject, "SetCurrentLine");
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Goes through the private setter, which clears the backing field.
            OriginalSapObject = null;

        }
        public override object GetOriginalSapObject()
        {
            return currencyrestrictions;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked only at run time, so an object of another type fails on
            // this assignment.
            currencyrestrictions = (dynamic)newObject;
        }

    }
}
