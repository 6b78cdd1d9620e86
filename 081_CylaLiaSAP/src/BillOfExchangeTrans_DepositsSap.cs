/*
 * Wraps an SAP Business One DI API deposit record for bills of exchange behind the CylaLia DI
 * interface, forwarding each property read and write directly to the wrapped COM object.
 * PostingType is translated between the two enum types in both directions through
 * Wrapper.ConvertEnum. UserFields is wrapped once on first access and added to the disposables
 * collection. SetOriginalSapObject can swap the underlying COM object, and DisposeImp releases it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using NLog;
using SAPbobsCOM;
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;

using Wrapping = CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapping.Wraps(WrapperType = typeof(SAPbobsCOM.BillOfExchangeTrans_Deposits))]
    internal class BillOfExchangeTrans_DepositsSap : BaseCOMBridge ,CylaLia.BaseLayer.DI.BillOfExchangeTrans_Deposits
    {
             
        /// <summary>
        /// Every forwarding property dereferences this field, so once DisposeImp has set it to
        /// null, any property access throws a NullReferenceException.
        /// </summary>
        private SAPbobsCOM.BillOfExchangeTrans_Deposits billofexchangetrans_deposits;

        public SAPbobsCOM.BillOfExchangeTrans_Deposits OriginalSapObject
        {
            get => billofexchangetrans_deposits;
            private set => billofexchangetrans_deposits = value;
        }

        public BillOfExchangeTrans_DepositsSap(SAPbobsCOM.BillOfExchangeTrans_Deposits __billofexchangetrans_deposits)
        {
            
            billofexchangetrans_deposits = __billofexchangetrans_deposits;
            
        }
        
        /// <summary>
        /// Token is kept only on this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        public string Token
        {
            get => token;
            set => token = value;
        }
        
        public string DepositNorm
        {
            get { return billofexchangetrans_deposits.DepositNorm;}
            set { billofexchangetrans_deposits.DepositNorm = value;}
        }
        
        public CylaLia.BaseLayer.DI.BoDepositPostingTypes PostingType
        {
            // The getter converts from the SAP enum to the CylaLia enum, and the setter converts
            // back the other way.
            get { return (CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDepositPostingTypes>( billofexchangetrans_deposits.PostingType));}
            set { billofexchangetrans_deposits.PostingType = (CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDepositPostingTypes>( value));}
        }
        
        public string BankCountry
        {
            get { return billofexchangetrans_deposits.BankCountry;}
            set { billofexchangetrans_deposits.BankCountry = value;}
        }
        
        public string BankAccount
        {
            get { return billofexchangetrans_deposits.BankAccount;}
            set { billofexchangetrans_deposits.BankAccount = value;}
        }
        
        public string BankDepositAccount
        {
            get { return billofexchangetrans_deposits.BankDepositAccount;}
            set { billofexchangetrans_deposits.BankDepositAccount = value;}
        }
        
        public string BankBranch
        {
            get { return billofexchangetrans_deposits.BankBranch;}
            set { billofexchangetrans_deposits.BankBranch = value;}
        }
        
        
        private CylaLia.BaseLayer.DI.UserFields userfields;


        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is created and cached on first access, and later calls return that
                // same instance, even after SetOriginalSapObject has replaced the COM object.
                if (userfields == null){
                    userfields =  CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(billofexchangetrans_deposits.UserFields, this);
                    // The lambda reads UserFields from the field when it is called, so it always
                    // sees whichever COM object is current at that moment.
                    disposables.Add(new DisposeDecriptor() {BaseObject = userfields, GetOriginSAPValueMethod = ()=> {return billofexchangetrans_deposits.UserFields;}, NameProperty ="UserFields"});   
                }
                return userfields;
                
            }
        }

        public override void DisposeImp()
        {
            // The COM object is released first, and only then is the field cleared.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
         
       

        public override object GetOriginalSapObject()
        {
            return billofexchangetrans_deposits;
        }
        
        public override void SetOriginalSapObject(object newObject)
        {
            // Because of the dynamic cast, an incompatible object fails when it is assigned at run
            // time, not at compile time.
            billofexchangetrans_deposits = (dynamic)newObject;
        }
    }
}
