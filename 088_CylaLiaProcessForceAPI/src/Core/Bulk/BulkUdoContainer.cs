/*
 * Collects UDO beans of type T and writes them to the database in one bulk transaction rather than
 * saving them one at a time. Set turns each bean into a BulkEntity, and on the first call it also
 * builds the DataTable layout for the header, child and optional archive tables. Process then
 * assigns keys, fills those tables, deletes the stored rows of updated objects, numbers new
 * documents from their series, bulk-copies every table and commits. Entity hooks and configured
 * actions run around the commit; on failure the transaction is rolled back and the same hooks are
 * told the operation failed. The Store list and the tables dictionary are the state shared by all
 * the partial files of this class.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Connection;
using System.Reflection;
using CylaLia.ProcessForce.API.Core.InternalShema;
using System.Data;
using CylaLia.Core.DI.Database.Bulk;
using NLog;
using System.Diagnostics;

namespace CylaLia.ProcessForce.API.Core.Bulk
{
    public partial class  BulkUdoContainer<T> where T:IUDOBean
    {
        /// <summary>
        /// Object code read from the AppEngineUDOBean attribute of T during the first Set.
        /// </summary>
        string udoCode;
        DataSet dataSet;
        /// <summary>
        /// DataTables keyed by table name, archive tables included; Process bulk-copies every one
        /// of them.
        /// </summary>
        Dictionary<string, DataTable> tables;
        /// <summary>
        /// Schema description of the UDO, loaded on the first Set; it stays null until then, and
        /// that is how Set knows initialization is still pending.
        /// </summary>
        UDOInfo info;
        public string Token { get; private set; }
        ICodeGenerator codeGenerator { get; set; }
        /// <summary>
        /// Overwritten from the schema during initialization, so any value assigned before the
        /// first Set is replaced.
        /// </summary>
        public bool InsertArchiveTables { get; set; }
        private int? _userSign = null;
        /// <summary>
        /// User signature of the company connection for Token, read once and then reused for every
        /// later entity.
        /// </summary>
        private int UserSign
        {
            get{
                if (!_userSign.HasValue)
                {
                    _userSign = ConnectionHolder.GetCompany(this.Token).UserSignature;
                }
                return _userSign.Value;
            }
        }
        private int? _period = null;
        /// <summary>
        /// Entry of the accounting period whose date range contains the current database date,
        /// queried once and cached; only document UDOs read it.
        /// </summary>
        private int Period
        {
            get
            {
                if (!this._period.HasValue)
                {
                    QueryManager qry = new QueryManager();
                    qry.CommandText = "SELECT T0.\"AbsEntry\" FROM OFPR T0 WHERE  current_date BETWEEN T0.\"F_RefDate\" AND T0.\"T_RefDate\"";
                    using (var rs = qry.Execute(Token))
                    {
                        this._period = rs.Fields.Item("AbsEntry").Value;
                    }

                }
                return this._period.Value;
            }
        }
        private string _userName = null;
        /// <summary>
        /// Cached like UserSign, but the test is for null or empty, so an empty user name is
        /// fetched again on every read.
        /// </summary>
        private string UserName
        {
            get
            {
                if (string.IsNullOrEmpty(this._userName))
                {
                    this._userName = ConnectionHolder.GetCompany(this.Token).UserName;
                }
                return this._userName;
            }
        }
        
        
        public bool EnableTransactionNotification { get; set; } = true;
        public bool EnablePostTransactionNotification { get; set; } = true;
        /// <summary>
        /// Default is 2000
        /// </summary>
        public int BatchSize { get; set; } = 2000;
        /// <summary>
        /// Entities in the order Set received them; FillKeysAndDatatable adds header rows in this
        /// same order.
        /// </summary>
        List<BulkEntity> Store = new List<BulkEntity>();
        /// <summary>
        /// Transaction modes taken from the BulkSupportedObject attribute on T.
        /// </summary>
        BulkSupportedModes SupportedModes = new BulkSupportedModes();
        /// <summary>
        /// Fails at once if T lacks BulkSupportedObjectAttribute; the table layout is not built
        /// here because it needs a bean instance, so it waits for the first Set.
        /// </summary>
        public BulkUdoContainer(string token)
        {
            this.Token = token;
            this.tables = new Dictionary<string, DataTable>();

            var supportedTypes = ((typeof(T)).GetCustomAttribute(typeof(BulkSupportedObjectAttribute)) as BulkSupportedObjectAttribute);

            if (supportedTypes==null)
            {
                throw new BulkNotSupportedException("This Type of object is not supported for bulk operations");
            }
            this.SupportedModes = supportedTypes.SupportedTransactions;
        }
        public void Clear()
        {
            this.dataSet.Clear();
        }
        /// <summary>
        /// Queues one bean for the next Process call. Beans built on the older mechanism are
        /// rejected. The first bean determines the schema and table layout for the whole container,
        /// and each document entity is stamped with the current period.
        /// </summary>
        public void Set(T udo)
        {
            if (!((udo as UDOBean).NewMechanism))
            {
                throw new BulkNotSupportedException("Udo 1.0 is not supported for bulk insert");
            }
            if (info == null)
            {
                Initialize(udo);
            }
            var entity = new BulkEntity(udo, codeGenerator, this.UserSign, this.UserName);
            if (info.UdoType == UDOTypes.Document)
            {
                entity.PeriodIndicator = this.Period;
            } 
            Store.Add(entity);
        }
        /// <summary>
        /// Writes one entity into the DataTables: its header row first, then the rows of each child
        /// collection listed in ChildDictionary, whose value is the index into Childs.
        /// </summary>
        private void FillBulk(BulkEntity entity)
        {
            var udo = entity.Udo as UDOBean;
            FillHeader(entity,this.info.Schema.TableName,entity,udo.FieldDictionary);
            foreach(var childList in udo.ChildDictionary)
            {
                var tableName = childList.Key;
                var childBean = udo.Childs[childList.Value];
                FillChild(tableName,entity, childBean);
            }
        }

        /// <summary>
        /// Only rows for which IsRowFilled is true are added. Fields tied to a header property
        /// receive the header's value before defaults are filled, so each child row carries the
        /// header data it is linked to. With archiving on, each row is duplicated into the matching
        /// archive table and stamped with the entity's LogInstance in LogInst.
        /// </summary>
        private void FillChild(string tableName, BulkEntity entity, ChildBeans childBean)
        {
            var datatable = this.tables[tableName];
            var udo = entity.Udo as UDOBean;
            foreach (var child in childBean.Childs.Where(p=>(p as ChildBeans).IsRowFilled()))
            {
                var prs = (child as ChildBeans).FieldDictionary;
                var notEmptyRelations = prs.GetFieldInformations.Where(p => !string.IsNullOrEmpty(p.RelatedHeaderPropertyName));
                if (notEmptyRelations.Any())
                {
                    foreach(var relation  in notEmptyRelations)
                    {
                        prs[relation.DatabasePropertyName].Value = udo.FieldDictionary[relation.RelatedHeaderPropertyName].Value;
                    }
                }
                entity.FillDefaultSapValues(prs);
                var row = datatable.SetValues(prs);
                if (InsertArchiveTables)
                {
                    var archiveTable = this.tables[info.Schema.Archives[tableName]];
                    var archiveRow = archiveTable.NewRow();
                    // Copying ItemArray depends on the archive table being a Clone of the source
                    // table, so the column order matches; LogInst is then overwritten.
                    archiveRow.ItemArray = row.ItemArray;
                    archiveRow.SetField<int>("LogInst", entity.LogInstance);
                    archiveTable.Rows.Add(archiveRow);
                }
            }
        }

        /// <summary>
        /// Same as the child case, but for the single header row; at the only call site entity and
        /// bulkEntity are the same object.
        /// </summary>
        private void FillHeader(BulkEntity entity, string schemaTableName, BulkEntity bulkEntity, API.Core.Structures.FieldDictionary prs)
        {
            var datatable = this.tables[schemaTableName];
            bulkEntity.FillDefaultSapValues(prs);
            var row = datatable.SetValues(prs);
            if (InsertArchiveTables)
            {
                var archiveTableName = this.info.Schema.ArchiveTableName;
                var archiveTable = this.tables[archiveTableName];
                var archiveRow = archiveTable.NewRow();
                archiveRow.ItemArray = row.ItemArray;
                archiveRow.SetField<int>("LogInst", entity.LogInstance);
                archiveTable.Rows.Add(archiveRow);
            }
        }

        /// <summary>
        /// Runs the whole bulk write. Keys are drawn from the sequence before the transaction
        /// starts. Inside the transaction the order matters: old rows are deleted before the new
        /// copies are inserted, and PrepareSeries sets DocNum in the DataTables before CopyTables
        /// sends them. When connection is null, one is taken from the data layer for Token.
        /// </summary>
        public void Process(DbConnection connection=null)
        {

            // This call sits outside the try, so a missing data layer throws before any entity
            // hook, action or rollback runs.
            ValidateConnection();
            DbTransaction tran=null;
            var sw = Stopwatch.StartNew();
            try
            {
                ValidateData();
                sw.Stop();
                logger.Trace(string.Format("Bulk validation: {0}", sw.ElapsedMilliseconds));
                if (connection == null)
                {
                    connection = DataLayer.GetConnection(this.Token);
                }
                sw = Stopwatch.StartNew();
                var keys = GetKeys(connection, info.Schema.TableName, this.Store.Count);
                sw.Stop();
                logger.Error(string.Format("Bulk get keys: {0}", sw.ElapsedMilliseconds));
                sw = Stopwatch.StartNew();
                FillKeysAndDatatable(keys);
                sw.Stop();
                logger.Error(string.Format("Bulk FillKeysAndDatatable: {0}", sw.ElapsedMilliseconds));
                tran = connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                sw = Stopwatch.StartNew();
                RemoveOldData(connection,tran);
                sw.Stop();
                logger.Error(string.Format("Bulk RemoveOldData: {0}", sw.ElapsedMilliseconds));
                sw = Stopwatch.StartNew();
                PrepareSeries();
                sw.Stop();
                logger.Error(string.Format("Bulk PrepareSeries: {0}", sw.ElapsedMilliseconds));

                sw = Stopwatch.StartNew();
                CopyTables(connection, default(BulkMassiveCopyOptions), tran, this.tables.Values);
                sw.Stop();
                logger.Error(string.Format("Bulk CopyTables: {0}", sw.ElapsedMilliseconds));
                sw = Stopwatch.StartNew();
                AfterTransaction(true);
                sw.Stop();
                logger.Error(string.Format("Bulk AfterTransaction: {0}", sw.ElapsedMilliseconds));
                sw = Stopwatch.StartNew();
                BulkActionExecutor.Execute(MomentOfExecution.BeforeCommit,this.Store,connection,true);
                sw.Stop();
                logger.Error(string.Format("Bulk BulkActionExecutor.Execute: {0}", sw.ElapsedMilliseconds));
                sw = Stopwatch.StartNew();
                TransactionNotification(connection);
                sw.Stop();
                logger.Error(string.Format("Bulk TransactionNotification: {0}", sw.ElapsedMilliseconds));
                sw = Stopwatch.StartNew();
                tran.Commit();
                tran = null;
                sw.Stop();
                logger.Error(string.Format("Bulk Commit: {0}", sw.ElapsedMilliseconds));
                sw = Stopwatch.StartNew();
                // Post-transaction notifications and after-commit actions run after the commit. If
                // they fail, the catch block skips Rollback because the transaction has already
                // committed.
                PostTransactionNotification(connection);
                sw.Stop();
                logger.Error(string.Format("Bulk PostTransactionNotification: {0}", sw.ElapsedMilliseconds));
                sw = Stopwatch.StartNew();
                BulkActionExecutor.Execute(MomentOfExecution.AfterCommit, this.Store, connection, true);
                sw.Stop();
                logger.Error(string.Format("Bulk BulkActionExecutor.Execute: {0}", sw.ElapsedMilliseconds));

            }
            catch (Exception ex)
            {
                // Reached for a failure at any step after ValidateConnection. tran is null before
                // BeginTransaction and after Commit, so Rollback happens only in between. Entities
                // are then told of the failure, AfterCommit actions run with false, and the
                // exception is rethrown.
                if (tran != null)
                {
                    tran.Rollback();
                }
                sw = Stopwatch.StartNew();
                AfterTransaction(false);
                sw.Stop();
                logger.Error(string.Format("Bulk AfterTransaction: {0}", sw.ElapsedMilliseconds));
                sw = Stopwatch.StartNew();
                BulkActionExecutor.Execute(MomentOfExecution.AfterCommit, this.Store, connection, false);
                sw.Stop();
                logger.Error(string.Format("Bulk BulkActionExecutor.Execute: {0}", sw.ElapsedMilliseconds));
                logger.Error(ex);
                throw ex;
            }

        }

        /// <summary>
        /// Throws unless the data layer for Token reports Connected.
        /// </summary>
        private void ValidateConnection()
        {
            if (DataLayer.GetLayerState(this.Token) != DataLayerState.Connected)
            {
                throw new DataLayerConnectionNotEstablischedException("Please configure Data Layer in CylaLia License server");
            }
        }

        /// <summary>
        /// Runs each entity's post-commit hook in Store order on the same connection, unless the
        /// caller disabled it.
        /// </summary>
        private void PostTransactionNotification(DbConnection connection)
        {
            if (!this.EnablePostTransactionNotification)
            {
                return;
            }
            foreach (var udo in this.Store)
            {
                udo.PostTransactonNotify(connection);
            }
        }

        /// <summary>
        /// Runs each entity's pre-commit hook in Store order on the connection holding the open
        /// transaction, unless the caller disabled it.
        /// </summary>
        private void TransactionNotification(DbConnection connection)
        {
            if (!this.EnableTransactionNotification)
            {
                return;
            }
            foreach (var udo in this.Store)
            {
                udo.TransactonNotify(connection);
            }
        }

        /// <summary>
        /// Walks Store in order. Each Add entity takes the next unused key as DocEntry and starts
        /// at LogInstance 1. Each Update entity continues its log; for example, LastLogNumber 3
        /// gives LogInstance 4. Only Add entities consume keys, so for entities Add, Update, Add
        /// with keys 10, 11, 12, 13, the two adds get 10 and 11.
        /// </summary>
        private void FillKeysAndDatatable(List<int> keys)
        {
            int counter =0;
            foreach (var bulkObject in Store)
            {
                if (bulkObject.TypeOfChange == UDOBean.SupporteMethod.Add)
                {
                    (bulkObject.Udo as UDOBean).FieldDictionary["DocEntry"].Value = keys[counter];
                    bulkObject.LogInstance = 1;
                    // Document child rows store the header DocEntry, so the new key is copied to
                    // every child bean before the rows are written.
                    if (info.UdoType == UDOTypes.Document)
                    {
                        var keyColumnName = "DocEntry";
                        var keyvalueu = (bulkObject.Udo as UDOBean)[keyColumnName];
                        foreach (var word in (bulkObject.Udo as UDOBean).Childs.Values)
                        {
                            foreach (var bean in word.Childs)
                            {
                                bean[keyColumnName] = keyvalueu;
                            }
                        }
                    }
                    counter++;
                    FillBulk(bulkObject);
                }
                else
                {
                    bulkObject.LogInstance = ((int)(bulkObject.Udo as UDOBean).LastLogNumber) + 1;
                    FillBulk(bulkObject);
                }
            }
        }

        /// <summary>
        /// Takes new DocEntry values from the sequence named U_&lt;table&gt;_S. With no Add
        /// entities it returns an empty list without running a query. Otherwise it asks
        /// SERIES_GENERATE_INTEGER for one more value than there are adds (for example, 3 adds
        /// request 4 values) and collects them in result order.
        /// </summary>
        private List<int> GetKeys(DbConnection connection,string tableName, int storeCount)
        {
            string seriesname = string.Format("U_{0}_S", tableName);
            if (!this.Store.Any(p => p.TypeOfChange == UDOBean.SupporteMethod.Add))
            {
                return new List<int>();
            }
            int countForKey = this.Store.Where(p => p.TypeOfChange == UDOBean.SupporteMethod.Add).Count()+1;
            QueryManager qry = new QueryManager();
            qry.SetConnection(connection);
            qry.CommandText = string.Format("select  \"{0}\".nextval from SERIES_GENERATE_INTEGER(1,1,{1})", seriesname, countForKey);
            List<int> keys = new List<int>(countForKey);
            using (var rs = qry.Execute(Token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    keys.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }
            }
            return keys;
        }

        /// <summary>
        /// Calls each entity's BeforeTransaction before any key, table or transaction work, so an
        /// exception from any entity stops Process before the database is touched.
        /// </summary>
        private void ValidateData()
        {
            foreach (var udo in this.Store)
            {
                udo.BeforeTransaction();
            }
        }

        /// <summary>
        /// Applies to document UDOs only. It groups new entities by Series, reserves a block of
        /// numbers per series, and gives each group consecutive DocNum values. It then writes
        /// DocNum into row i of the header and archive header tables for Store[i], which depends on
        /// FillKeysAndDatatable having added one header row per entity in Store order. For update
        /// entities, the DocNum already on the bean is written.
        /// </summary>
        private void PrepareSeries()
        {
            if (this.info.UdoType != UDOTypes.Document)
            {
                return;
            }
            var groups = this.Store.Where(p => p.TypeOfChange == UDOBean.SupporteMethod.Add).GroupBy(p => p.Udo["Series"]).Select(p => new { Series = p.Key, Group = p, Count = p.Count() });
            foreach (var gr in groups)
            {
                var docNum = AllocateSeries(gr.Series, gr.Count);
                AssignDocNum(docNum, gr.Series);

            }
            var count = this.Store.Count;
            var datatables = this.tables.Values.Where(p => p.TableName == this.info.ArchiveTableName || p.TableName == this.info.Schema.TableName).ToArray();
            for (int i = 0; i < count; i++)
            {
                foreach (var datatable in datatables)
                {
                    var dtrow = datatable.Rows[i];
                    dtrow.SetField<int>("DocNum", (int)this.Store[i].Udo["DocNum"]);
                }
            }
        }

        /// <summary>
        /// Numbers the Add entities of one series in Store order, starting at nextnum; with nextnum
        /// 100 and three entities, they get 100, 101 and 102.
        /// </summary>
        private void AssignDocNum(int nextnum, int series)
        {
            int i = 0;
            foreach (var udo in this.Store.Where(p => p.TypeOfChange == UDOBean.SupporteMethod.Add && p.Udo["Series"] == series))
            {
                udo.Udo["DocNum"] = nextnum + i;
                i++;
            }
        }

        /// <summary>
        /// Reads the series record from NNM1, rejects a locked series, and advances NextNumber by
        /// count, returning the first number of the reserved block. Example: NextNum 100 and count
        /// 5 pass only if LastNum is above 106, since 100 + 5 + 1 = 106 must stay below it; the
        /// method then stores 105 and returns 100.
        /// </summary>
        private int AllocateSeries(int series, int count)
        {
            QueryManager qry = new QueryManager();
            qry.SimpleTableName = "NNM1";
            qry.SetSimpleResultFields("NextNumber", "LastNum", "Locked", "SeriesName");
            qry.SetSimpleWhereFields("Series");
            string SeriesName = null;
            string Locked = "N";
            int NextNum;
            int LastNum;
            using (var rs = qry.ExecuteSimpleParameters(Token, series))
            {
                SeriesName = rs.Fields.Item("SeriesName").Value;
                Locked = rs.Fields.Item("Locked").Value;
                NextNum = rs.Fields.Item("NextNumber").Value;
                LastNum = rs.Fields.Item("LastNum").Value;
            }
            if (Locked == "Y")
            {
                throw new Exception(string.Format("Series {0} is locked", SeriesName));
            }
            if (NextNum + count + 1 >= LastNum)
            {
                throw new Exception(string.Format("Series {0} Reached Max Number", SeriesName));
            }
            QueryManager qry2 = new QueryManager();
            var newNextNum = NextNum + count;
            qry2.CommandText = string.Format("update \"NNM1\" Set \"NextNumber\"={0} where \"Series\"={1}",newNextNum,series);
            using (var rs2 = qry2.Execute(Token)) { }
            return NextNum;
        }

        /// <summary>
        /// Passes the outcome to every entity's AfterTransaction hook, in Store order.
        /// </summary>
        private void AfterTransaction(bool sucess)
        {
            foreach (var udo in this.Store)
            {
                udo.AfterTransaction(sucess);
            }
        }
    }
}
