/*
 * Cycle-count settings reached through ItemWarehouseInfo.ItemCycleCount: a cycle code, an alert
 * flag with a next counting date and alert time, a destination user, a warehouse code, a Count and
 * user fields.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface ItemCycleCount : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int Count {get; }
        CylaLia.BaseLayer.DI.UserFields UserFields {get; }
        int CycleCode {get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum Alert {get; set; }
        DateTime NextCountingDate {get; set; }
        DateTime AlertTime {get; set; }
        int DestinationUser {get; set; }
        string WarehouseCode {get; set; }

        #endregion
    }//class
}//namespace
