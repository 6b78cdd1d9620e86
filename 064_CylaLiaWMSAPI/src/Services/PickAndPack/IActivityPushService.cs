/*
 * Pushes WMS activities of type T through a connection with options, and returns a validation
 * result. The bulk form takes many activities for an existing storage unit.
 */
using CylaLia.Connection;
using CylaLia.WMS.API.Services.SUAction;
using CylaLia.WMS.API.Services.SUAction.Options;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public interface IActivityPushService<T> where T : IWMSActivity
    {
        ValidationResult<T> Push(T activity, WMSConnection connection, ProcessOptions processOptions);
        ValidationResult<IEnumerable<T>> PushBulkForExistingSU(IEnumerable<T> activityList, WMSConnection connection, PickFromExistingSUOptions processOptions);
    }
}
