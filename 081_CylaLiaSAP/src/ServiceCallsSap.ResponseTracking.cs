/*
 * Exposes a service call's child collections, creation and closing stamps, queue membership and
 * response and resolution tracking values by forwarding to the wrapped SAPbobsCOM service call
 * held in servicecalls. The three collection properties build their wrapper lazily on first read,
 * cache it in a field and register it in disposables, so later reads return that same wrapper.
 * Scalar properties read or write straight through to the COM object on every access, with no
 * caching. Yes/no fields are mapped between the SDK enum and the CylaLia.BaseLayer.DI enum through
 * ConvertEnum. Many of the tracking values have only a getter here.
 */
#region using

using System;
using System.Collections.Generic;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

#endregion using

namespace CylaLia.SAP
{
    /// <summary>
    /// Represents object CylaLia.SAP.ServiceCallsSap (ServiceCalls)
    /// </summary>
    partial class ServiceCallsSap : BaseCOMBridge, ServiceCalls
    {
        #region Public Properties

        public ServiceCallActivities Activities
        {
            get
            {
                // The null check means the wrapper is created once per instance, so a second read
                // neither wraps the collection again nor adds a second DisposeDecriptor entry.
                if (activities == null)
                {
                    activities = servicecalls.Activities.GetWrapper<SAPbobsCOM.ServiceCallActivities>(this);
                    // The descriptor holds the wrapper, the property name and a lambda that reads
                    // servicecalls.Activities each time it is invoked, rather than a reference
                    // captured now.
                    disposables.Add(new DisposeDecriptor() { BaseObject = (IBaseSap)activities, GetOriginSAPValueMethod = () => servicecalls.Activities, NameProperty = "Activities" });
                }
                return activities;
            }
        }

        public ServiceCallInventoryExpenses Expenses
        {
            get
            {
                if (expenses == null)
                {
                    expenses = servicecalls.Expenses.GetWrapper<SAPbobsCOM.ServiceCallInventoryExpenses>(this);
                    // Registered the same way as Activities, with a lambda that re-reads
                    // servicecalls.Expenses when invoked.
                    disposables.Add(new DisposeDecriptor() { BaseObject = (IBaseSap)expenses, GetOriginSAPValueMethod = () => servicecalls.Expenses, NameProperty = "Expenses" });
                }
                return expenses;
            }
        }

        public ServiceCallSolutions Solutions
        {
            get
            {
                if (solutions == null)
                {
                    solutions = servicecalls.Solutions.GetWrapper<SAPbobsCOM.ServiceCallSolutions>(this);
                    // Registered the same way as Activities, with a lambda that re-reads
                    // servicecalls.Solutions when invoked.
                    disposables.Add(new DisposeDecriptor() { BaseObject = (IBaseSap)solutions, GetOriginSAPValueMethod = () => servicecalls.Solutions, NameProperty = "Solutions" });
                }
                return solutions;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return servicecalls.CreationDate;
            }
            set
            {
                servicecalls.CreationDate = value;
            }
        }

        public DateTime CreationTime
        {
            get
            {
                return servicecalls.CreationTime;
            }
            set
            {
                servicecalls.CreationTime = value;
            }
        }

        /// <summary>
        /// This and the other getter-only properties below give callers no way to write the value
        /// through this wrapper.
        /// </summary>
        public int Responder
        {
            get { return servicecalls.Responder; }
        }

        public int UpdatedTime
        {
            get { return servicecalls.UpdatedTime; }
        }

        public BoYesNoEnum BelongsToAQueue
        {
            get
            {
                // ConvertEnum turns the SDK value into the base-layer enum, and the cast then
                // fixes the static type of the result.
                return (BoYesNoEnum)servicecalls.BelongsToAQueue.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>();
            }
            set
            {
                // This is the reverse mapping: the base-layer value is converted to the SDK enum
                // before it is assigned to the COM property.
                servicecalls.BelongsToAQueue = (SAPbobsCOM.BoYesNoEnum)value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        public int ResponseByTime
        {
            get { return servicecalls.ResponseByTime; }
        }

        public DateTime ResponseByDate
        {
            get { return servicecalls.ResponseByDate; }
        }

        public DateTime ResolutionOnDate
        {
            get { return servicecalls.ResolutionOnDate; }
        }

        public int ResponseOnTime
        {
            get { return servicecalls.ResponseOnTime; }
        }

        public DateTime ResponseOnDate
        {
            get { return servicecalls.ResponseOnDate; }
        }

        public int ClosingTime
        {
            get
            {
                return servicecalls.ClosingTime;
            }
            set
            {
                servicecalls.ClosingTime = value;
            }
        }

        public DateTime AssignedDate
        {
            get { return servicecalls.AssignedDate; }
        }

        public string Queue
        {
            get
            {
                return servicecalls.Queue;
            }
            set
            {
                servicecalls.Queue = value;
            }
        }

        public int ResponseAssignee
        {
            get { return servicecalls.ResponseAssignee; }
        }

        public BoYesNoEnum EntitledforService
        {
            // This value is mapped like BelongsToAQueue, but only in the read direction, since
            // there is no setter.
            get { return (BoYesNoEnum)servicecalls.EntitledforService.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(); }
        }

        public int ResolutionOnTime
        {
            get { return servicecalls.ResolutionOnTime; }
        }

        public int AssignedTime
        {
            get { return servicecalls.AssignedTime; }
        }

        #endregion Public Properties
    }
}
