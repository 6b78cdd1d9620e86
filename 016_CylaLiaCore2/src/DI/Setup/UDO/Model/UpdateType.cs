using System;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    /// <summary>
    /// Update types
    /// </summary>
    public enum UpdateType
    {
        /// <summary>
        /// NoUpdate is the first member, so default(UpdateType) means "no action".
        /// </summary>
        NoUpdate,//No Action Performed
        UpdateTable,//Update Table
        UpdateFieldsDefaultValue,//Update Default Value
        UpdateUDO,//Update UDO
        UpdateKeys,//Update Keys
        Install,//Simple Install
        DocumentLayoutInstall,//Document Layout Install
        DocumentLayoutUpdate,//Document Layout Update
        DocumentAuthorizationInstall,//Documents Authorization Install
        DocumentAuthorizationUpdate,//Document Authorization Update
    }
}
