/*
 * Wraps a SAP Business One DI API bank statement COM object behind the
 * CylaLia.BaseLayer.DI.BankStatement interface. Most properties read or write straight through to
 * the held COM object, while Status and Imported convert the COM enums with Wrapper.ConvertEnum.
 * The rows collection is wrapped on first access and registered in the inherited disposables list.
 * XML loading and file export forward to the COM object and then call the base Execute with the
 * method name. DisposeImp releases the COM object and clears the reference.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BankStatement))]
    class BankStatementSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BankStatement
    {
        /// <summary>
        /// Every property and method reads this field, so once DisposeImp sets it to null, any
        /// later member access throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.BankStatement bankstatement;
        public SAPbobsCOM.BankStatement OriginalSapObject
        {
            get { return bankstatement; }
            // The setter is private so that only DisposeImp can clear the held object through this
            // property.
            private set => bankstatement = value;
        }
        public BankStatementSap(SAPbobsCOM.BankStatement __bankstatement)
        {
            bankstatement = __bankstatement;
        }

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token = null;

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

        /// <summary>
        /// There is no setter, so callers can only read the number the COM object reports.
        /// </summary>
        public int InternalNumber
        {
            get { return bankstatement.InternalNumber; }
        }

        public int BankAccountKey
        {
            get { return bankstatement.BankAccountKey; }
            set { bankstatement.BankAccountKey = value; }
        }

        public string StatementNumber
        {
            get { return bankstatement.StatementNumber; }
            set { bankstatement.StatementNumber = value; }
        }

        public System.DateTime StatementDate
        {
            get { return bankstatement.StatementDate; }
            set { bankstatement.StatementDate = value; }
        }

        public CylaLia.BaseLayer.DI.BankStatementStatusEnum Status
        {
            // The COM status is converted to the base-layer enum on each read, and with no setter
            // the status can only be read here.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BankStatementStatusEnum>(bankstatement.Status); }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Imported
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(bankstatement.Imported); }
        }

        public double StartingBalanceF
        {
            get { return bankstatement.StartingBalanceF; }
            set { bankstatement.StartingBalanceF = value; }
        }

        public double EndingBalanceF
        {
            get { return bankstatement.EndingBalanceF; }
            set { bankstatement.EndingBalanceF = value; }
        }

        public string Currency
        {
            get { return bankstatement.Currency; }
            set { bankstatement.Currency = value; }
        }

        public double StartingBalanceL
        {
            get { return bankstatement.StartingBalanceL; }
            set { bankstatement.StartingBalanceL = value; }
        }

        public double EndingBalanceL
        {
            get { return bankstatement.EndingBalanceL; }
            set { bankstatement.EndingBalanceL = value; }
        }

        /// <summary>
        /// Stays null until the first read of BankStatementRows, which fills it.
        /// </summary>
        CylaLia.BaseLayer.DI.BankStatementRows bankstatementrows = null;

        public CylaLia.BaseLayer.DI.BankStatementRows BankStatementRows
        {
            get
            {
                // The wrapper is built only once, so two reads return the same instance and add a
                // single descriptor to disposables.
                if (bankstatementrows == null)
                {
                    bankstatementrows = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BankStatementRows>(bankstatement.BankStatementRows, this);
                    // The lambda reads bankstatement.BankStatementRows when it is called, so it
                    // returns the rows of whatever object the field holds at that moment,
                    // including one set later by SetOriginalSapObject.
                    disposables.Add(new DisposeDecriptor() { BaseObject = bankstatementrows, GetOriginSAPValueMethod = () => { return bankstatement.BankStatementRows; }, NameProperty = "BankStatementRows" });
                }
                return bankstatementrows;
            }
        }

        public string BankStatementFileHash
        {
            get { return bankstatement.BankStatementFileHash; }
            set { bankstatement.BankStatementFileHash = value; }
        }

        public string BankStatementGUID
        {
            get { return bankstatement.BankStatementGUID; }
            set { bankstatement.BankStatementGUID = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            bankstatement.ToXMLFile(bstrFileName);
            // Execute is called only after the COM export returns, and receives the COM object and
            // the method name.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file and XML loading methods, this returns the COM result directly and
            // does not call Execute.
            var returnVariableOfMethod21 = (this.bankstatement.ToXMLString());
            return returnVariableOfMethod21;
        }

        public string GetXMLSchema()
        {
            var returnVariableOfMethod21 = (this.bankstatement.GetXMLSchema());
            return returnVariableOfMethod21;
        }

        public void FromXMLFile(string bstrFileName)
        {
            bankstatement.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            bankstatement.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM object is released first, and only then is the reference set to null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var returnVariableOfMethod21 = (bankstatement);
            return returnVariableOfMethod21;
        }

        public override void SetOriginalSapObject(object newObject)
        {

            // The dynamic cast moves the type check to run time, so an object that is not a
            // SAPbobsCOM.BankStatement fails here with a RuntimeBinderException.
            this.bankstatement = (dynamic)newObject;
        }
    }
}
