/*
 * Holds per-instance scheduling state and offers an entry point that schedules one manufacturing
 * order by its document key. The constructor's token is used to create the order document, which
 * is loaded, passed to the scheduling overload with both flags true, and then saved back with
 * Update.
 */
using CylaLia.Core;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.API.Scheduling;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

namespace CylaLia.ProcessForce.API.Scheduling
{
    using Documents.BillOfMaterials;

    public partial class ScheduleManager
    {
        internal string Token;
        private List<Tuple<DateTime, DateTime, TimeSpan, TimeSpan, TimeSpan>> computedValues;
        private bool IsBackwardFailed;
        private bool? _rscBalanceEnabled = null;

        private ScheduleResults results = null;


        private List<string> SavedReferences = new List<string>();
        string _saving_Reference = string.Empty;
        /// <summary>
        /// Each assignment appends the new value to SavedReferences before storing it, so the list
        /// keeps every reference set, in order and including repeats; the initial empty value is
        /// never recorded.
        /// </summary>
        private string saving_Reference { get { return _saving_Reference; } set { SavedReferences.Add(value); _saving_Reference = value; } }

        public bool UpdateLevelsAndInitialDates = true;
        private List<int> ExcludedMORsDocEntry = new List<int>();

        public void InsertDocEntriesToExcludedMORsDocEntry(List<int> list)
        {
            // Appends without removing duplicates; a null list makes AddRange throw.
            ExcludedMORsDocEntry.AddRange(list);
        }

        MultiScheduleParameters Inputparameters;

        public ScheduleManager(string token)
        {
            Token = token;
            schedulingWithParametersGuard = false;
        }

        bool schedulingWithParametersGuard { get; set; }

        private Dictionary<string, Schedule> Schedulers = new Dictionary<string, Schedule>();
        private Dictionary<string, MultiResourceScheduler> MultiSchedulers = new Dictionary<string, MultiResourceScheduler>();




        private Dictionary<string, List<ResourceAlternative>> resourceAndItsLinkedTools;

        public void Schedule(int DocEntry)
        {
            var MOR = (IManufacturingOrder)CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, API.Core.ObjectTypes.ManufacturingOrder);
            {
                // Loading must precede scheduling, and Update must follow it, so the saved order
                // reflects the scheduling just done.
                MOR.GetByKey(DocEntry.ToString());
                Schedule(MOR, true, true);
                MOR.Update();
            }
        }
    }
}
