/*
 * Enumerations for storage-unit actions: the kind of action, whether it is only initialised or
 * stored in the database, and whether it is pending, cancelled or completed.
 */
using CylaLia.Tools;
using CylaLia.WMS.API.Services.SUAction;

namespace CylaLia.WMS.API.Services.SUAction
{
    public enum SuActionType
    {
        Create,
        Insert,
        Update,
        PickFromExSU,
        TakeOutFromExSU,
        ChangeStatus
    }

    public enum StorageUnitActionState
    {
        Init,
        InDB
    }

    public enum StorageUnitActionStatus
    {
        Pending,
        Cancelled,
        Completed
    }
}
