/*
 * Exposes bank account key and address properties by passing each get and set straight through to
 * the bpbankaccounts field, so the values live on that object and not in this class. Only
 * UserFields keeps state here: it is wrapped on first read and then registered in disposables.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class BPBankAccountsSap : BaseCom.BaseCOMBridge, BPBankAccounts
    {
        public string BankCode
        {
            get
            {
                return bpbankaccounts.BankCode;
            }

            set
            {
                bpbankaccounts.BankCode = value;
            }
        }

        public string AccountNo
        {
            get
            {
                return bpbankaccounts.AccountNo;
            }

            set
            {
                bpbankaccounts.AccountNo = value;
            }
        }

        public string UserNo1
        {
            get
            {
                return bpbankaccounts.UserNo1;
            }

            set
            {
                bpbankaccounts.UserNo1 = value;
            }
        }

        public int InternalKey
        {
            get
            {
                return bpbankaccounts.InternalKey;
            }

            set
            {
                bpbankaccounts.InternalKey = value;
            }
        }

        public string BuildingFloorRoom
        {
            get
            {
                return bpbankaccounts.BuildingFloorRoom;
            }

            set
            {
                bpbankaccounts.BuildingFloorRoom = value;
            }
        }

        /// <summary>
        /// Read-only, because the count comes from bpbankaccounts and no setter is offered here.
        /// </summary>
        public int Count
        {
            get
            {
                return bpbankaccounts.Count;
            }
        }

        public UserFields UserFields
        {
            get
            {
                // Wraps only on the first read; later reads return the same cached wrapper, so
                // disposables gets a single entry.
                if (userfields == null)
                {
                    userfields = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(bpbankaccounts.UserFields, this);
                    // The lambda reads bpbankaccounts.UserFields again each time it is called,
                    // rather than reusing the value wrapped here.
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => bpbankaccounts.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }

        }
    }
}
