/*
 * Adapts an SAP Business One DI API tax invoice COM object to the library's TaxInvoices interface.
 * Scalar properties pass straight through to the wrapped COM object, and enum values are converted
 * between the library's enum types and the SAPbobsCOM ones. Child objects are wrapped on first
 * access, cached, and recorded in the base class's disposables list together with a delegate that
 * re-reads the live COM child. Add, GetByKey and Update choose their execution path through
 * TransactionManager, keyed by Token, and call Execute with the method name after the COM call.
 * DisposeImp releases the COM object, after which members that read the wrapped object no longer
 * work.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP{
    /// <summary>
    /// The attribute links this wrapper to the SAPbobsCOM.TaxInvoices type it stands for.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxInvoices))]
    class TaxInvoicesSap: BaseCOMBridge, TaxInvoices
    {
        /// <summary>
        /// The wrapped COM object. Every property and method below reads or writes it at call time,
        /// so replacing it through SetOriginalSapObject redirects them all.
        /// </summary>
        private SAPbobsCOM.TaxInvoices taxinvoices;
        /// <summary>
        /// Backing store for Token, the key that Add, GetByKey and Update pass to
        /// TransactionManager.
        /// </summary>
        private string rpt;
        /// <summary>
        /// Cached child wrappers. Each stays null until its property is first read, and is then
        /// created once and reused.
        /// </summary>
        private TaxInvoice_Lines lines;
        private UserFields userfields;
        private DataBrowser browser;
        private TaxInvoice_OperationCodes operationcodes;

        public SAPbobsCOM.TaxInvoices OriginalSapObject
        {
            get { return taxinvoices; }
            // Private so that only DisposeImp can clear the object from inside the class.
            private set { taxinvoices = value; }
        }

        public TaxInvoicesSap(SAPbobsCOM.TaxInvoices __taxinvoices)
        {
            // The constructor only stores the COM object; no child wrapper is created until it is
            // first asked for.
            taxinvoices = __taxinvoices;
        }

        public string Token
        {
            get { return rpt; }
            set { rpt = value; }
        }

        public int DocEntry
        {
            get { return taxinvoices.DocEntry; }
        }

        public int DocNum
        {
            get { return taxinvoices.DocNum; }
        }

        public BoTaxInvoiceTypes DocType
        {
            // ConvertEnum works in both directions, so the getter converts from the SAPbobsCOM
            // enum and the setter converts back to it.
            get { return Wrapper.Wrapper.ConvertEnum<BoTaxInvoiceTypes>((object)taxinvoices.DocType); }
            set { taxinvoices.DocType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoTaxInvoiceTypes>((object)value); }
        }

        public BoYesNoEnum Printed
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((object)taxinvoices.Printed); }
        }

        public DateTime DocDate
        {
            get { return taxinvoices.DocDate; }
            set { taxinvoices.DocDate = value; }
        }

        public string CardCode
        {
            get { return taxinvoices.CardCode; }
            set { taxinvoices.CardCode = value; }
        }

        public DateTime CreationDate
        {
            get { return taxinvoices.CreationDate; }
        }

        public DateTime UpdateDate
        {
            get { return taxinvoices.UpdateDate; }
        }

        public DateTime DocDueDate
        {
            get { return taxinvoices.DocDueDate; }
            set { taxinvoices.DocDueDate = value; }
        }

        public int Series
        {
            get { return taxinvoices.Series; }
            set { taxinvoices.Series = value; }
        }

        public int Segment
        {
            get { return taxinvoices.Segment; }
        }

        public int ContactPersonCode
        {
            get { return taxinvoices.ContactPersonCode; }
            set { taxinvoices.ContactPersonCode = value; }
        }

        public DateTime TaxDate
        {
            get { return taxinvoices.TaxDate; }
            set { taxinvoices.TaxDate = value; }
        }

        public string Comments
        {
            get { return taxinvoices.Comments; }
            set { taxinvoices.Comments = value; }
        }

        public string ShipToCode
        {
            get { return taxinvoices.ShipToCode; }
            set { taxinvoices.ShipToCode = value; }
        }

        public string Address
        {
            get { return taxinvoices.Address; }
            set { taxinvoices.Address = value; }
        }

        public string Address2
        {
            get { return taxinvoices.Address2; }
            set { taxinvoices.Address2 = value; }
        }

        public BoCurrencySources CurrencySource
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoCurrencySources>((object)taxinvoices.CurrencySource); }
            set { taxinvoices.CurrencySource = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoCurrencySources>((object)value); }
        }

        public string DocCurrency
        {
            get { return taxinvoices.DocCurrency; }
            set { taxinvoices.DocCurrency = value; }
        }

        public TaxInvoice_Lines Lines
        {
            get
            {
                if (lines == null)
                {
                    // The parent is passed as this so the child wrapper is tied to this invoice
                    // wrapper.
                    lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxInvoice_Lines>(taxinvoices.Lines,this);


                    // The descriptor's delegate reads taxinvoices.Lines when it is called, not
                    // when it is registered, so it returns the child of whichever COM object is
                    // current at that time.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = lines , GetOriginSAPValueMethod = delegate
                        {
                            return taxinvoices.Lines;
                        }, NameProperty = "Lines"
                    });
                }
                return lines;
            }
        }

        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // Follows the same lazy create, cache and register pattern as Lines.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(taxinvoices.UserFields,this);


                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields , GetOriginSAPValueMethod = delegate
                        {
                            return taxinvoices.UserFields;
                        }, NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        public DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    // Follows the same lazy create, cache and register pattern as Lines, under the
                    // name "Browser".
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(taxinvoices.Browser,this);


                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = browser , GetOriginSAPValueMethod = delegate
                        {
                            return taxinvoices.Browser;
                        }, NameProperty = "Browser"
                    });
                }
                return browser;
            }
        }

        public string CustomerOrVendorRefNo
        {
            get { return taxinvoices.CustomerOrVendorRefNo; }
            set { taxinvoices.CustomerOrVendorRefNo = value; }
        }

        public string CustomerOrVendorName
        {
            get { return taxinvoices.CustomerOrVendorName; }
            set { taxinvoices.CustomerOrVendorName = value; }
        }

        public DateTime CancelDate
        {
            get { return taxinvoices.CancelDate; }
        }

        public double DocumentTotal
        {
            get { return taxinvoices.DocumentTotal; }
        }

        public double TaxTotal
        {
            get { return taxinvoices.TaxTotal; }
        }

        public string PaymentRefNo
        {
            get { return taxinvoices.PaymentRefNo; }
            set { taxinvoices.PaymentRefNo = value; }
        }

        public DateTime PaymentRefDate
        {
            get { return taxinvoices.PaymentRefDate; }
            set { taxinvoices.PaymentRefDate = value; }
        }

        public TaxInvoice_OperationCodes OperationCodes
        {
            get
            {
                if (operationcodes == null)
                {
                    // Follows the same lazy create, cache and register pattern as Lines, under the
                    // name "OperationCodes".
                    operationcodes = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxInvoice_OperationCodes>(taxinvoices.OperationCodes,this);


                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = operationcodes , GetOriginSAPValueMethod = delegate
                        {
                            return taxinvoices.OperationCodes;
                        }, NameProperty = "OperationCodes"
                    });
                }
                return operationcodes;
            }
        }

        public int AlterationRevision
        {
            get { return taxinvoices.AlterationRevision; }
            set { taxinvoices.AlterationRevision = value; }
        }

        public int BPLID
        {
            get { return taxinvoices.BPLID; }
        }

        public string BPLName
        {
            get { return taxinvoices.BPLName; }
        }

        public string VATRegNum
        {
            get { return taxinvoices.VATRegNum; }
        }

        public int Add()
        {
            // Token is read once into a local, so the transaction check and the execution call use
            // the same key even if Token is changed while the call is running.
            var token = Token;

            // Inside an active transaction for this token, the COM call runs directly and no
            // wrapping execution scope is opened.
            if (TransactionManager.InTransaction(token))
            {
                var rv = taxinvoices.Add();
                // Execute runs only after the COM call has returned, and receives the invoice
                // object and the method name.
                Execute(OriginalSapObject, "Add");
                return rv;
            }
            else
            {
                // Outside a transaction, the same call and Execute pair runs as one unit through
                // TransactionManager, and the lambda's int result is handed back unchanged.
                var rv = TransactionManager.SingleExecutionWithoutTransaction(
                    () =>
                    {
                        var res = taxinvoices.Add();
                        Execute(OriginalSapObject, "Add");
                        return res;
                    }, token);

                return rv;
            }
        }

        /// <summary>
        /// Reads the invoice with the given key into the wrapped object. It uses the same two paths
        /// as Add and returns the COM call's boolean result.
        /// </summary>
        public bool GetByKey(int DocEntry)
        {
            var token = Token;

            if (TransactionManager.InTransaction(token))
            {
                var rv = taxinvoices.GetByKey(DocEntry);
                Execute(OriginalSapObject, "GetByKey");
                return rv;
            }
            else
            {
                var rv = TransactionManager.SingleExecutionWithoutTransaction(
                    () =>
                    {
                        var res = taxinvoices.GetByKey(DocEntry);
                        Execute(OriginalSapObject, "GetByKey");
                        return res;
                    }, token);

                return rv;
            }
        }

        /// <summary>
        /// FileName is passed by ref straight through to the COM call, so any value the COM call
        /// assigns to it is returned to the caller.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            taxinvoices.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        /// <summary>
        /// Update writes the wrapped object's current values back, using the same two transaction
        /// paths as Add.
        /// </summary>
        public int Update()
        {
            var token = Token;

            if (TransactionManager.InTransaction(token))
            {
                var rv = taxinvoices.Update();
                Execute(OriginalSapObject, "Update");
                return rv;
            }
            else
            {
                var rv = TransactionManager.SingleExecutionWithoutTransaction(
                    () =>
                    {
                        var res = taxinvoices.Update();
                        Execute(OriginalSapObject, "Update");
                        return res;
                    }, token);

                return rv;
            }
        }

        /// <summary>
        /// Calls the COM object directly and returns its int result unchanged, without going
        /// through TransactionManager or calling Execute.
        /// </summary>
        public int Cancel()
        {
            var rv = taxinvoices.Cancel();
            return rv;
        }

        /// <summary>
        /// Returns the XML text from the COM object without going through TransactionManager or
        /// calling Execute.
        /// </summary>
        public string GetAsXML()
        {
            var rv = taxinvoices.GetAsXML();

            return rv;
        }

        /// <summary>
        /// Unlike SaveXML, the file name is passed by value, so the caller's string is not changed.
        /// </summary>
        public void SaveToFile(string FileName)
        {
            taxinvoices.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        public override void DisposeImp()
        {
            // The COM object is released first and the reference is then cleared, so any later
            // property access fails with a null reference.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Returns whichever COM object is currently wrapped, which may be null after DisposeImp.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            var rv = taxinvoices;

            return rv;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not a TaxInvoices. Cached child
            // wrappers are not reset here; only their descriptors' delegates see the new object.
            taxinvoices = (SAPbobsCOM.TaxInvoices )newObject;
        }
    }
}
