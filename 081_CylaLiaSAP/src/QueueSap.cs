/*
 * QueueSap adapts an SAPbobsCOM.Queue COM object to the CylaLia.BaseLayer.DI.Queue interface. Its
 * scalar properties pass straight through to the COM object, and Inactive is converted between the
 * two BoYesNoEnum types. The child objects QueueMembers, UserFields and Browser are wrapped on
 * first access and registered in the inherited disposables list. Add, Update, Remove and GetByKey
 * run directly when Token is already in a transaction and otherwise run through
 * SingleExecutionWithoutTransaction; each passes its method name to Execute. DisposeImp releases
 * the COM object, and the GetOriginalSapObject and SetOriginalSapObject overrides let the base
 * class read or replace it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Queue))]
    class QueueSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Queue
    {
        /// <summary>
        /// Every member reads or writes this COM object, and it becomes null once DisposeImp has
        /// run.
        /// </summary>
        SAPbobsCOM.Queue queue;

        /// <summary>
        /// The private setter exists so that DisposeImp can clear the field through the property.
        /// </summary>
        public SAPbobsCOM.Queue OriginalSapObject { get => queue; private set => queue = value; }
        //ORG:Queue
        public QueueSap(SAPbobsCOM.Queue __queue)
        {
            queue = __queue;
        }

        /// <summary>
        /// The constructor does not set this, so a caller assigns Token before calling Add, Update,
        /// Remove or GetByKey, which give it to TransactionManager.
        /// </summary>
        string token;

        public string Token { get => token; set => token = value; }


        //CLASSREFORG:SAPbobsCOM.Queue::string QueueID{get set}
        public string QueueID
        {
            get => queue.QueueID;
            set => queue.QueueID = value;
        }

        //CLASSREFORG:SAPbobsCOM.Queue::Description
        public string Description
        {
            get => queue.Description;
            set => queue.Description = value;
        }

        //CLASSREFORG:SAPbobsCOM.Queue::Inactive
        public CylaLia.BaseLayer.DI.BoYesNoEnum Inactive
        {
            // The BaseLayer and SAP enums are separate types, so both directions go through
            // ConvertEnum rather than a direct cast.
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(queue.Inactive);
            set => queue.Inactive = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        //CLASSREFORG:SAPbobsCOM.Queue::QueueManager
        public int QueueManager
        {
            get => queue.QueueManager;
            set => queue.QueueManager = value;
        }

        //CLASSREFORG:SAPbobsCOM.Queue::QueueEmail
        public string QueueEmail
        {
            get => queue.QueueEmail;
            set => queue.QueueEmail = value;
        }

        CylaLia.BaseLayer.DI.QueueMembers queuemembers;
        //CLASSREFORG:SAPbobsCOM.Queue::QueueMembers.
        public CylaLia.BaseLayer.DI.QueueMembers QueueMembers
        {
            get
            {
                // The wrapper is built once and cached, so repeated reads return the same instance
                // and register it for disposal only once.
                if (queuemembers == null)
                {
                    queuemembers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.QueueMembers>(queue.QueueMembers, this);
                    // The getter lambda reads the queue field when it is invoked, not now, so it
                    // yields the current COM child even after SetOriginalSapObject has replaced
                    // the queue.
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = queuemembers,
                        GetOriginSAPValueMethod = () => queue.QueueMembers,
                        NameProperty = "QueueMembers"
                    });
                }
                return queuemembers;
            }
        }

        CylaLia.BaseLayer.DI.UserFields userfields;
        //CLASSREFORG:SAPbobsCOM.Queue::UserFields.
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // UserFields follows the same lazy wrap-and-register pattern as QueueMembers.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(queue.UserFields, this);
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => queue.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        CylaLia.BaseLayer.DI.DataBrowser browser;
        //CLASSREFORG:SAPbobsCOM.Queue::DataBrowser.
        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    // The DI property is named Browser, but it wraps the SAP DataBrowser object.
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(queue.Browser, this);
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => queue.Browser,
                        NameProperty = "Browser"
                    });
                }
                return browser;
            }
        }


        //FUNREFORG:SAPbobsCOM.Queue::int Add()
        public int Add()
        {
            // Inside an open transaction the COM call runs immediately; otherwise the same work is
            // handed to TransactionManager for a one-off execution.
            if (TransactionManager.InTransaction(Token))
            {
                int ret = queue.Add();
                // Execute runs after the COM call, with the raw object and the method name, and
                // its result is ignored; ret keeps the SAP code, where 0 means success.
                Execute(OriginalSapObject, nameof(queue.Add));
                return ret;
            }
            // Add returns whatever value SingleExecutionWithoutTransaction returns for this
            // lambda.
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int ret = queue.Add();
                Execute(OriginalSapObject, nameof(queue.Add));
                return ret;
            }, Token);
        }

        //FUNREFORG:SAPbobsCOM.Queue::int Update()
        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                // Update mirrors Add: the same transaction branch and the same Execute call after
                // the COM update.
                int ret = queue.Update();
                Execute(OriginalSapObject, nameof(queue.Update));
                return ret;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int ret = queue.Update();
                Execute(OriginalSapObject, nameof(queue.Update));
                return ret;
            }, Token);
        }

        //FUNREFORG:SAPbobsCOM.Queue::int Remove()
        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                // Remove follows the same pattern; the SAP return code is passed back unchanged.
                int ret = queue.Remove();
                Execute(OriginalSapObject, nameof(queue.Remove));
                return ret;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int ret = queue.Remove();
                Execute(OriginalSapObject, nameof(queue.Remove));
                return ret;
            }, Token);
        }

        //FUNREFORG:SAPbobsCOM.Queue::bool GetByKey(string bstrQueueID)
        public bool GetByKey(string bstrQueueID)
        {
            if (TransactionManager.InTransaction(Token))
            {
                // GetByKey loads the record with the given ID into the COM object and returns
                // false if none is loaded; it also goes through the transaction check.
                bool ret = queue.GetByKey(bstrQueueID);
                Execute(OriginalSapObject, nameof(queue.GetByKey));
                return ret;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                bool ret = queue.GetByKey(bstrQueueID);
                Execute(OriginalSapObject, nameof(queue.GetByKey));
                return ret;
            }, Token);
        }

        //CLASSREFORG:SAPbobsCOM.Queue::SaveXML(ref string FileName)
        public void SaveXML(ref string FileName)
        {
            // FileName is passed by ref, so any change the COM call makes to it reaches the
            // caller. This method bypasses TransactionManager.
            queue.SaveXML(ref FileName);
            Execute(OriginalSapObject, nameof(queue.SaveXML));
        }

        //CLASSREFORG:SAPbobsCOM.Queue::GetAsXML()
        public string GetAsXML()
        {
            // GetAsXML only reads, so it neither calls Execute nor checks the transaction.
            return queue.GetAsXML();
        }

        //CLASSREFORG:SAPbobsCOM.Queue::SaveToFile(string FileName)
        public void SaveToFile(string FileName)
        {
            queue.SaveToFile(FileName);
            Execute(OriginalSapObject, nameof(queue.SaveToFile));
        }
        /// <summary>
        /// The cached child wrappers are not released here; they are tracked separately in
        /// disposables.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return queue;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast means a wrong object type fails only at runtime, when it is
            // assigned to the Queue field.
            queue = (dynamic)newObject;
        }
    }
}
