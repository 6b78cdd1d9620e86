/*
 * Implements a WMS connection directly over the SAP Business One DI API. The Company property
 * opens the DI session lazily on first use, from the server configuration dictionary and the
 * user's credentials. Every query and transaction call goes through that property, so a failed or
 * closed session is reopened on the next access. The query helpers run SQL in a COM Recordset and
 * copy its columns into SimpleBusinessItem headers. They release each COM field, the field
 * collection and the recordset in finally blocks. The ProcessForce members either throw or do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace CylaLia.Connection
{
    /// <summary>
    /// Minimal contract: a typed single-value query plus the underlying DI Company object.
    /// </summary>
    public interface ISAPConnection
    {
        T ExecuteScalar<T>(string query);
        SAPbobsCOM.Company Company { get; }
    }
    public class SAPConnection : WMSConnection
    {
        /// <summary>
        /// DI session. It is null until InitDIConnection succeeds, and null again after a failed
        /// connect or Disconnect, which makes Company reconnect.
        /// </summary>
        SAPbobsCOM.Company _company;
        /// <summary>
        /// Fixed path under the machine-wide application data folder.
        /// </summary>
        string wmsServerConfigPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"CylaLia\CylaLia WMS\Server\wmsServerConfig.config");
        public SAPConnection(string user, string pass) : base(user, pass)
        {
        }

        /// <summary>
        /// Builds a fresh Company from the configuration keys Database, ServerType, Language,
        /// LicenseServer and Server, plus the credentials given to the constructor. The enum casts
        /// need ServerType and Language to hold boxed values that those casts accept.
        /// </summary>
        protected override void InitDIConnection()
        {
            var DictionaryConfig = WMSServerConfiguration();
            _company = new SAPbobsCOM.Company();
            _company.CompanyDB = DictionaryConfig["Database"].ToString();
            _company.DbServerType = (SAPbobsCOM.BoDataServerTypes)DictionaryConfig["ServerType"];
            _company.language = (SAPbobsCOM.BoSuppLangs)DictionaryConfig["Language"];
            _company.LicenseServer = DictionaryConfig["LicenseServer"].ToString();
            _company.Password = Password;
            _company.UserName = UserName;
            _company.Server = DictionaryConfig["Server"].ToString();
            _company.XmlExportType = SAPbobsCOM.BoXmlExportTypes.xet_ExportImportMode;


            // The return code of Connect is checked here, so a failed login produces no Token.
            if (_company.Connect() != 0)
            {
                // The error text is read before the release, since the COM object cannot be
                // queried afterwards. Nulling the field lets the next Company access try the login
                // again.
                string error = _company.GetLastErrorDescription();
                Marshal.ReleaseComObject(_company);
                _company = null;
                throw new Exception("Error when connecting to company: " + error);
            }
            // Each successful login gets a new random token.
            Token = Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Lazy connect: any member that touches Company opens the session on demand, so a
        /// connection failure surfaces as the exception thrown by InitDIConnection.
        /// </summary>
        public override SAPbobsCOM.Company Company { get { if (_company == null) InitDIConnection(); return _company; } }
        /// <summary>
        /// There is no ProcessForce company here, so any caller that reads PFCompany gets
        /// NotImplementedException.
        /// </summary>
        public override object PFCompany { get { throw new NotImplementedException("Pure SAP Connection does not suppotr ProcessForce"); } }

        #region GetValue/DoQuery/Recordset

        /// <summary>
        /// Returns the first column of the first row. It returns default(T) when the query yields
        /// no columns or fails, and for a string T that fallback is an empty string instead of
        /// null. Errors are logged and handed to ExceptionConnectionManager but are not rethrown
        /// here. A value whose boxed type differs from T also lands in the catch.
        /// </summary>
        public override T ExecuteScalar<T>(string query)
        {
            T value = default(T);
            if (typeof(T) == typeof(string))
            {
                value = (T)Convert.ChangeType("", (typeof(T)));
            }
            SAPbobsCOM.Recordset rs = Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset) as SAPbobsCOM.Recordset;
            SAPbobsCOM.Fields fields = rs.Fields;
            // Each Field COM wrapper is kept so that the finally block can release it explicitly.
            List<SAPbobsCOM.Field> lfields = new List<SAPbobsCOM.Field>();
            try
            {
                rs.DoQuery(query);
                for (int i = 0; i < fields.Count; i++)
                {
                    lfields.Add(fields.Item(i));
                }
                if (lfields.Count > 0)
                {
                    value = (T)lfields[0].Value;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error when executing query", ex);
                ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
            }
            finally
            {
                // Releases each field first, then the collection, then the recordset, so no COM
                // reference outlives the call.
                lfields.ForEach(f => { Marshal.ReleaseComObject(f); f = null; });
                lfields.Clear();
                Marshal.ReleaseComObject(fields);
                Marshal.ReleaseComObject(rs);
                lfields = null;
                fields = null;
                rs = null;
            }
            return value;
        }

        /// <summary>
        /// Runs a statement that returns no result. Unlike ExecuteScalar, it rethrows errors after
        /// logging them and after the exception-manager check.
        /// </summary>
        public override void ExecuteQuery(string query)
        {
            SAPbobsCOM.Recordset rs = Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset) as SAPbobsCOM.Recordset;
            try
            {
                rs.DoQuery(query);
            }
            catch (Exception ex)
            {
                Log.Error("Error when executing query", ex);
                ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
                throw;
            }
            finally
            {
                Marshal.ReleaseComObject(rs);
                rs = null;
            }
        }
        /// <summary>
        /// Paged read. Example: 45 rows with pageSize 20 give totalRecordCount 45 and
        /// totalPagesCount 3. An offset of 20 skips rows 0 to 19 and returns rows 20 to 39, whose
        /// WMSLineNum values run from 20 to 39.
        /// </summary>
        public override List<WebAPI.Model.BusinessItem.SimpleBusinessItem> ExecuteList(string query, out int totalRecordCount, out int totalPagesCount, int offset, int pageSize)
        {
            List<WebAPI.Model.BusinessItem.SimpleBusinessItem> result = new List<WebAPI.Model.BusinessItem.SimpleBusinessItem>();
            SAPbobsCOM.Recordset rs = Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset) as SAPbobsCOM.Recordset;
            SAPbobsCOM.Fields fields = rs.Fields;
            List<SAPbobsCOM.Field> lfields = new List<SAPbobsCOM.Field>();
            // Assigned before the try so that both out parameters are definitely set on every
            // return path.
            totalRecordCount = 0;
            totalPagesCount = 0;
            try
            {
                rs.DoQuery(query);
                totalRecordCount = rs.RecordCount;
                totalPagesCount = (int)Math.Ceiling((double)totalRecordCount / (double)pageSize);
                // Skips row by row with MoveNext, so the cost grows with offset. An offset past
                // the end leaves the recordset at EoF and returns an empty page.
                for (int i = 0; i < offset; i++)
                {
                    rs.MoveNext();
                }
                for (int i = 0; i < fields.Count; i++)
                {
                    lfields.Add(fields.Item(i));
                }
                int counter = 0;
                while (!rs.EoF)
                {
                    // Stops after pageSize rows, so a pageSize of 0 returns no rows.
                    if (counter == pageSize) break;
                    WebAPI.Model.BusinessItem.SimpleBusinessItem item = new WebAPI.Model.BusinessItem.SimpleBusinessItem();
                    for (int i = 0; i < lfields.Count; i++)
                    {
                        // Date columns are tagged PropertyDataType.Date, while other columns keep
                        // the property's default data type.
                        if (rs.Fields.Item(i).Type == SAPbobsCOM.BoFieldTypes.db_Date)
                        {
                            item.Header.Add(new WebAPI.Model.BusinessItem.BusinessProperty()
                            {
                                Name = rs.Fields.Item(i).Name,
                                Value = rs.Fields.Item(i).Value,
                                DataType = WebAPI.Model.BusinessItem.PropertyDataType.Date
                            });
                        }
                        else
                        {
                            item.Header.Add(new WebAPI.Model.BusinessItem.BusinessProperty()
                            {
                                Name = rs.Fields.Item(i).Name,
                                Value = rs.Fields.Item(i).Value
                            });
                        }
                    }
                    // Synthetic column holding the row's absolute position in the full result, not
                    // its index within the page.
                    item.Header.Add(new WebAPI.Model.BusinessItem.BusinessProperty()
                    {
                        Name = "WMSLineNum",
                        Value = (offset + counter)
                    });
                    result.Add(item);
                    rs.MoveNext();
                    counter++;
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error("Error while getting list", ex);
                ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);

                // Wraps the error with the original as the inner exception, after the exception
                // manager has seen the raw COM error.
                throw new Exception("Error while getting list", ex);
            }
            finally
            {
                lfields.ForEach(f => { Marshal.ReleaseComObject(f); f = null; });
                lfields.Clear();
                Marshal.ReleaseComObject(fields);
                Marshal.ReleaseComObject(rs);
                lfields = null;
                fields = null;
                rs = null;
            }
            return result;
        }
        /// <summary>
        /// Unpaged variant: reads every row, and WMSLineNum counts from 0 in result order.
        /// </summary>
        public override List<WebAPI.Model.BusinessItem.SimpleBusinessItem> ExecuteList(string query, out int totalRecordCount)
        {
            List<WebAPI.Model.BusinessItem.SimpleBusinessItem> result = new List<WebAPI.Model.BusinessItem.SimpleBusinessItem>();
            SAPbobsCOM.Recordset rs = Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset) as SAPbobsCOM.Recordset;
            SAPbobsCOM.Fields fields = rs.Fields;
            List<SAPbobsCOM.Field> lfields = new List<SAPbobsCOM.Field>();
            totalRecordCount = 0;
            try
            {
                rs.DoQuery(query);
                totalRecordCount = rs.RecordCount;
                for (int i = 0; i < fields.Count; i++)
                {
                    lfields.Add(fields.Item(i));
                }
                int counter = 0;
                while (!rs.EoF)
                {
                    WebAPI.Model.BusinessItem.SimpleBusinessItem item = new WebAPI.Model.BusinessItem.SimpleBusinessItem();
                    for (int i = 0; i < lfields.Count; i++)
                    {
                        if (rs.Fields.Item(i).Type == SAPbobsCOM.BoFieldTypes.db_Date)
                        {
                            item.Header.Add(new WebAPI.Model.BusinessItem.BusinessProperty()
                            {
                                Name = rs.Fields.Item(i).Name,
                                Value = rs.Fields.Item(i).Value,
                                DataType = WebAPI.Model.BusinessItem.PropertyDataType.Date
                            });
                        }
                        else
                        {
                            item.Header.Add(new WebAPI.Model.BusinessItem.BusinessProperty()
                            {
                                Name = rs.Fields.Item(i).Name,
                                Value = rs.Fields.Item(i).Value
                            });
                        }                        
                    }
                    item.Header.Add(new WebAPI.Model.BusinessItem.BusinessProperty()
                    {
                        Name = "WMSLineNum",
                        Value = counter
                    });
                    counter++;
                    result.Add(item);
                    rs.MoveNext();
                }
            }
            catch (Exception ex)
            {
                // Logs the query text together with the failure.
                NLog.LogManager.GetCurrentClassLogger().Error(ex, "Error while getting list with query: {0}", query);
                ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);

                throw new Exception("Error while getting list", ex);
            }
            finally
            {
                lfields.ForEach(f => { Marshal.ReleaseComObject(f); f = null; });
                lfields.Clear();
                Marshal.ReleaseComObject(fields);
                Marshal.ReleaseComObject(rs);
                lfields = null;
                fields = null;
                rs = null;
            }
            return result;
        }
        /// <summary>
        /// Maps only the current row, which is the first row after DoQuery, into one item's
        /// headers. Errors are logged with the query and not rethrown, so the caller may get an
        /// item with no headers or only some of them.
        /// </summary>
        public override WebAPI.Model.BusinessItem.SimpleBusinessItem ExecuteMultiFieldQuery(string query)
        {
            WebAPI.Model.BusinessItem.SimpleBusinessItem result = new WebAPI.Model.BusinessItem.SimpleBusinessItem();
            SAPbobsCOM.Recordset rs = Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset) as SAPbobsCOM.Recordset;
            SAPbobsCOM.Fields fields = rs.Fields;
            List<SAPbobsCOM.Field> lfields = new List<SAPbobsCOM.Field>();
            try
            {
                rs.DoQuery(query);
                for (int i = 0; i < fields.Count; i++)
                {
                    lfields.Add(fields.Item(i));
                }
                for (int i = 0; i < lfields.Count; i++)
                {
                    if (rs.Fields.Item(i).Type == SAPbobsCOM.BoFieldTypes.db_Date)
                    {
                        result.Header.Add(new WebAPI.Model.BusinessItem.BusinessProperty()
                        {
                            Name = rs.Fields.Item(i).Name,
                            Value = rs.Fields.Item(i).Value,
                            DataType = WebAPI.Model.BusinessItem.PropertyDataType.Date
                        });
                    }
                    else
                    {
                        result.Header.Add(new WebAPI.Model.BusinessItem.BusinessProperty()
                        {
                            Name = rs.Fields.Item(i).Name,
                            Value = rs.Fields.Item(i).Value
                        });
                    }                    
                }

            }
            catch (Exception ex)
            {
                Log.Error("Error when executing query", ex, query);
                ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
            }
            finally
            {
                lfields.ForEach(f => { Marshal.ReleaseComObject(f); f = null; });
                lfields.Clear();
                Marshal.ReleaseComObject(fields);
                Marshal.ReleaseComObject(rs);
                lfields = null;
                fields = null;
                rs = null;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Transaction calls go straight to the DI company, connecting first if no session exists.
        /// </summary>
        public override void StartTransaction()
        {
            Company.StartTransaction();
        }
        public override bool InTransaction { get { return Company.InTransaction; } }
        public override void EndTransaction(SAPbobsCOM.BoWfTransOpt endType)
        {
            Company.EndTransaction(endType);
        }
        /// <summary>
        /// Plain-SAP answer: returns an empty string and performs no ProcessForce lookup.
        /// </summary>
        public override object PFPickOrderCreatedDocumentReferences(object PFPickOrder)
        {
            return "";
        }
        /// <summary>
        /// Does nothing here, so no QC documents are generated over a plain SAP session.
        /// </summary>
        public override void PFGenerateQCTestDocuments(string documentType, int docEntry)
        {

        }
        /// <summary>
        /// A second call, or a call before any connect, does nothing because _company is null.
        /// After a disconnect, the next Company access logs in again.
        /// </summary>
        public override void Disconnect()
        {
            if (_company != null)
            {
                _company.Disconnect();
                Marshal.ReleaseComObject(_company);
                _company = null;
            }
        }
    }
}
