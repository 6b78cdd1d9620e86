/*
 * Reads and writes storage unit action records through the CT_WMS_OSUA user-defined object that
 * CoreManager returns for a token. Single-record methods get that object, map between it and
 * StorageUnitAction with StorageUnitActionMapper, call Add, GetByKey, Update or Delete, and
 * dispose it. The list queries walk a PickAndPackQueries record set to EoF and map each row. The
 * bulk status change skips the object and sends one SQL UPDATE through QueryManager.
 */
using CylaLia.Core2;
using CylaLia.Core2.DI.Database;
using NLog;
using CylaLia.WMS.API.BusinessObjects;
using CylaLia.WMS.API.BusinessObjects.StorageUnitAction.Lines;
using CylaLia.WMS.API.Queries.Items;
using CylaLia.WMS.API.Services.PickAndPack;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.SUAction
{
    public class StorageUnitActionTypeRepository : IStorageUnitActionTypeRepository
    {
        static private Logger _log = LogManager.GetLogger("StorageUnitActionTypeRepository");
        /// <summary>
        /// Maps the action onto a fresh CT_WMS_OSUA object, adds it, then reads the new record's
        /// key back with GetLastObjectCode into suAction.Code. The same instance is returned, so
        /// callers keep the key that Update and Delete later look up. A key that is not an integer
        /// makes Convert.ToInt32 throw after the record has already been added.
        /// </summary>
        public StorageUnitAction Add(StorageUnitAction suAction, string token)
        {
            var reservationUDO = CoreManager.GetUDO(token, "CT_WMS_OSUA") as IStorageUnitActionLines;
            reservationUDO = StorageUnitActionMapper.StorageUnitAction2UDO(reservationUDO, suAction);
            reservationUDO.Add();
            var resultCode = reservationUDO.GetLastObjectCode();
            suAction.Code = System.Convert.ToInt32(resultCode);
            reservationUDO.Dispose();
            return suAction;
        }

        /// <summary>
        /// Only the action's Code is used: it is turned into text to load the record by key, and
        /// that record is deleted.
        /// </summary>
        public void Delete(StorageUnitAction suAction, string token)
        {
            var reservationUDO = CoreManager.GetUDO(token, "CT_WMS_OSUA") as IStorageUnitActionLines;
            reservationUDO.GetByKey(suAction.Code.ToString());
            reservationUDO.Delete();

            reservationUDO.Dispose();
        }

        /// <summary>
        /// Loads the record whose key is code and maps it into a new StorageUnitAction.
        /// </summary>
        public StorageUnitAction GetById(string code, string token)
        {
            var reservationUDO = CoreManager.GetUDO(token, "CT_WMS_OSUA") as IStorageUnitActionLines;
            reservationUDO.GetByKey(code);
            var result = StorageUnitActionMapper.UDO2StorageUnitAction(reservationUDO);
            reservationUDO.Dispose();
            return result;
        }

        /// <summary>
        /// Turns each row of the pick-and-pack document's query into one StorageUnitAction, in
        /// record-set order; no rows gives an empty list, never null. MoveNext is what moves toward
        /// EoF, so the loop ends only because of it, and the using block disposes the record set
        /// afterwards.
        /// </summary>
        public IEnumerable<StorageUnitAction> GetByTransactionAll(int pickAndPackDocEntry, string token)
        {

            List<StorageUnitAction> results = new List<StorageUnitAction>();
            using (var storageUnitActions = new PickAndPackQueries().GetByTransactionAll(token, pickAndPackDocEntry))
            {
                var count = storageUnitActions.RecordCount;
                while (!storageUnitActions.EoF)
                {
                    StorageUnitAction su = StorageUnitActionMapper.RecordSetStorageUnitAction(storageUnitActions);
                    results.Add(su);
                    storageUnitActions.MoveNext();
                }
            }

            return results;
        }

        /// <summary>
        /// Same loop as GetByTransactionAll over the grouped query; which rows come back and how
        /// they are combined is up to PickAndPackQueries.
        /// </summary>
        public IEnumerable<StorageUnitAction> GetByTransactionGroupped(int pickAndPackDocEntry, string token)
        {
            List<StorageUnitAction> results = new List<StorageUnitAction>();
            using (var storageUnitActions = new PickAndPackQueries().GetByTransactionGroupped(token, pickAndPackDocEntry))
            {
                var count = storageUnitActions.RecordCount;
                while (!storageUnitActions.EoF)
                {
                    StorageUnitAction su = StorageUnitActionMapper.RecordSetStorageUnitAction(storageUnitActions);
                    results.Add(su);
                    storageUnitActions.MoveNext();
                }
            }

            return results;
        }
        /// <summary>
        /// Overload that also passes SUCode to the query, mapping rows the same way.
        /// </summary>
        public IEnumerable<StorageUnitAction> GetByTransactionAll(string SUCode, int pickAndPackDocEntry, string token)
        {

            List<StorageUnitAction> results = new List<StorageUnitAction>();
            using (var storageUnitActions = new PickAndPackQueries().GetByTransactionAll(token, SUCode, pickAndPackDocEntry))
            {
                var count = storageUnitActions.RecordCount;
                while (!storageUnitActions.EoF)
                {
                    StorageUnitAction su = StorageUnitActionMapper.RecordSetStorageUnitAction(storageUnitActions);
                    results.Add(su);
                    storageUnitActions.MoveNext();
                }
            }

            return results;
        }


        /// <summary>
        /// Passes the base document entry and type to the query and maps each returned row the same
        /// way.
        /// </summary>
        public IEnumerable<StorageUnitAction> GetByBaseDocEntry(int BaseDocEntry, int BaseDocType, string token)
        {
            List<StorageUnitAction> results = new List<StorageUnitAction>();
            using (var storageUnitActions = new PickAndPackQueries().GetByBaseDocEntry(token, BaseDocEntry, BaseDocType))
            {
                var count = storageUnitActions.RecordCount;

                while (!storageUnitActions.EoF)
                {
                    StorageUnitAction su = StorageUnitActionMapper.RecordSetStorageUnitAction(storageUnitActions);
                    results.Add(su);
                    storageUnitActions.MoveNext();
                }
            }

            return results;
        }

        /// <summary>
        /// Grouped query that also takes SUCode, mapped row by row as above.
        /// </summary>
        public IEnumerable<StorageUnitAction> GetByTransactionGroupped(string SUCode, int pickAndPackDocEntry, string token)
        {
            List<StorageUnitAction> results = new List<StorageUnitAction>();
            using (var storageUnitActions = new PickAndPackQueries().GetByTransactionGroupped(token, SUCode, pickAndPackDocEntry))
            {
                var count = storageUnitActions.RecordCount;
                while (!storageUnitActions.EoF)
                {
                    StorageUnitAction su = StorageUnitActionMapper.RecordSetStorageUnitAction(storageUnitActions);
                    results.Add(su);
                    storageUnitActions.MoveNext();
                }
            }

            return results;
        }


        /// <summary>
        /// Loads the stored record by Code first, so the mapper writes the action's values over an
        /// existing record and Update saves that record instead of creating a new one.
        /// </summary>
        public void Update(StorageUnitAction suAction, string token)
        {
            var reservationUDO = CoreManager.GetUDO(token, "CT_WMS_OSUA") as IStorageUnitActionLines;
            reservationUDO.GetByKey(suAction.Code.ToString());


            var rUDO = StorageUnitActionMapper.StorageUnitAction2UDO(reservationUDO, suAction);
            rUDO.Update();
            rUDO.Dispose();

        }

        /// <summary>
        /// Reuses one CT_WMS_OSUA object for every action: each pass maps the next action onto it,
        /// adds it and stores the returned key in that action's Code. An empty sequence adds
        /// nothing. If one Add throws, earlier actions stay added with Codes set and the exception
        /// reaches the caller. Codes are written to the enumerated objects, so a sequence that
        /// yields new objects on each enumeration comes back without them.
        /// </summary>
        public IEnumerable<StorageUnitAction> AddMany(IEnumerable<StorageUnitAction> suActions, string token)
        {
            var suActionUDO = CoreManager.GetUDO(token, "CT_WMS_OSUA") as IStorageUnitActionLines;
            foreach (var suAction in suActions)
            {
                suActionUDO = StorageUnitActionMapper.StorageUnitAction2UDO(suActionUDO, suAction);
                suActionUDO.Add();
                var resultCode = suActionUDO.GetLastObjectCode();
                suAction.Code = System.Convert.ToInt32(resultCode);
            }
            suActionUDO.Dispose();
            return suActions;
        }

        /// <summary>
        /// Sets status and state for every listed action in one SQL statement, with enum values
        /// written by name. Codes 12 and 15 with Cancelled and InDB give SET U_ActionStatus =
        /// 'Cancelled', U_ActionState = 'InDB' WHERE Code in ('12','15'). The objects in actionList
        /// are not changed.
        /// </summary>
        public void UpdateStatusForMany(string token, IEnumerable<StorageUnitAction> actionList, StorageUnitActionStatus actionStatus, StorageUnitActionState actionState)
        {
            var codes = actionList.Select(x => ToSqlLiteral(x.Code)).ToList();
            var instruction =
                $"UPDATE \"@CT_WMS_OSUA\" SET \"U_ActionStatus\" = '{actionStatus}', \"U_ActionState\" = '{actionState}' WHERE \"Code\" in ({string.Join(",", codes)}) ";
            var qm = new QueryManager
            {
                CommandText = instruction
            };
            qm.Execute(token);
        }

        /// <summary>
        /// Quotes a value for SQL text by wrapping it in single quotes and doubling any quote
        /// inside it: 42 becomes '42', O'Neil becomes 'O''Neil'.
        /// </summary>
        private static string ToSqlLiteral(object value)
        {
            return "'" + $"{value}".Replace("'", "''") + "'";
        }
    }
}
