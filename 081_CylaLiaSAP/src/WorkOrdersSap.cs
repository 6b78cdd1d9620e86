/*
 * Adapts an SAP Business One DI API work order COM object to the base layer's WorkOrders
 * interface, with every member reading or writing through one wrapped SAPbobsCOM.WorkOrders field.
 * Scalar properties forward straight to that object and convert enums with ConvertEnum in both
 * directions. Browser, Lines and UserFields are wrapped lazily on first access and registered in
 * the inherited disposables collection. Add, GetByKey and Update run inline when Token is in a
 * transaction and otherwise go through TransactionManager.SingleExecutionWithoutTransaction. Each
 * then passes the raw object and its own name to the inherited Execute. DisposeImp releases the
 * COM object and clears the reference.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using sap = SAPbobsCOM;
using cbl = CylaLia.BaseLayer;
using cbd = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(sap.WorkOrders))]
    class WorkOrdersSap : BaseCOMBridge, cbd.WorkOrders
    {
        /// <summary>
        /// Every member dereferences this field, so once DisposeImp sets it to null no property or
        /// method of this wrapper may be used.
        /// </summary>
        private sap.WorkOrders workorders;
        public sap.WorkOrders OriginalSapObject
        {
            get { return workorders; }
            private set { workorders = value; }
        }
        public WorkOrdersSap(sap.WorkOrders __workorders) : base()
        {
            workorders = __workorders;
        }
        /// <summary>
        /// Backing store for Token, which is the key that Add, GetByKey and Update pass to
        /// TransactionManager; set it before calling those methods so they join the intended
        /// transaction.
        /// </summary>
        string tmw;
        public string Token
        {
            get
            {
                return tmw;
            }

            set
            {
                tmw = value;
            }
        }

        #region Properties
        cbd.DataBrowser browser;
        public cbd.DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    // The wrapper is cached, so later reads return the same instance and add only
                    // one descriptor. The lambda reads workorders.Browser when it is invoked, not
                    // now, so it sees whatever object the field holds at that time.
                    browser = Wrapper.Wrapper.GetWrapper(workorders.Browser, this); disposables.Add(new DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => { return workorders.Browser; }, NameProperty = "Browser" });
                }
                return browser;
            }
        }
        cbd.WorkOrder_Lines lines;
        public cbd.WorkOrder_Lines Lines
        {
            get
            {
                if (lines == null)
                {
                    // Same lazy pattern as Browser: one wrapper per instance for the line
                    // collection, plus a descriptor whose lambda re-reads workorders.Lines on
                    // demand.
                    lines = Wrapper.Wrapper.GetWrapper(workorders.Lines, this); disposables.Add(new DisposeDecriptor { BaseObject = lines, GetOriginSAPValueMethod = () => { return workorders.Lines; }, NameProperty = "Lines" });
                }
                return lines;
            }
        }
        public cbd.BoWorkOrderStat Status
        {
            get
            {
                // ConvertEnum maps the SAP enum to the base-layer enum here, and the setter maps
                // the other way before assigning.
                return workorders.Status.ConvertEnum<cbd.BoWorkOrderStat>();
            }

            set
            {
                workorders.Status = value.ConvertEnum<sap.BoWorkOrderStat>();
            }
        }
        /// <summary>
        /// There is no setter, so cancellation can only change through Cancel().
        /// </summary>
        public cbd.BoYesNoEnum Canceled
        {
            get
            {
                return workorders.Canceled.ConvertEnum<cbd.BoYesNoEnum>();
            }
        }
        public DateTime OrderDate
        {
            get
            {
                return workorders.OrderDate;
            }

            set
            {
                workorders.OrderDate = value;
            }
        }
        public DateTime WorkStartDate
        {
            get
            {
                return workorders.WorkStartDate;
            }

            set
            {
                workorders.WorkStartDate = value;
            }
        }
        public DateTime ExpectedCompletionDate
        {
            get
            {
                return workorders.ExpectedCompletionDate;
            }

            set
            {
                workorders.ExpectedCompletionDate = value;
            }
        }
        public DateTime WorkFinishDate
        {
            get
            {
                return workorders.WorkFinishDate;
            }

            set
            {
                workorders.WorkFinishDate = value;
            }
        }
        public string ReceiverName
        {
            get
            {
                return workorders.ReceiverName;
            }

            set
            {
                workorders.ReceiverName = value;
            }
        }
        public string OrdererCode
        {
            get
            {
                return workorders.OrdererCode;
            }

            set
            {
                workorders.OrdererCode = value;
            }
        }
        public string OrdererName
        {
            get
            {
                return workorders.OrdererName;
            }

            set
            {
                workorders.OrdererName = value;
            }
        }
        public string CustomerRefNo
        {
            get
            {
                return workorders.CustomerRefNo;
            }

            set
            {
                workorders.CustomerRefNo = value;
            }
        }
        /// <summary>
        /// OrderTotal, TotalCurrency, InstructionNumber, FinancialPeriod and OrderNum have getters
        /// only, so callers can read these values from the SAP object but never assign them through
        /// this wrapper.
        /// </summary>
        public double OrderTotal
        {
            get
            {
                return workorders.OrderTotal;
            }
        }
        public string TotalCurrency
        {
            get
            {
                return workorders.TotalCurrency;
            }
        }
        public DateTime GenerationTime
        {
            get
            {
                return workorders.GenerationTime;
            }

            set
            {
                workorders.GenerationTime = value;
            }
        }
        public string Comment
        {
            get
            {
                return workorders.Comment;
            }

            set
            {
                workorders.Comment = value;
            }
        }
        public int InstructionNumber
        {
            get
            {
                return workorders.InstructionNumber;
            }
        }
        public int ContactPerson
        {
            get
            {
                return workorders.ContactPerson;
            }

            set
            {
                workorders.ContactPerson = value;
            }
        }
        public int Series
        {
            get
            {
                return workorders.Series;
            }

            set
            {
                workorders.Series = value;
            }
        }
        public string ActiveAccountCode
        {
            get
            {
                return workorders.ActiveAccountCode;
            }

            set
            {
                workorders.ActiveAccountCode = value;
            }
        }
        public double WorkSum
        {
            get
            {
                return workorders.WorkSum;
            }

            set
            {
                workorders.WorkSum = value;
            }
        }
        public string JournalRemarks
        {
            get
            {
                return workorders.JournalRemarks;
            }

            set
            {
                workorders.JournalRemarks = value;
            }
        }
        public int PriceListNum
        {
            get
            {
                return workorders.PriceListNum;
            }

            set
            {
                workorders.PriceListNum = value;
            }
        }
        public int FinancialPeriod
        {
            get
            {
                return workorders.FinancialPeriod;
            }
        }
        cbd.UserFields userfields;
        public cbd.UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // Lazily wraps the user-defined fields once and registers a descriptor that
                    // fetches workorders.UserFields afresh when invoked.
                    userfields = Wrapper.Wrapper.GetWrapper(workorders.UserFields, this); disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => { return workorders.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        public int OrderNum
        {
            get
            {
                return workorders.OrderNum;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Returns the DI API's int result code unchanged (0 on success). Inside a transaction the
        /// call runs inline. Otherwise the same steps are handed as a lambda to
        /// SingleExecutionWithoutTransaction together with Token. In both paths Execute runs after
        /// workorders.Add and before the result is returned.
        /// </summary>
        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var res = workorders.Add();
                Execute(OriginalSapObject, nameof(Add));
                return res;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() => { var res = workorders.Add(); Execute(OriginalSapObject, nameof(Add)); return res; }, Token);
        }
        /// <summary>
        /// Loads the record with key WkoKey into the wrapped object and returns whether it was
        /// found. It uses the same transaction-or-single-execution split as Add, with Execute
        /// following the SAP call.
        /// </summary>
        public bool GetByKey(int WkoKey)
        {
            if (TransactionManager.InTransaction(Token))
            {
                var res = workorders.GetByKey(WkoKey);
                Execute(OriginalSapObject, nameof(GetByKey));
                return res;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction<bool>(() => { var res = workorders.GetByKey(WkoKey); Execute(OriginalSapObject, nameof(GetByKey)); return res; }, Token);
        }
        /// <summary>
        /// Writes the wrapped object's current field values back. This usually follows GetByKey,
        /// which loads the record, and it uses the same two paths as Add.
        /// </summary>
        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var res = workorders.Update();
                Execute(OriginalSapObject, nameof(Update));
                return res;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() => { var res = workorders.Update(); Execute(OriginalSapObject, nameof(Update)); return res; }, Token);
        }
        /// <summary>
        /// This call does not go through TransactionManager. The ref parameter lets the SAP call
        /// hand a changed file name back to the caller, and Execute runs afterwards.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            workorders.SaveXML(ref FileName);
            Execute(OriginalSapObject, nameof(SaveXML));
        }
        /// <summary>
        /// Cancel and GetAsXML call the SAP object directly, with neither TransactionManager nor
        /// Execute involved.
        /// </summary>
        public int Cancel()
        {
            return workorders.Cancel();
        }
        public string GetAsXML()
        {
            return workorders.GetAsXML();
        }
        /// <summary>
        /// Like SaveXML, this bypasses TransactionManager and calls Execute after the SAP call
        /// returns.
        /// </summary>
        public void SaveToFile(string FileName)
        {
            workorders.SaveToFile(FileName);
            Execute(OriginalSapObject, nameof(SaveToFile));
        }
        #endregion
        #region IBaseSap impl

        /// <summary>
        /// Releases the underlying COM object, then nulls it through the private setter. The child
        /// wrappers are not touched here.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);

            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return workorders;
        }
      
        /// <summary>
        /// The dynamic cast performs the conversion to sap.WorkOrders at run time, so passing an
        /// object of any other type throws at this assignment. Already cached Browser, Lines and
        /// UserFields wrappers keep the objects they were created from, but the descriptor lambdas
        /// will read from the new object.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            workorders = (dynamic)newObject;
        }
        #endregion

    }
}
