/*
 * Wraps one database entity (TDT) in a model that validates it, sends it through an IDbService,
 * logs each step and keeps the entity's ObjectState in line with what the service expects next.
 * Add, Update and Delete each run the subclass's ValidateData, call the matching service method,
 * then run the DataAdded, DataUpdated or DataRemoved hook. GetByKey replaces TDT with the
 * service's result and then runs DataLoaded. The hooks set ObjectState to ReaderFromSource after
 * Add or Update and to Removed after Delete, which are the states BaseDBService checks before it
 * accepts a later Update or Delete. Failures are logged and rethrown unchanged.
 */
using System;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Exceptions;

namespace CylaLia.LabelPrinting.API.Models
{
    /// <summary>
    /// Subclasses must implement ValidateData; the Data* hooks are virtual, and an override that
    /// skips the base call also skips the ObjectState change the base makes.
    /// </summary>
    public abstract class BaseModel<T> where T : BaseTR
    {
        /// <summary>
        /// Used by every operation; BaseDBService.GetObjectModel passes itself in here when it
        /// builds models.
        /// </summary>
        protected IDbService dbService { get; set; }

        /// <summary>
        /// DataLoaded is virtual and runs inside this constructor, so a subclass override executes
        /// before the subclass's own constructor body has run.
        /// </summary>
        public BaseModel(IDbService dbService, T entity)
        {
            this.dbService = dbService;
            TDT = entity;
            DataLoaded();
        }

        /// <summary>
        /// Leaves TDT at default(T); it must be assigned before Add, Update or Delete, since they
        /// read TDT in validation and logging.
        /// </summary>
        public BaseModel(IDbService dbService )
        {
            this.dbService = dbService;
            TDT = default(T);
        }

        public T TDT { get; set; }
        
        /// <summary>
        /// Builds the trace text one line per parameter: Name, a space, then Value's text, where a
        /// null Value gives just the name and space. For Id=5 and Db=null the result is "Id 5",
        /// newline, "Db ", newline; no parameters gives an empty string.
        /// </summary>
        protected string GetParameters(params BaseParameters[] parameters)
        {
            string parametersString = string.Empty;
            for (int i = 0; i < parameters.Length; i++)
            {
                parametersString += parameters[i].Name + " " + parameters[i].Value?.ToString() + Environment.NewLine;
            }

            return parametersString;
        }

        public virtual void GetByKey(params BaseParameters[] parameters)
        {
            try
            {
                // TDT is only replaced if the service call returns; on an exception the catch logs
                // the TableName of the entity held before the call, or nothing if there was none.
                TDT = dbService.GetObject<T>(new DbParameters(parameters));
                PrintingServiceLog.Instance.Logger.Trace(
                    PrintingServiceLog.Instance.PrepareTraceStatement(GetParameters(parameters),
                        System.Reflection.MethodBase.GetCurrentMethod().Name));
                // Reached only after a successful load, so DataLoaded sees the newly fetched
                // entity.
                DataLoaded();
            }
            catch (Exception ex)
            {
                PrintingServiceLog.Instance.Logger.Error(
                    PrintingServiceLog.Instance.PrepareStatement(ex,
                        "Error while getting an object by key: " + TDT?.TableName));
                // throw; rethrows the same exception with its stack trace, so callers see the
                // original failure.
                throw;
            }
        }

        public virtual void Add()
        {
            
            try
            {
                // A false result is turned into DataNotValidatedException so the first catch logs
                // it at Info level rather than as an Error.
                if (!ValidateData(TransactionType.Add))
                    throw new DataNotValidatedException();
                PrintingServiceLog.Instance.Logger.Trace(
                    PrintingServiceLog.Instance.PrepareTraceStatement("Data Validated. Adding data...",
                        System.Reflection.MethodBase.GetCurrentMethod().Name));
                // BaseDBService accepts this only while TDT.ObjectState is NewInstance.
                dbService.Add<T>(TDT);
                PrintingServiceLog.Instance.Logger.Trace(
                    PrintingServiceLog.Instance.PrepareTraceStatement("Data added.",
                        System.Reflection.MethodBase.GetCurrentMethod().Name));

                // Moves TDT to ReaderFromSource so the same model can be updated or deleted
                // afterwards.
                DataAdded();
            }
            catch (DataNotValidatedException ex)
            {
                PrintingServiceLog.Instance.Logger.Info(
                    PrintingServiceLog.Instance.PrepareStatement(ex, "Data not validated for " + TDT.TableName));
                throw;
            }
            catch (Exception ex)
            {
                PrintingServiceLog.Instance.Logger.Error(
                    PrintingServiceLog.Instance.PrepareStatement(ex,
                        "Error while adding a new object for " + TDT.TableName));
                throw;
            }
        }

        public virtual void Update()
        {
            try
            {
                if (!ValidateData(TransactionType.Update))
                    throw new DataNotValidatedException();
                PrintingServiceLog.Instance.Logger.Trace(
                    PrintingServiceLog.Instance.PrepareTraceStatement("Data Validated. Updating data...",
                        System.Reflection.MethodBase.GetCurrentMethod().Name));
                // BaseDBService requires ObjectState ReaderFromSource here, as DataAdded or
                // DataUpdated leave it.
                dbService.Update<T>(TDT);
                PrintingServiceLog.Instance.Logger.Trace(
                    PrintingServiceLog.Instance.PrepareTraceStatement("Data updated.",
                        System.Reflection.MethodBase.GetCurrentMethod().Name));
                DataUpdated();
            }
            catch (DataNotValidatedException ex)
            {
                PrintingServiceLog.Instance.Logger.Info(
                    PrintingServiceLog.Instance.PrepareStatement(ex, "Data not validated for " + TDT.TableName));
                throw;
            }
            catch (Exception ex)
            {
                PrintingServiceLog.Instance.Logger.Error(
                    PrintingServiceLog.Instance.PrepareStatement(ex,
                        "Error while updating an object for " + TDT.TableName));
                throw;
            }
        }

        public virtual void Delete()
        {
            try
            {
                if (!ValidateData(TransactionType.Delete))
                    throw new DataNotValidatedException();
                PrintingServiceLog.Instance.Logger.Trace(
                    PrintingServiceLog.Instance.PrepareTraceStatement("Data Validated. Deleting data...",
                        System.Reflection.MethodBase.GetCurrentMethod().Name));

                dbService.Delete<T>(TDT);
                PrintingServiceLog.Instance.Logger.Trace(
                    PrintingServiceLog.Instance.PrepareTraceStatement("Data deleted.",
                        System.Reflection.MethodBase.GetCurrentMethod().Name));
                // After this TDT is Removed, so BaseDBService rejects further Update or Delete
                // calls on the same entity.
                DataRemoved();
            }
            catch (DataNotValidatedException ex)
            {
                PrintingServiceLog.Instance.Logger.Info(
                    PrintingServiceLog.Instance.PrepareStatement(ex, "Data not validated for " + TDT.TableName));
                throw;
            }
            catch (Exception ex)
            {
                PrintingServiceLog.Instance.Logger.Error(
                    PrintingServiceLog.Instance.PrepareStatement(ex,
                        "Error while deleting an object for " + TDT.TableName));
                throw;
            }
        }

        /// <summary>
        /// Receives the operation about to run so rules can differ per operation; returning false
        /// aborts before the service is called.
        /// </summary>
        public abstract bool ValidateData(TransactionType type);

        /// <summary>
        /// Empty by default; called after construction with an entity and after a successful
        /// GetByKey.
        /// </summary>
        public virtual void DataLoaded()
        {
           
        }

        public virtual void DataAdded()
        {
            TDT.ObjectState = global::CylaLia.LabelPrinting.Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
        }

        public virtual void DataUpdated()
        {
            TDT.ObjectState = global::CylaLia.LabelPrinting.Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
        }

        public virtual void DataRemoved()
        {
            TDT.ObjectState = global::CylaLia.LabelPrinting.Core.Database.Enumerations.TRStateEnumeration.Removed;
        }
    }
}
