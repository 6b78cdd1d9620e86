/*
 * Saves and restores the quick booking screen's filter settings, and takes scanned document
 * numbers. ExecSaveFilters collects the current filter properties as named FilterElem pairs and
 * stores them under the "QuickBooking" entry of the shared BaseModel.FilterCollections list. It
 * then serializes that whole list to XML and writes it into the application settings.
 * ExecRestoreToDefaultFiltersValues resets the filters, saves them through ExecSaveFilters and
 * reloads the lines. TrySetDocNum fills the "from" document number before the "to" one. All three
 * methods log exceptions instead of rethrowing them.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;

namespace CylaLia.PDC.Data.Model
{
    internal partial class QuickBookingModel : INotifyPropertyChanged
    {
        #region Methods

        /// <summary>
        /// The Name strings are the keys written to the stored XML for each value, so renaming one
        /// changes the key under which that filter is saved.
        /// </summary>
        private void ExecSaveFilters(object p)
        {
            try
            {
                List<FilterElem> list = new List<FilterElem>();
                // These three selections are read without a null check; if one is null, the
                // exception is caught and logged below, and nothing is saved.
                list.Add(new FilterElem { Name = "Status", Value = SelectedStatus.Status });
                list.Add(new FilterElem { Name = "Operation", Value = SelectedOperation.OprCode });
                list.Add(new FilterElem { Name = "Resource", Value = SelectedResource.RscCode });
                // A missing document number is stored as 0, the same value TrySetDocNum treats as
                // unset.
                list.Add(new FilterElem { Name = "DocNrFrom", Value = SelectedMorNumberFrom != null ? SelectedMorNumberFrom.DocNumber : 0 });
                list.Add(new FilterElem { Name = "DocNrTo", Value = SelectedMorNumberTo != null ? SelectedMorNumberTo.DocNumber : 0 });
                list.Add(new FilterElem { Name = "Results", Value = ResultsNumber });
                list.Add(new FilterElem { Name = "Queue", Value = IsQueue });
                list.Add(new FilterElem { Name = "Run", Value = IsRun });
                list.Add(new FilterElem { Name = "Setup", Value = IsSetup });
                list.Add(new FilterElem { Name = "Stock", Value = IsStock });
                list.Add(new FilterElem { Name = "MorReqDateFrom", Value = MorReqDateFrom });
                list.Add(new FilterElem { Name = "MorReqDateTo", Value = MorReqDateTo });
                list.Add(new FilterElem { Name = "TaskReqDateFrom", Value = TaskStartDateFrom });
                list.Add(new FilterElem { Name = "TaskReqDateTo", Value = TaskStartDateTo });
                list.Add(new FilterElem { Name = "IsExpendRows", Value = IsExpendRows });
                list.Add(new FilterElem { Name = "FilterBatch", Value = FilterBatch });
                list.Add(new FilterElem { Name = "IsOnlyTimesHigherThanZero", Value = IsOnlyTimesHigherThanZero });
                // There are three cases: with no list yet, a new list is created holding this
                // entry; an existing QuickBooking entry gets its parameters replaced; otherwise a
                // new entry is appended, and other models' entries stay untouched.
                if (BaseModel.FilterCollections == null)
                {
                    BaseModel.FilterCollections = new List<FilterCollection>();
                    BaseModel.FilterCollections.Add(new FilterCollection { ModelName = "QuickBooking", Parameters = list });
                }
                else
                {
                    var filterCollection = BaseModel.FilterCollections.Where(f => f.ModelName == "QuickBooking").FirstOrDefault();
                    if (filterCollection != null)
                    {
                        filterCollection.Parameters = list;
                    }
                    else
                    {
                        BaseModel.FilterCollections.Add(new FilterCollection { ModelName = "QuickBooking", Parameters = list });
                    }
                }
                // The whole collection is serialized, including entries of other models, so the
                // settings string holds every model's filters and not only this one.
                var xs = new XmlSerializer(typeof(List<FilterCollection>));
                MemoryStream writer = new MemoryStream();
                xs.Serialize(writer, BaseModel.FilterCollections);
                // The stream is rewound after Serialize leaves its position at the end; otherwise
                // ReadToEnd would return nothing.
                writer.Seek(0, System.IO.SeekOrigin.Begin);
                var reader = new StreamReader(writer).ReadToEnd();
                Properties.Settings.Default.FilterConfiguration = reader;
                // Save writes the settings to storage; assigning the property alone only changes
                // the in-memory value.
                Properties.Settings.Default.Save();
            }
            catch (AggregateException ex1)
            {
                if (ex1.InnerException != null)
                    logger.LogException(LogLevel.Error, ex1.InnerException.Message, ex1.InnerException);
                else
                    logger.LogException(LogLevel.Error, ex1.Message, ex1);
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Resets the filters to defaults, persists them as the saved filters, and then reloads the
        /// lines with them.
        /// </summary>
        private void ExecRestoreToDefaultFiltersValues(object p)
        {
            try
            {
                ModelStatus = ModelStatus.Created;
                // The default status is the last entry of its list, while operation, resource and
                // both document numbers take the first entry of theirs.
                SelectedStatus = _MorStatusList.LastOrDefault<StatusElem>();
                SelectedOperation = Operations.FirstOrDefault<OperationRecord>();
                SelectedResource = Resources.FirstOrDefault<ResourceRecord>();
                SelectedMorNumberFrom = MorNumbers.FirstOrDefault<MorNumber>();
                SelectedMorNumberTo = MorNumbers.FirstOrDefault<MorNumber>();
                IsQueue = false;
                IsSetup = true;
                IsRun = true;
                IsStock = false;
                // Both date ranges default to an open start (DateTime.MinValue) up to the current
                // moment.
                MorReqDateFrom = DateTime.MinValue;
                MorReqDateTo = DateTime.Now;
                TaskStartDateFrom = DateTime.MinValue;
                TaskStartDateTo = DateTime.Now;
                ModelStatus = ModelStatus.Initialized;
                FilterBatch = string.Empty;
                IsExpendRows = false;
                IsOnlyTimesHigherThanZero = false;
                // Saving comes before LoadLines, so the persisted filters match the defaults
                // whether or not loading the lines succeeds.
                ExecSaveFilters(null);
                LoadLines();
            }
            catch (AggregateException ex1)
            {
                if (ex1.InnerException != null)
                    logger.LogException(LogLevel.Error, ex1.InnerException.Message, ex1.InnerException);
                else
                    logger.LogException(LogLevel.Error, ex1.Message, ex1);
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
        }
        #endregion

        #region OnPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region Logic
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        public void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a subscriber detaching between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// A scanned number goes into the "from" slot if that slot is null or 0, otherwise into the
        /// "to" slot under the same test; when both are set, the scan is ignored. Example: scanning
        /// 120 and then 135 gives the range 120 to 135. If docNum is not in MorNumbers,
        /// FirstOrDefault returns null and the slot stays unset, so the next scan tries the same
        /// slot again.
        /// </summary>
        internal void TrySetDocNum(int docNum)
        {
            try
            {
                if (SelectedMorNumberFrom == null || SelectedMorNumberFrom.DocNumber == 0)
                {
                    SelectedMorNumberFrom = MorNumbers.FirstOrDefault(m => m.DocNumber == docNum);
                }
                else
                    if (SelectedMorNumberTo == null || SelectedMorNumberTo.DocNumber == 0)
                {
                    SelectedMorNumberTo = MorNumbers.FirstOrDefault(m => m.DocNumber == docNum);
                }
            }
            catch (AggregateException ex1)
            {
                if (ex1.InnerException != null)
                    logger.LogException(LogLevel.Error, "Quick Time booking scan error:" + ex1.InnerException.Message, ex1.InnerException);
                else
                    logger.LogException(LogLevel.Error, "Quick Time booking scan error:" + ex1.Message, ex1);
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, "Quick Time booking scan error:" + ex.Message, ex);
            }
        }
        #endregion
    }
}
