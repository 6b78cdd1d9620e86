/*
 * Maps BaseTR entities to and from SAP Business One user-defined objects through the DI API's
 * CompanyService and GeneralService. Each object is addressed by the entity's table name plus
 * "_JOURNAL" and by its DocEntry key. Reads first collect matching DocEntry values with a
 * recordset command from the command factory, then load each record and copy its fields onto
 * entity properties by column name. Writes copy non-null property values onto GeneralData, and Add
 * keeps the new DocEntry for GetLatestId. Each method releases the COM objects it obtains in a
 * finally block, and a connection must be assigned before any call.
 */
using CylaLia.LabelPrinting.Core.Commands;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Core.Tools;
using NLog;
using SAPbobsCOM;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.Core.Services.Mappers.SAP
{
    public class SAPDataMapper : IDataMapper
    {
        public SapDbConnection Connection { get; protected set; }

        /// <summary>
        /// Writes the database name and type onto the passed connection object itself, so every
        /// holder of that connection sees them; GetChosenDocEntry later reads DbType from it.
        /// </summary>
        public SAPDataMapper(SapDbConnection connection, string dbtype, string dbname)
        {
            Connection = connection;
            Connection.DatabaseName = dbname;
            Connection.DbType = dbtype;
        }


        public void Add<T>(T entity) where T : BaseTR
        {
            CompanyService sCmp = null;
            GeneralService gService = null;
            GeneralData gData = null;
            Recordset recordSet = null;
            Fields recordFields = null;
            Field recordField = null;
            try
            {
                sCmp = Connection.oCompany.GetCompanyService();
                // The service name is derived from the table name; for example, TableName "ABC"
                // opens the service "ABC_JOURNAL".
                gService = sCmp.GetGeneralService($"{entity.TableName}_JOURNAL");
                gData = gService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData) as GeneralData;
                // DocEntry is left out because the object service assigns it when the record is
                // added.
                var cols = entity.GetColumns().Where(c => c.ColumnName != "DocEntry").ToList();
                MapJournalEntryToGeneralData(ref gData, cols, entity);
                // Overwrites the DocEntry kept from any earlier Add; if Add throws, the previous
                // value stays.
                latestId = gService.Add(gData).GetProperty("DocEntry");
            }
            finally
            {
                Memory.ReleaseComObject(recordField);
                Memory.ReleaseComObject(recordFields);
                Memory.ReleaseComObject(recordSet);
                Memory.ReleaseComObject(gData);
                Memory.ReleaseComObject(gService);
                Memory.ReleaseComObject(sCmp);
            }

        }

        public void Update<T>(T entity) where T : BaseTR
        {
            Update(entity, null);
        }

        /// <summary>
        /// The columns string (comma separated) limits the update to the named columns.
        /// </summary>
        public void Update<T>(T entity, string columns) where T : BaseTR
        {
            CompanyService sCmp = null;
            GeneralService gService = null;
            GeneralDataParams gDataParams = null;
            GeneralData gData = null;
            try
            {
                sCmp = Connection.oCompany.GetCompanyService();
                gService = sCmp.GetGeneralService($"{entity.TableName}_JOURNAL");
                gDataParams = gService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
                var pk = entity.GetKeys();
                // With columns null, every column but DocEntry is written. Otherwise names are
                // split on commas, trimmed and matched exactly, so "Qty, Printer" keeps Qty and
                // Printer. An empty string matches no column, so Update runs with nothing changed.
                var cols = entity.GetColumns().Where(c => c.ColumnName != "DocEntry"
                    && (columns == null || columns.Split(',').Any(n => n.Trim() == c.ColumnName))).ToList();
                // The entity must expose a DocEntry key column; if it does not, FirstOrDefault
                // yields null and reading Property throws.
                var docEntry = pk.Where(c => c.ColumnName == "DocEntry").FirstOrDefault().Property.GetValue(entity);
                gDataParams.SetProperty("DocEntry", docEntry);
                // The stored record is loaded first, so fields outside cols keep their saved
                // values when it is written back.
                gData = gService.GetByParams(gDataParams);
                MapJournalEntryToGeneralData(ref gData, cols, entity);
                gService.Update(gData);

            }
            finally
            {
                Memory.ReleaseComObject(gData);
                Memory.ReleaseComObject(gDataParams);
                Memory.ReleaseComObject(gService);
                Memory.ReleaseComObject(sCmp);
            }
        }
        public void Delete<T>(T entity) where T : BaseTR
        {
            CompanyService sCmp = null;
            GeneralService gService = null;
            GeneralDataParams gDataParams = null;
            GeneralData gData = null;

            try
            {
                sCmp = Connection.oCompany.GetCompanyService();
                gService = sCmp.GetGeneralService($"{entity.TableName}_JOURNAL");
                gDataParams = gService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
                var pk = entity.GetKeys();
                var docEntry = pk.Where(c => c.ColumnName == "DocEntry").FirstOrDefault().Property.GetValue(entity);
                gDataParams.SetProperty("DocEntry", docEntry);
                gData = gService.GetByParams(gDataParams);
                // The record is deleted by the same DocEntry params used to load it.
                gService.Delete(gDataParams);
            }
            finally
            {
                Memory.ReleaseComObject(gData);
                Memory.ReleaseComObject(gDataParams);
                Memory.ReleaseComObject(gService);
                Memory.ReleaseComObject(sCmp);
            }
        }

        /// <summary>
        /// Writes only non-null property values. A null property therefore leaves the stored field
        /// unchanged on Update, or the service default on Add, and this path cannot clear a field.
        /// The ref parameter is never reassigned.
        /// </summary>
        private void MapJournalEntryToGeneralData<T>(ref GeneralData dataEntry, IList<BaseColumns> cols, T entity)
        {
            for (int i = 0; i < cols.Count; i++)
            {
                var columnName = cols[i].ColumnName;
                var columnValue = cols[i].Property.GetValue(entity);
                if (columnValue != null)
                    dataEntry.SetProperty(columnName, columnValue);
            }
        }

        public T GetObject<T>(IParameterList parameters) where T : BaseTR
        {
            CompanyService sCmp = null;
            GeneralService gService = null;
            GeneralDataParams gDataParams = null;
            GeneralData gData = null;
            T entity = Activator.CreateInstance<T>();
            try
            {
                sCmp = Connection.oCompany.GetCompanyService();
                gService = sCmp.GetGeneralService($"{entity.TableName}_JOURNAL");
                gDataParams = gService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;

                // When the filter matches several records, only the first DocEntry in query order
                // is loaded.
                var chosenDocEntry = GetChosenDocEntry(entity.TableName, parameters.BaseParameters);
                // When nothing matches, the caller gets a new entity with default property values,
                // not null.
                if (chosenDocEntry.Count <= 0)
                    return entity;

                gDataParams.SetProperty("DocEntry", chosenDocEntry[0]);

                gData = gService.GetByParams(gDataParams);
                var cols = entity.GetColumns();

                foreach (BaseColumns col in cols)
                {
                    // Every column, DocEntry included, is copied, so each property type must
                    // accept the value GetProperty returns.
                    col.Property.SetValue(entity, gData.GetProperty(col.ColumnName));
                }

                return entity;
            }
            finally
            {
                Memory.ReleaseComObject(gData);
                Memory.ReleaseComObject(gDataParams);
                Memory.ReleaseComObject(gService);
                Memory.ReleaseComObject(sCmp);
            }

        }

        public IList<T> GetObjects<T>(IParameterList parameters) where T : BaseTR
        {
            CompanyService sCmp = null;
            GeneralService gService = null;
            GeneralDataParams gDataParams = null;
            GeneralData gData = null;

            // The instance is created first so its TableName can be read, and it then becomes the
            // first result.
            T entity = Activator.CreateInstance<T>();
            IList<T> ret = new List<T>();
            var ChosenDocEntry = GetChosenDocEntry(entity.TableName, parameters.BaseParameters);

            // Each DocEntry gets its own service objects, released at the end of that iteration.
            // An exception ends the loop and discards the partial list.
            foreach (string de in ChosenDocEntry)
            {
                try
                {
                    sCmp = Connection.oCompany.GetCompanyService();
                    gService = sCmp.GetGeneralService($"{entity.TableName}_JOURNAL");
                    gDataParams = gService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
                    gDataParams.SetProperty("DocEntry", de);
                    gData = gService.GetByParams(gDataParams);
                    var cols = entity.GetColumns();

                    foreach (BaseColumns col in cols)
                    {
                        var javaValue = gData.GetProperty(col.ColumnName);
                        col.Property.SetValue(entity, javaValue);
                    }

                    ret.Add(entity);
                    // A fresh instance follows each Add so that every list element is a separate
                    // object.
                    entity = Activator.CreateInstance<T>();
                }
                finally
                {
                    Memory.ReleaseComObject(gData);
                    Memory.ReleaseComObject(gDataParams);
                    Memory.ReleaseComObject(gService);
                    Memory.ReleaseComObject(sCmp);
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds the factory's all-DocEntry command for this database type and table, gives it a
        /// new recordset, the filter parameters and the profile's SAP database name, and runs it.
        /// Each row's DocEntry is returned as a string in row order; no rows gives an empty list.
        /// </summary>
        private List<string> GetChosenDocEntry(string tablename, IList<BaseParameters> parameters)
        {
            var ret = new List<string>();
            Recordset rs = null;
            Commands.CommandParams p = new Commands.CommandParams
            {
                dbType = Connection.DbType,
                TableName = tablename
            };

            using (IDbCommand baseCmd = SingletonBaseClass<CoreFactory>.Instance.DbCommandsFactory.GetAllDocEntires(p))
            {
                // The factory's command is assumed to be SAPParameters; any other type makes cmd
                // null and the next line throws.
                SAPParameters cmd = baseCmd as SAPParameters;
                cmd.rs = Connection.oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                cmd.TableName = tablename;
                cmd.BaseParameters = parameters;
                // The database name comes from the current profile, not from
                // Connection.DatabaseName set in the constructor.
                cmd.DatabaseName = SingletonBaseClass<CurrentProfile>.Instance.CurrentSAPDatabaseName;
                rs = baseCmd.Execute();
                while (!rs.EoF)
                {
                    ret.Add(rs.Fields.Item("DocEntry").Value.ToString());
                    rs.MoveNext();
                }
            }
            return ret;
        }

        public IConnection GetConnection()
        {
            return Connection;
        }

        /// <summary>
        /// The mapper never disconnects on its own, so callers must call Dispose to close the
        /// connection.
        /// </summary>
        public bool AutoDisconnect { get { return false; } }

        private object latestId;

        /// <summary>The DocEntry the object service gave the last added record.</summary>
        public object GetLatestId()
        {
            return latestId;
        }

        /// <summary>
        /// The copy is shallow, so both mappers share one Connection. Disposing either disconnects
        /// the connection the other still holds.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// A second call does nothing because Connection is already null.
        /// </summary>
        public void Dispose()
        {
            if (Connection != null)
            {
                Connection.Disconnect();
                Connection = null;
            }
        }

        public void AssignAConnection(IConnection connection)
        {
            // Throws if the connection is not a SapDbConnection. Unlike the constructor, it does
            // not set DatabaseName or DbType.
            this.Connection = (SapDbConnection)connection;
        }
    }
}
