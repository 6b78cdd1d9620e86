/*
 * Deletes the record this bean stands for through the company's general service for its UDO code,
 * and supplies the reset and naming helpers around that. Delete checks CanDelete, builds key
 * parameters with getParams, runs the delete inside or outside the transaction manager, then
 * reports the outcome through AfterDelete. Clean resets the bean and every child so they start as
 * new rows.
 */
namespace CylaLia.Core2.Beans
{
    using CylaLia.BaseLayer.Connection.Transactions;
    using CylaLia.BaseLayer.DI;
    using CylaLia.Core2.Connection;
    using CylaLia.Core2.DI.Tools;

    public abstract partial class UDOBean : IUDOBean, System.IDisposable, IAdvancedUDOBean
    {
        /// <summary>
        /// The key property is DocEntry for document-type UDOs and Code for all others, filled from
        /// GetKey. The service objects used here are released before returning, but the returned
        /// parameters object is not, so the caller must release it, as Delete does.
        /// </summary>
        private GeneralDataParams getParams()
        {
            var log_companyService = ConnectionHolder.GetCompany(Token).GetCompanyService();
            var log_gs = log_companyService.GetGeneralService(UDOCode);
            var gdp = log_gs.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
            try
            {
                gdp.SetProperty(DocumentType == UDOTypes.Document ? "DocEntry" : "Code", GetKey());
                return gdp;
            }
            finally
            {
                Memory.ReleaseComObject(log_companyService);
                Memory.ReleaseComObject(log_gs);
            }
        }

        /// <summary>
        /// Every child ends with an empty field set, row index 0 and a Childs collection holding
        /// only itself, so it starts over as a single new row.
        /// </summary>
        public void Clean()
        {
            originalCode = string.Empty;
            FieldDictionary.Clean();
            FieldDictionary.DataManager.NewRow = true;
            foreach (var child in Childs)
            {
                child.Value.Clean();
                child.Value.FieldDictionary.DataManager.NewRow = true;
                child.Value.FieldDictionary.DataManager.RowIndex = 0;
                child.Value.Childs.Clear();
                child.Value.Childs.Add(child.Value);
                child.Value.CurrentValue = 0;
            }
        }

        public void ClearData()
        {
            this.Clean();
        }

        public string UdoTableName
        {
            get
            {
                if (!string.IsNullOrEmpty(this.TableName))
                {
                    return this.TableName;
                }
                else
                {
                    throw new System.ArgumentNullException();
                }
            }
        }

        /// <summary>
        /// Takes the first six characters, adds "A", then the rest of the name, dropping the
        /// seventh character when it is "O". For example "ABCDEFOXYZ" gives "ABCDEFAXYZ" and
        /// "ABCDEFGXYZ" gives "ABCDEFAGXYZ". A non-empty name shorter than seven characters makes
        /// Substring throw.
        /// </summary>
        public string UdoLogTableName
        {
            get
            {
                if (!string.IsNullOrEmpty(this.TableName))
                {
                    string logTableName = this.TableName.Substring(0, 6);
                    logTableName += "A";
                    if (this.TableName.Substring(6, 1) == "O")
                    {
                        logTableName += this.TableName.Substring(7, this.TableName.Length - 7);
                    }
                    else
                    {
                        logTableName += this.TableName.Substring(6, this.TableName.Length - 6);
                    }
                    return logTableName;
                }
                else
                {
                    throw new System.ArgumentNullException();
                }
            }
        }

        public string UdoName
        {
            get
            {
                if (!string.IsNullOrEmpty(this.UDOCode))
                {
                    return this.UDOCode;
                }
                else
                {
                    throw new System.ArgumentNullException();
                }
            }
        }

        internal long LastLogNumber
        {
            get
            {
                return lastLogNumber;
            }
            set
            {
                lastLogNumber = value;
            }
        }

        /// <summary>
        /// Returns 0 after a delete and -1 when CanDelete refuses. If the service call throws,
        /// AfterDelete is not called, and the COM objects are still released before the exception
        /// propagates.
        /// </summary>
        public virtual int Delete()
        {
            if (this.CanDelete())
            {
                var companyService = ConnectionHolder.GetCompany(Token).GetCompanyService();
                var gs = companyService.GetGeneralService(UDOCode);
                var gdp = getParams();
                bool registerInTransactionManager = false;
                try
                {
                    // When RegisterTransaction returns false, the delete runs through the
                    // transaction manager as a single execution outside a transaction; otherwise
                    // it is called directly.
                    registerInTransactionManager = RegisterTransaction();

                    if (!registerInTransactionManager)
                    {
                        TransactionManager.SingleExecutionWithoutTransaction(() => gs.Delete(gdp), Token);
                    }
                    else
                    {
                        gs.Delete(gdp);
                    }

                    AfterDelete(true);
                    return 0;
                }
                finally
                {
                    Memory.ReleaseComObject(gdp);
                    Memory.ReleaseComObject(gs);
                    Memory.ReleaseComObject(companyService);
                }
            }
            AfterDelete(false);
            return -1;
        }

        public object GetLastObjectCode()
        {
            return addedKey;
        }
    }
}
