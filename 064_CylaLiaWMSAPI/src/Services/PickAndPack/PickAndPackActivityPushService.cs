/*
 * Pushes pick-and-pack deltas to the warehouse in two steps: first each delta is turned into
 * storage-unit actions, which the storage-unit action type service processes, and then the delta
 * itself is pushed through the document service that PickAndPackFactory returns for its
 * pick-and-pack entry. One path handles a single delta, and the other handles a batch for existing
 * storage units. The outcome comes back through the out ValidationResult. Any failure in the
 * action step returns an error at once, so the document push runs only after every action has
 * succeeded.
 */
using CylaLia.Connection;
using CylaLia.WMS.API.Services.SUAction;
using CylaLia.WMS.API.Services.SUAction.Options;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public class PickAndPackActivityPushService : ActivityPushService<PickAndPackDelta>
    {
        private readonly IStorageUnitActionTypeService _service;
        public PickAndPackActivityPushService(IActivityValidator<PickAndPackDelta> activityValdator, IStorageUnitActionTypeService service ) : base(activityValdator)
        {
            _service = service;
        }

        protected override void ProcessActivity(PickAndPackDelta activity, out ValidationResult<PickAndPackDelta> result, WMSConnection connection, ProcessOptions processOptions)
        {
            // GenerateStorageUnitAction returns null when the delta has no ActionType, so such a
            // delta ends here as an error.
            var storageUnitActions = activity.GenerateStorageUnitAction(connection.UserName,connection);
            if (storageUnitActions == null || !storageUnitActions.Any())
            {
                result = ValidationResult<PickAndPackDelta>.Error(activity,"SU Action is null");
                return;
            }
            // Actions run one at a time. The first failure stops the loop, while actions already
            // processed stay processed, and the document push below is skipped.
            foreach (var action in storageUnitActions)
            {
                var saResult = _service.ProcessNewActionType(action, connection, processOptions);
                if (!saResult.Success) { result = ValidationResult<PickAndPackDelta>.Error(activity, saResult.ErrorMessage); return; }
            }            
            // The document service is cached per server, database and PickAndPackEntry, so deltas
            // for the same pick list share one instance.
            var wmsService = PickAndPackFactory.GetPickAndPackDocumentService(connection, activity.PickAndPackEntry, processOptions.Translator);
            wmsService.PushDelta(activity, connection,processOptions.DocumentsTools,processOptions.AllowPickListWithEmptyBinLocation);
            result = ValidationResult<PickAndPackDelta>.Ok(activity);
        }

        protected override void ProcessActivityBulkForExistingSU(IEnumerable<PickAndPackDelta> activityList, out ValidationResult<IEnumerable<PickAndPackDelta>> result, WMSConnection connection, ProcessOptions processOptions)
        {
            // The actions of every delta are gathered into one list so that they can be sent in a
            // single bulk call.
            var storageUnitActions = new List<StorageUnitAction>();
            foreach (var activity in activityList)
            {
                var auActions = activity.GenerateStorageUnitAction(connection.UserName, connection);
                storageUnitActions.AddRange(auActions);
            }
            // An empty activity list, or deltas that produce no actions, ends as an error before
            // the service is called.
            if (storageUnitActions == null || !storageUnitActions.Any())
            {
                result = ValidationResult<IEnumerable<PickAndPackDelta>>.Error(activityList, "SU Action list is null");
                return;
            }
            // One bulk call handles all actions, so this method sees only a single success or
            // failure for the whole batch.
            var saResult = _service.ProcessNewActionTypeBulkForExistingSU(storageUnitActions, connection, processOptions);
            if (!saResult.Success) { result = ValidationResult<IEnumerable<PickAndPackDelta>>.Error(activityList, saResult.ErrorMessage); return; }
            // Every delta in the list is pushed through the service of the first delta's
            // PickAndPackEntry.
            var wmsService = PickAndPackFactory.GetPickAndPackDocumentService(connection, activityList.First().PickAndPackEntry, processOptions.Translator);
            wmsService.PushDelta(activityList, connection, processOptions.DocumentsTools, processOptions.AllowPickListWithEmptyBinLocation);
            result = ValidationResult<IEnumerable<PickAndPackDelta>>.Ok(activityList);
        }
    }
}
