/*
 * Queues pick-and-pack deltas in memory, each wrapped with its connection and a sync status, and
 * hands them to a runner after every push. Status moves from Pending to Processing when GetCache
 * claims entries, then to Processed or Error through the two update methods. RemoveProcessed then
 * drops the finished ones. GetBussinesDocument adds the quantities of unsettled entries onto a
 * business document, so the result shows picks that have not been synchronized yet. Every read or
 * change of the list happens inside _lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Connection;
using CylaLia.Tools.Translations;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WMS.API.Extensions;
using CylaLia.WMS.API.Tools;
using Force.DeepCloner;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    internal class PickPackDocumentService : IPickPackDocumentService
    {
        #region Private fields

        /// <summary>
        /// Guards _pickEntities and the status changes made to its entries in this class.
        /// </summary>
        private object _lock;

        /// <summary>
        /// Entries stay here until RemoveProcessed, which drops only Processed ones, so entries
        /// marked Error remain in the list.
        /// </summary>
        private readonly List<PickEntity<IPickAndPackDelta>> _pickEntities;

        private readonly PickAndPackRunner _runner;
        private readonly Translator _translator;
        #endregion

        #region Constructor


        public PickPackDocumentService(Translator translator)
        {
            _pickEntities = new List<PickEntity<IPickAndPackDelta>>();
            _runner = new PickAndPackRunner(this);
            _lock = new object();
            _translator = translator;
        }
        #endregion

        #region Public methods
        public IEnumerable<IPickAndPackLine> GetDocument()
        {
            throw new NotImplementedException();
        }

        public Translator GetTranslator()
        {

            return _translator;
        }

        public void PushDelta(IPickAndPackDelta delta, WMSConnection connection, IPickAndPackDocumentsTools documentTools, bool allowPickListWithEmptyBinLocation)
        {
            lock (_lock)
            {
                // For management method "S", SerialNumber holds several serials separated by ';',
                // and each one becomes its own entry. For example, "A;B" with DeltaQuantity -2
                // gives two entries, serial "A" and serial "B", each with DeltaQuantity -1 and
                // catch weight -1.
                if (delta.MngMethod == "S")
                {
                    delta.SerialNumber.Split(';').ToList().ForEach(item => {
                        // Each serial gets a deep copy, so setting its serial and quantity leaves
                        // the incoming delta and the other copies untouched.
                        var deltaCopy = delta.DeepClone() as PickAndPackDelta;
                        deltaCopy.SerialNumber = item;
                        // Math.Sign keeps only the direction, +1 or -1, since each entry counts a
                        // single serial. A zero quantity stays 0.
                        deltaCopy.DeltaQuantity = Math.Sign(deltaCopy.DeltaQuantity);
                        deltaCopy.DeltaCatchWeightQuantity = deltaCopy.DeltaQuantity;
                        var result = EmptySerialManager.Manager.GetDistNuberAbsEntryAndSerial(item);
                        // When the lookup returns a positive AbsEntry, the entry is identified by
                        // that AbsEntry and its serial text is cleared. Otherwise the serial text
                        // stays as it was split.
                        if (result.AbsEntry > 0)
                        {
                            deltaCopy.AbsEntry = result.AbsEntry;
                            deltaCopy.SerialNumber = string.Empty;
                        }
                        _pickEntities.Add(new PickEntity<IPickAndPackDelta>(deltaCopy, connection));
                    });
                }
                else
                {
                    _pickEntities.Add(new PickEntity<IPickAndPackDelta>(delta, connection));
                }
            }
            // Run is called after the lock is released, so the lock is not held during the run.
            _runner.Run(connection, documentTools, allowPickListWithEmptyBinLocation);
        }

        /// <summary>
        /// Batch form of PushDelta. Every delta is queued under a single hold of the lock, and then
        /// Run is called once for the whole batch.
        /// </summary>
        public void PushDelta(IEnumerable<IPickAndPackDelta> deltas, WMSConnection connection, IPickAndPackDocumentsTools documentTools, bool allowPickListWithEmptyBinLocation)
        {
            lock (_lock)
            {
                foreach (var delta in deltas)
                {
                    if (delta.MngMethod == "S")
                    {
                        delta.SerialNumber.Split(';').ToList().ForEach(item => {
                            var deltaCopy = delta.DeepClone() as PickAndPackDelta;
                            deltaCopy.SerialNumber = item;
                            deltaCopy.DeltaQuantity = Math.Sign(deltaCopy.DeltaQuantity);
                            deltaCopy.DeltaCatchWeightQuantity = deltaCopy.DeltaQuantity;
                            var result = EmptySerialManager.Manager.GetDistNuberAbsEntryAndSerial(item);
                            if (result.AbsEntry > 0)
                            {
                                deltaCopy.AbsEntry = result.AbsEntry;
                                deltaCopy.SerialNumber = string.Empty;
                            }

                            _pickEntities.Add(new PickEntity<IPickAndPackDelta>(deltaCopy, connection));
                        });
                    }
                    else
                    {
                        _pickEntities.Add(new PickEntity<IPickAndPackDelta>(delta, connection));
                    }
                }
            }
            _runner.Run(connection, documentTools, allowPickListWithEmptyBinLocation);
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Claims the Pending entries by marking them Processing inside the lock, so a later call
        /// does not return them again. Returns a snapshot array, which is empty when nothing is
        /// pending.
        /// </summary>
        internal PickEntity<IPickAndPackDelta>[] GetCache()
        {
            var resutl = Array.Empty<PickEntity<IPickAndPackDelta>>();
            lock (_lock)
            {
                resutl = _pickEntities.Where(p => p.SynchInfo == PickEntity<IPickAndPackDelta>.SynchStatus.Pending).ToArray();
                foreach (var pick in resutl)
                {
                    pick.SynchInfo = PickEntity<IPickAndPackDelta>.SynchStatus.Processing;

                }
            }
            return resutl;
        }

        /// <summary>
        /// Includes Processing entries as well as Pending ones, so deltas that are currently being
        /// sent still count toward GetBussinesDocument.
        /// </summary>
        internal PickEntity<IPickAndPackDelta>[] GetCachePendingAndProcessing()
        {
            lock (_lock)
            {
                return _pickEntities.Where(p => p.SynchInfo == PickEntity<IPickAndPackDelta>.SynchStatus.Pending || p.SynchInfo == PickEntity<IPickAndPackDelta>.SynchStatus.Processing
            ).ToArray();
            }
        }

        /// <summary>
        /// Changes lines in place and returns the same object. An entry needs a line with matching
        /// PickAbsEntry and PickLineNum, a Pkl2LinNum of 0 or more, and a sub-line with that
        /// Pkl2LinNum; otherwise it is skipped.
        /// </summary>
        public SubBusinessItem GetBussinesDocument(SubBusinessItem lines)
        {
            var pickPack = GetCachePendingAndProcessing();


            foreach (var item in pickPack)
            {

                var result = lines.Properties.Where(k => k.GetValue<int>("PickAbsEntry") == item.Value.PickAndPackEntry && k.GetValue<int>("PickLineNum") == item.Value.PickAndPackLineNum).FirstOrDefault();
                if (result != null && item.Value.Pkl2LinNum >= 0)
                {
                    var p2Line = result.SubLines.Where(k => k.Properties["Pkl2LinNum"] == item.Value.Pkl2LinNum).FirstOrDefault();
                    if (p2Line != null)
                    {
                        result["Quantity"] += item.Value.DeltaQuantity;
                        result["DisplayQty"] = string.Format("{0}/{1}", result["Quantity"].ToString(CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.QtyNumberFormatInfo), result["Ordered"].ToString(CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.QtyNumberFormatInfo));
                        p2Line["Quantity"] += item.Value.DeltaQuantity;
                        p2Line["PickQtty"] += item.Value.DeltaQuantity;
                        // PickQtty rises and RelQtty falls by the same delta, so their sum stays
                        // the same. For example, PickQtty 3 and RelQtty 2 with a delta of 1 become
                        // 4 and 1, and DisplayQty shows "4/5".
                        p2Line["RelQtty"] -= item.Value.DeltaQuantity;
                        p2Line["DisplayQty"] = string.Format("{0}/{1}", p2Line["PickQtty"].ToString(CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.QtyNumberFormatInfo), (p2Line["PickQtty"] + p2Line["RelQtty"]).ToString(CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.QtyNumberFormatInfo));
                        int lineId = p2Line["LineId"];
                        // The bin allocation is matched through the sub-line's LineId. If there is
                        // none, only the line and sub-line quantities change.
                        var binAllocation = result.BinAllocations.Where(k => k["LineId"] == lineId).FirstOrDefault();
                        if (binAllocation != null)
                        {
                            binAllocation["Quantity"] += item.Value.DeltaQuantity;
                        }
                    }
                }
            }

            return lines;

        }



        public void RemoveProcessed()
        {
            lock (_lock)
            {
                _pickEntities.RemoveAll(p => p.SynchInfo == PickEntity<IPickAndPackDelta>.SynchStatus.Processed);
            }
        }

        /// <summary>
        /// Settles every entry that is currently Processing, whichever GetCache call claimed it.
        /// </summary>
        public void UpdateProcessingToProcessed()
        {
            lock (_lock)
            {
                _pickEntities.ForEach(p =>
                {
                    if (p.SynchInfo == PickEntity<IPickAndPackDelta>.SynchStatus.Processing)
                        p.SynchInfo = PickEntity<IPickAndPackDelta>.SynchStatus.Processed;
                });
            }
        }

        /// <summary>
        /// Entries marked Error stay in the list, and none of the methods here set them back to
        /// Pending.
        /// </summary>
        public void UpdateProcessingToError()
        {
            lock (_lock)
            {
                _pickEntities.ForEach(p =>
                {
                    if (p.SynchInfo == PickEntity<IPickAndPackDelta>.SynchStatus.Processing)
                        p.SynchInfo = PickEntity<IPickAndPackDelta>.SynchStatus.Error;
                });
            }
        }

        #endregion
    }
}
