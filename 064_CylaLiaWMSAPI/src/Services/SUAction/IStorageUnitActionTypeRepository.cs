/*
 * Persistence contract for storage-unit actions, where every call takes a token string: add one or
 * many, update one, set status and state for many, delete, fetch by code, and query by
 * pick-and-pack document entry.
 */
using CylaLia.Tools;
using CylaLia.WMS.API.Services.SU;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.SUAction
{
    public interface IStorageUnitActionTypeRepository
    {
        StorageUnitAction Add(StorageUnitAction suAction, string token);

        IEnumerable<StorageUnitAction> AddMany(IEnumerable<StorageUnitAction> suActions, string token);

        void Update(StorageUnitAction suAction, string token);

        /// <summary>
        /// Takes a single status and a single state for the whole action list rather than values
        /// per action.
        /// </summary>
        void UpdateStatusForMany(string token, IEnumerable<StorageUnitAction> actionList, StorageUnitActionStatus actionStatus, StorageUnitActionState actionState);

        void Delete(StorageUnitAction suAction, string token);

        StorageUnitAction GetById(string code, string token);


        /// <summary>
        /// Lookups by pick-and-pack document entry come in all and grouped forms, and each form has
        /// an overload narrowed by storage-unit code.
        /// </summary>
        IEnumerable<StorageUnitAction> GetByTransactionAll(int pickAndPackDocEntry, string token);

        IEnumerable<StorageUnitAction> GetByTransactionGroupped(int pickAndPackDocEntry, string token);

        IEnumerable<StorageUnitAction> GetByTransactionAll(string SUCode, int pickAndPackDocEntry, string token);

        IEnumerable<StorageUnitAction> GetByTransactionGroupped(string SUCode, int pickAndPackDocEntry, string token);
    }
}
