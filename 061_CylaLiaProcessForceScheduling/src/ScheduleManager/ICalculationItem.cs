/*
 * Declares one calculation on an entity. It keeps the times from before and the resulting times,
 * together with the options it used, and offers Undo.
 */
using CylaLia.ProcessForce.Scheduling.Exceptions;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.Scheduling.ScheduleManager
{
    internal interface ICalculationItem
    {
        IBaseEntity Entity { get; }

        ICalcualtionOptions Options { get; }     

        ITimes Resulst { get;  set; }

        ITimes Before { get;  set; }

        void Undo();
    }

    
}
