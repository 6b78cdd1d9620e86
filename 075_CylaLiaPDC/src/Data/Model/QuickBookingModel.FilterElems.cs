/*
 * Saves, resets and partly sets the filter state of the quick booking model. ExecSaveFilters packs
 * the current selections into named FilterElem entries and puts them into the shared
 * BaseModel.FilterCollections list under "QuickBooking", replacing any existing entry. It then
 * serializes that whole list to XML and stores it in the application settings.
 * ExecRestoreToDefaultFiltersValues assigns default values, saves them through ExecSaveFilters and
 * reloads through LoadLines. TrySetDocNum fills the first empty document-number bound from a given
 * number. All three log exceptions instead of rethrowing them.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace CylaLia.PDC.Data.Model
{
    internal partial class QuickBookingModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so one logger is shared by every instance of the class.
        /// </summary>
        static Logger logger = LogManager.GetCurrentClassLogger();

        //FILTERS
        private void ExecSaveFilters(object p)
        {
            try
            {
                var parameters = new List<FilterElem>();

                // SelectedStatus, SelectedOperation and SelectedResource are read without null
                // checks. A null one throws, the catch below logs it, and nothing is stored.
                parameters.Add(new FilterElem() { Name = "Status", Value = SelectedStatus.Status });
                parameters.Add(new FilterElem() { Name = "Operation", Value = SelectedOperation.OprCode });
                parameters.Add(new FilterElem() { Name = "Resource", Value = SelectedResource.RscCode });
                // A missing bound is saved as 0. TrySetDocNum also treats a DocNumber of 0 as an
                // unset bound.
                parameters.Add(new FilterElem() { Name = "DocNrFrom", Value = SelectedMorNumberFrom == null ? 0 : SelectedMorNumberFrom.DocNumber });
                parameters.Add(new FilterElem() { Name = "DocNrTo", Value = SelectedMorNumberTo == null ? 0 : SelectedMorNumberTo.DocNumber });
                parameters.Add(new FilterElem() { Name = "Results", Value = ResultsNumber });
                parameters.Add(new FilterElem() { Name = "Queue", Value = IsQueue });
                parameters.Add(new FilterElem() { Name = "Run", Value = IsRun });
                parameters.Add(new FilterElem() { Name = "Setup", Value = IsSetup });
                parameters.Add(new FilterElem() { Name = "Stock", Value = IsStock });
                parameters.Add(new FilterElem() { Name = "MorReqDateFrom", Value = MorReqDateFrom });
                parameters.Add(new FilterElem() { Name = "MorReqDateTo", Value = MorReqDateTo });
                parameters.Add(new FilterElem() { Name = "TaskReqDateFrom", Value = TaskStartDateFrom });
                parameters.Add(new FilterElem() { Name = "TaskReqDateTo", Value = TaskStartDateTo });
                parameters.Add(new FilterElem() { Name = "IsExpendRows", Value = IsExpendRows });
                parameters.Add(new FilterElem() { Name = "FilterBatch", Value = FilterBatch });
                parameters.Add(new FilterElem() { Name = "IsOnlyTimesHigherThanZero", Value = IsOnlyTimesHigherThanZero });

                // On the first save there is no list yet, so one is created holding only this
                // model's entry.
                if (BaseModel.FilterCollections == null)
                {
                    BaseModel.FilterCollections = new List<FilterCollection>();
                    BaseModel.FilterCollections.Add(new FilterCollection() { ModelName = "QuickBooking", Parameters = parameters });
                }
                else
                {
                    // Only the first "QuickBooking" entry is replaced. Entries of other models
                    // stay in the list, so the saved XML keeps their filters too.
                    var filterCollection = BaseModel.FilterCollections.Where(f => f.ModelName == "QuickBooking").FirstOrDefault();
                    if (filterCollection != null)
                        filterCollection.Parameters = parameters;
                    else
                        BaseModel.FilterCollections.Add(new FilterCollection() { ModelName = "QuickBooking", Parameters = parameters });
                }

                // The serializer covers the whole shared list, not just this model's parameters.
                var serializer = new XmlSerializer(typeof(List<FilterCollection>));

                string xml;
                using (var stream = new System.IO.MemoryStream())
                {
                    serializer.Serialize(stream, BaseModel.FilterCollections);
                    // Serializing leaves the stream position at the end. Without rewinding,
                    // ReadToEnd would return an empty string.
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    xml = new System.IO.StreamReader(stream).ReadToEnd();
                }
                // The XML is written to the settings property, and Save persists it so the filters
                // survive a restart.
                Properties.Settings.Default.FilterConfiguration = xml;
                Properties.Settings.Default.Save();

            }
            catch (AggregateException aggregateException) { if (aggregateException.InnerException != null) logger.LogException(LogLevel.Error, aggregateException.InnerException.Message, aggregateException.InnerException); else logger.LogException(LogLevel.Error, aggregateException.Message, aggregateException); }
            catch (Exception ex) { logger.Log(LogLevel.Error, ex.Message, ex); }

        }

        private void ExecRestoreToDefaultFiltersValues(object p)
        {
            try
            {
                // Every reset from here through TaskStartDateTo runs while ModelStatus is Created.
                // It is switched to Initialized below, before the remaining filters are set.
                ModelStatus = ModelStatus.Created;

                // The last status in the list is the default, and the first entry of each other
                // list. Empty lists give null here.
                SelectedStatus = _MorStatusList.LastOrDefault();
                SelectedOperation = Operations.FirstOrDefault();
                SelectedResource = Resources.FirstOrDefault();
                SelectedMorNumberFrom = MorNumbers.FirstOrDefault();
                SelectedMorNumberTo = MorNumbers.FirstOrDefault();
                IsQueue = false;
                IsSetup = true;
                IsRun = true;
                IsStock = false;
                // Lower date bounds become DateTime.MinValue and upper bounds the current time at
                // reset. The result is an open range ending now.
                MorReqDateFrom = DateTime.MinValue;
                MorReqDateTo = DateTime.Now;
                TaskStartDateFrom = DateTime.MinValue;
                TaskStartDateTo = DateTime.Now;
                ModelStatus = ModelStatus.Initialized;
                FilterBatch = string.Empty;
                IsExpendRows = false;
                IsOnlyTimesHigherThanZero = false;
                // The defaults are persisted before LoadLines runs. The null argument is not read
                // by ExecSaveFilters.
                ExecSaveFilters(null);
                LoadLines();


            }
            catch (AggregateException aggregateException) { if (aggregateException.InnerException != null) logger.LogException(LogLevel.Error, aggregateException.InnerException.Message, aggregateException.InnerException); else logger.LogException(LogLevel.Error, aggregateException.Message, aggregateException); }
            catch (Exception ex) { logger.Log(LogLevel.Error, ex.Message, ex); }



        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Fills the From bound first, then To, and leaves both alone once each holds a nonzero
        /// number. For example, with From unset, a 1005 sets From to the item numbered 1005. A
        /// second number 1010 then sets To. If no item matches, the bound stays null, so the next
        /// number targets that same bound again.
        /// </summary>
        internal void TrySetDocNum(int docNum)
        {
            try
            {
                if (SelectedMorNumberFrom == null || SelectedMorNumberFrom.DocNumber == 0)
                    SelectedMorNumberFrom = MorNumbers.FirstOrDefault(m => m.DocNumber == docNum);
                else if (SelectedMorNumberTo == null || SelectedMorNumberTo.DocNumber == 0)
                    SelectedMorNumberTo = MorNumbers.FirstOrDefault(m => m.DocNumber == docNum);
            }
            catch (AggregateException aggregateException) { if (aggregateException.InnerException != null) logger.LogException(LogLevel.Error, string.Concat("Quick Time booking scan error:", aggregateException.InnerException.Message), aggregateException.InnerException); else logger.LogException(LogLevel.Error, string.Concat("Quick Time booking scan error:", aggregateException.Message), aggregateException); }
            catch (Exception ex) { logger.Log(LogLevel.Error, string.Concat("Quick Time booking scan error:", ex.Message), ex); }
        }
    }
}
