/*
 * Wraps a SAPbobsCOM WeightMeasures COM object behind the CylaLia.BaseLayer.DI.WeightMeasures
 * interface, and the plain unit properties read and write straight through to it. Browser and
 * UserFields are wrapped on first read, cached, and registered in the base class's disposables
 * list. GetByKey, Add, Update and Remove take one of two paths, chosen by whether
 * TransactionManager reports a transaction for Token. After each COM call, including both saves,
 * Execute from the base class is called with the COM object and the call's name.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using NLog;
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WeightMeasures))]
    class WeightMeasuresSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WeightMeasures
    {
        /// <summary>
        /// The wrapped COM object. SetOriginalSapObject replaces it and DisposeImp sets it to null,
        /// so the forwarding members act on whatever object is held at the time of the call.
        /// </summary>
        private SAPbobsCOM.WeightMeasures weightmeasures;
        /// <summary>
        /// Passed to TransactionManager by every keyed or writing call; it decides which of the two
        /// execution paths runs.
        /// </summary>
        private string token;
        /// <summary>
        /// Null until Browser is first read, then reused on every later read.
        /// </summary>
        private CylaLia.BaseLayer.DI.DataBrowser browser;
        private CylaLia.BaseLayer.DI.UserFields userfields;

        public SAPbobsCOM.WeightMeasures OriginalSapObject
        {
            get { return weightmeasures; }
            private set { this.weightmeasures = value; } 
        }

        public WeightMeasuresSap(SAPbobsCOM.WeightMeasures __weightmeasures)
            : base()
        {
            this.weightmeasures = __weightmeasures;
        }

        public string Token
        {
            get { return this.token; }
            set 
            { 
                this.token = value; 
            }
        }

        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get 
            {
                // The descriptor's lambda reads weightmeasures when it is invoked, not when it is
                // created, so it follows an object set later through SetOriginalSapObject.
                if (browser == null)
                {
                    this.browser = (CylaLia.BaseLayer.DI.DataBrowser)CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(weightmeasures.Browser, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = this.browser,GetOriginSAPValueMethod=()=>weightmeasures.Browser,NameProperty="Browser"  });
                }
                return browser;
            }
        }


        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get 
            {
                // Built and registered only once, by the same pattern as Browser.
                if (userfields == null)
                {
                    this.userfields = (CylaLia.BaseLayer.DI.UserFields)CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(weightmeasures.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = this.userfields,GetOriginSAPValueMethod=()=>weightmeasures.UserFields,NameProperty="UserFields"  });
                }
                return userfields;
            }
        }


        public int UnitCode
        {
            get { return this.weightmeasures.UnitCode; }
        }

        public string UnitDisplay
        {
            get { return this.weightmeasures.UnitDisplay; }
            set { this.weightmeasures.UnitDisplay = value; }
        }

        public string UnitName
        {
            get { return this.weightmeasures.UnitName; }
            set { this.weightmeasures.UnitName = value; }
        }

        public double UnitWeightinmg
        {
            get { return this.weightmeasures.UnitWeightinmg; }
            set { this.weightmeasures.UnitWeightinmg = value; }
        }

        public void SaveToFile(string bstrFileName)
        {
            // The file is written before Execute is called, so Execute runs only if SaveToFile
            // returns without throwing.
            this.weightmeasures.SaveToFile(bstrFileName);
                Execute(OriginalSapObject, "SaveToFile");
        }

        public void SaveXML(ref string pbstrFileName)
        {
            // The COM call may change pbstrFileName, and the change reaches the caller through
            // ref.
            this.weightmeasures.SaveXML(ref pbstrFileName);
                Execute(OriginalSapObject, "SaveXML");
        }

        public string GetAsXML()
        {
            
                // Unlike the other calls, this one skips both Execute and the transaction check.
                return this.weightmeasures.GetAsXML();
        }

        public bool GetByKey(int lUnitCode)
        {
            
            var tmp = lUnitCode;

            // With a transaction open for Token, the lookup runs inline. Otherwise the same lookup
            // is handed as a lambda to SingleExecutionWithoutTransaction with Token, and its bool
            // result is passed back.
            if (TransactionManager.InTransaction(Token))
            {
                var result = weightmeasures.GetByKey(tmp);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }


            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var result = weightmeasures.GetByKey(tmp);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }, Token);
        }

        public int Add()
        {
            

            if (TransactionManager.InTransaction(Token))
            {
                // The int from the COM Add is returned unchanged, with no check made here.
                var ret= weightmeasures.Add();
                Execute(OriginalSapObject, "Add");
                return ret;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() => { var ret= weightmeasures.Add(); Execute(OriginalSapObject, "Add"); return ret; }, Token);
        }


        public int Update()
        {
            

            if (TransactionManager.InTransaction(Token))
            {
                var ret = weightmeasures.Update();
                Execute(OriginalSapObject, "Update");
                return ret;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() => { var ret = weightmeasures.Update(); Execute(OriginalSapObject, "Update"); return ret; }, Token);
        }


        public int Remove()
        {
            

            if (TransactionManager.InTransaction(Token))
            {
                var ret = weightmeasures.Remove();
                Execute(OriginalSapObject, "Remove");
                return ret;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() => { var ret = weightmeasures.Remove(); Execute(OriginalSapObject, "Remove"); return ret; }, Token);
        }

        /// <summary>
        /// Releases the COM object through Memory.ReleaseCOMObject and then clears the field
        /// through the private setter.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return this.weightmeasures;
        }
        /// <summary>
        /// The cast throws InvalidCastException for an object that is not a
        /// SAPbobsCOM.WeightMeasures. The cached Browser and UserFields wrappers are kept.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.weightmeasures = (SAPbobsCOM.WeightMeasures)newObject;
        }

    }
}
