/*
 * Lets a StandardResourceTask reset or copy its scheduling values. The parameterless AssignValues
 * resets them to defaults, while the overload copies each value from an ITaskSettings.
 */
using CylaLia.ProcessForce.Scheduling.Informations;
using CylaLia.ProcessForce.Scheduling.Settings;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.Scheduling.Task.Impl
{

    /// <summary>
    /// Standard Resource Tasks
    /// </summary>
    partial class StandardResourceTask : IResourceTask
    {
        LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(CylaLia.ProcessForce.Scheduling.Task.Impl.StandardResourceTask));


        #region Times


        /// <summary>
        /// Reassigns the values ​​set RunTme Stock, Queue, Setup, Rates
        /// </summary>
        public void AssignValues()
        {
           
            // Resets to an empty code, an all-zero Guid, no cycles, a cycle capacity of 1 and zero
            // for the times, quantity and resource count. The four rate types are not touched and
            // keep their earlier values.
            this.ResourceCode = string.Empty;
            this.MachineID = new Guid();
            this.HasCycles = false;
            this.CycleCapacity = 1;
            this.RunTime = 0;
            this.SetupTime = 0;
            this.StockTime = 0;
            this.QueueTime = 0;
            this.Quantity = 0;
            this.NrOfResources = 0;
        }

        /// <summary>
        /// Assigns a value of ITaskSettings
        /// </summary>
        public void AssignValues(ITaskSettings settings)
        {
           
            // Copies value by value, including the four rates that the reset overload leaves
            // alone. ID is not copied, and a null settings argument throws NullReferenceException
            // on this first read.
            this.ResourceCode = settings.ResourceCode;
            this.MachineID = settings.MachineID;
            this.HasCycles = settings.HasCycles;
            this.CycleCapacity = settings.CycleCapacity;
            this.RunTime = settings.RunTime;
            this.SetupTime = settings.SetupTime;
            this.StockTime = settings.StockTime;
            this.QueueTime = settings.QueueTime;
            this.Quantity = settings.Quantity;
            this.RunRate = settings.RunRate;
            this.StockRate = settings.StockRate;
            this.QueueRate = settings.QueueRate;
            this.SetupRate = settings.SetupRate;
            this.NrOfResources = settings.NrOfResources;
        }

        #endregion
    }


}
