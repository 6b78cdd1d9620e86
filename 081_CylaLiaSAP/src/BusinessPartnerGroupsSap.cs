/*
 * Exposes an SAP Business One BusinessPartnerGroups COM object through the CylaLia DI
 * BusinessPartnerGroups interface. Name and Code are passed straight through to the COM object,
 * and Type is converted between the SAP enum and the DI enum. Browser and UserFields are wrapped
 * lazily and registered in the base class's disposables list. GetByKey, Add, Update and Remove
 * check the Token with TransactionManager to decide whether to call SAP directly or through
 * SingleExecutionWithoutTransaction. After most COM calls, the object and the method name are
 * passed to Execute, and DisposeImp releases the COM object.
 */
using DIBusinessPartnerGroup = CylaLia.BaseLayer.DI.BusinessPartnerGroups;
using DIDataBrowser = CylaLia.BaseLayer.DI.DataBrowser;
using SAPBusinessPartnerGroup = SAPbobsCOM.BusinessPartnerGroups;
using SAPDataBrowser = SAPbobsCOM.DataBrowser;
using BoBusinessPartnerGroupTypes = CylaLia.BaseLayer.DI.BoBusinessPartnerGroupTypes;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using System.Collections.Generic;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute ties this class to the SAP BusinessPartnerGroups COM type that it wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPBusinessPartnerGroup))]
    class BusinessPartnerGroupsSap : BaseCOMBridge, DIBusinessPartnerGroup
    {

        /// <summary>
        /// Returns the same field as GetOriginalSapObject; the private setter exists so DisposeImp
        /// can clear the reference after release.
        /// </summary>
        public SAPBusinessPartnerGroup OriginalSapObject
        {
            get
            {
                return this.businesspartnergroups;
            }
            private set
            {
                this.businesspartnergroups = value;
            }
        }
        private SAPBusinessPartnerGroup businesspartnergroups;


        /// <summary>
        /// Identifies the transaction context that GetByKey, Add, Update and Remove look up in
        /// TransactionManager.
        /// </summary>
        private string token;


        /// <summary>
        /// Cached wrappers, so repeated property reads return one wrapper and register only one
        /// disposable descriptor each.
        /// </summary>
        private DIDataBrowser browser;
        private CylaLia.BaseLayer.DI.UserFields userfields;

        public BusinessPartnerGroupsSap(SAPBusinessPartnerGroup __businesspartnergroups) : base()
        {
            this.businesspartnergroups = __businesspartnergroups;
        }


        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public DIDataBrowser Browser
        {
            get
            {
                if (this.browser == null)
                {
                    // The wrapper is built once, from the COM Browser as it is on first access,
                    // with this object as its owner.
                    this.browser = Wrapper.Wrapper.GetWrapper<SAPDataBrowser>(this.businesspartnergroups.Browser, this);
                    // The descriptor keeps the wrapper, the property name, and a delegate that
                    // reads the current COM Browser again from the wrapped object.
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = this.browser, GetOriginSAPValueMethod = () => this.businesspartnergroups.Browser, NameProperty = "Browser" });

                }
                return this.browser;
            }

        }
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                if (this.userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.businesspartnergroups.UserFields, this);
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = this.userfields, GetOriginSAPValueMethod = () => this.businesspartnergroups.UserFields, NameProperty = "UserFields" });

                }
                return this.userfields;
            }

        }


        /// <summary>
        /// Code has only a getter, so callers cannot assign it through this wrapper.
        /// </summary>
        public int Code
        {
            get
            {
                return this.businesspartnergroups.Code;
            }

        }

        public string Name
        {
            get
            {
                return this.businesspartnergroups.Name;
            }

            set
            {
                this.businesspartnergroups.Name = value;

            }
        }

        public BoBusinessPartnerGroupTypes Type
        {
            get
            {
                // The COM enum is boxed to object because ConvertEnum takes an untyped value and
                // returns the requested enum type.
                return Wrapper.Wrapper.ConvertEnum<BoBusinessPartnerGroupTypes>((object)this.businesspartnergroups.Type);
            }

            set
            {
                // Converts in the opposite direction, from the DI enum back to the SAP enum,
                // before the value is assigned.
                this.businesspartnergroups.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBusinessPartnerGroupTypes>((object)value);

            }
        }


        /// <summary>
        /// Unlike GetByKey, this call is not routed through TransactionManager; the file name goes
        /// straight to SAP before Execute is called.
        /// </summary>
        public void SaveToFile(string bstrFileName)
        {

            businesspartnergroups.SaveToFile(bstrFileName);
            Execute(this.OriginalSapObject, "SaveToFile");
            return;
        }


        public void SaveXML(ref string pbstrFileName)
        {
            businesspartnergroups.SaveXML(ref pbstrFileName);
            Execute(this.OriginalSapObject, "SaveXML");
            return;
        }


        /// <summary>
        /// The only COM method here that neither consults TransactionManager nor calls Execute.
        /// </summary>
        public string GetAsXML()
        {
            string _retval = businesspartnergroups.GetAsXML();
            return _retval;
        }


        public bool GetByKey(int lGroupCode)
        {
            // Inside an open transaction for this Token, the call runs directly; otherwise the
            // same body runs as a single execution under the Token.
            if (TransactionManager.InTransaction(this.Token))
            {
                bool _retval = businesspartnergroups.GetByKey(lGroupCode);
                Execute(this.OriginalSapObject, "GetByKey");
                return _retval;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    bool _retval = businesspartnergroups.GetByKey(lGroupCode);
                    Execute(this.OriginalSapObject, "GetByKey");
                    return _retval;
                }, this.Token);
            }
        }


        /// <summary>
        /// Returns SAP's integer result unchanged, whichever branch runs; Update and Remove follow
        /// the same two-branch pattern.
        /// </summary>
        public int Add()
        {
            if (TransactionManager.InTransaction(this.Token))
            {
                int _retval = businesspartnergroups.Add();
                Execute(this.OriginalSapObject, "Add");
                return _retval;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int _retval = businesspartnergroups.Add();
                    Execute(this.OriginalSapObject, "Add");
                    return _retval;
                }, this.Token);
            }
        }


        public int Update()
        {
            if (TransactionManager.InTransaction(this.Token))
            {
                int _retval = businesspartnergroups.Update();
                Execute(this.OriginalSapObject, "Update");
                return _retval;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int _retval = businesspartnergroups.Update();
                    Execute(this.OriginalSapObject, "Update");
                    return _retval;
                }, this.Token);
            }
        }


        public int Remove()
        {
            if (TransactionManager.InTransaction(this.Token))
            {
                int _retval = businesspartnergroups.Remove();
                Execute(this.OriginalSapObject, "Remove");
                return _retval;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int _retval = businesspartnergroups.Remove();
                    Execute(this.OriginalSapObject, "Remove");
                    return _retval;
                }, this.Token);
            }
        }

        /// <summary>
        /// The reference is cleared only if ReleaseCOMObject succeeds; the catch rethrows, so any
        /// failure propagates unchanged.
        /// </summary>
        public override void DisposeImp()
        {
            try
            {
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
            }
            catch (Exception) { throw; }
        }

        #region Assign

        public override object GetOriginalSapObject()
        {
            return businesspartnergroups;
        }

        /// <summary>
        /// The dynamic cast defers the type check to run time, so an object that is not a
        /// BusinessPartnerGroups fails at this assignment.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            businesspartnergroups = (dynamic)newObject;
        }
        #endregion


    }
}
