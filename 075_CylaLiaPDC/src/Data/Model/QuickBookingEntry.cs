/*
 * Holds one quick-booking line for data binding: document, item, operation and resource details,
 * quantities, times and dates, each raising PropertyChanged when set. Duration is kept in four
 * linked forms: whole minutes, hours rounded to two places, and the text of each. Setting any one
 * of them rewrites the other three and raises all four names. StartDate and StartTime are merged
 * so the date comes from one and the hour and minute from the other. When an entry has a parent
 * model, IsSaved reports every change to it through UpdateSavedElemList, and duration changes on a
 * saved entry ask the parent to raise SumOfDuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.PDC.Data.Model.ResourceManagment;
namespace CylaLia.PDC.Data.Model
{
    /// <summary>
    /// No setter compares the old and new value, so assigning the same value again still raises
    /// PropertyChanged.
    /// </summary>
    class QuickBookingEntry : INotifyPropertyChanged
    {
        /// <summary>
        /// Optional back-reference. While it is null, IsSaved and the duration setters skip every
        /// call to the parent.
        /// </summary>
        private QuickBookingModel _parent;
        private bool _masterLine;
        private int _key;
        private int _docNum;
        private int _docEntry;
        private string _batch;
        private string _oprStatus;
        private double _actualQty;
        private int _ActualRecordedTime;
        /// <summary>
        /// Starts at 1, not 0, because the constructor never sets it, so a new entry reports one
        /// resource until told otherwise.
        /// </summary>
        private double _nrOfResources = 1;
        private double _runTime;
        private double _setupTime;
        private double _stockTime;
        private double _queueTime;
        private StatusElem _morStatus;
        private string _itemCode;
        private string _itemName;
        private double _plannedQuantity;
        private string _routing;
        private string _oprCode;
        private string _oprName;
        private string _rscCode;
        private string _rscName;
        private int _rscLine;
        private TimeTypes _timeType;
        private int _duration;
        private double _durationHours;
        private HistoryLineType _lineStatus;
        private double _Quantity;
        private string _remarks;
        private bool _isSaved;
        private DateTime _morReqDate;

        private DateTime _taskStartDate;
        private DateTime _startDate;
        private DateTime _startTime;

        private bool _isClosed;
        private bool _isVisibleRsc;
        private bool _isVisibleTimeType;

        /// <summary>
        /// The list reference is stored as passed. Adding or removing items raises no notification;
        /// only replacing the whole list does.
        /// </summary>
        private List<ResourceElem> _resources;







        public QuickBookingModel Parent
        {
            get
            {
                return _parent;
            }

            set
            {
                _parent = value;
                OnPropertyChanged("Parent");
            }
        }
        public bool MasterLine
        {
            get
            {
                return _masterLine;
            }

            set
            {
                _masterLine = value;
                OnPropertyChanged("MasterLine");
            }
        }
        public int Key
        {
            get
            {
                return _key;
            }

            set
            {
                _key = value;
                OnPropertyChanged("Key");
            }
        }
        public int DocNum
        {
            get
            {
                return _docNum;
            }

            set
            {
                _docNum = value;
                OnPropertyChanged("DocNum");
            }
        }
        public int DocEntry
        {
            get
            {
                return _docEntry;
            }

            set
            {
                _docEntry = value;
                OnPropertyChanged("DocEntry");
            }
        }
        public string Batch
        {
            get
            {
                return _batch;
            }

            set
            {
                _batch = value;
                OnPropertyChanged("Batch");
            }
        }
        public string OprStatus
        {
            get
            {
                return _oprStatus;
            }

            set
            {
                _oprStatus = value;
                OnPropertyChanged("OprStatus");
            }
        }
        public double ActualQty
        {
            get
            {
                return _actualQty;
            }

            set
            {
                _actualQty = value;
                OnPropertyChanged("ActualQty");
            }
        }
        public int ActualRecordedTime
        {
            get
            {
                return _ActualRecordedTime;
            }

            set
            {
                _ActualRecordedTime = value;
                OnPropertyChanged("ActualRecordedTime");
            }
        }
        public double NrOfResources
        {
            get
            {
                return _nrOfResources;
            }

            set
            {
                _nrOfResources = value;
                OnPropertyChanged("NrOfResources");
            }
        }
        public double RunTime
        {
            get
            {
                return _runTime;
            }

            set
            {
                _runTime = value;
                OnPropertyChanged("RunTime");
            }
        }
        public double SetupTime
        {
            get
            {
                return _setupTime;
            }

            set
            {
                _setupTime = value;
                OnPropertyChanged("SetupTime");
            }
        }
        public double StockTime
        {
            get
            {
                return _stockTime;
            }

            set
            {
                _stockTime = value;
                OnPropertyChanged("StockTime");
            }
        }
        public double QueueTime
        {
            get
            {
                return _queueTime;
            }

            set
            {
                _queueTime = value;
                OnPropertyChanged("QueueTime");
            }
        }
        public StatusElem MorStatus
        {
            get
            {
                return _morStatus;
            }

            set
            {
                _morStatus = value;
                OnPropertyChanged("MorStatus");
            }
        }
        public string ItemCode
        {
            get
            {
                return _itemCode;
            }

            set
            {
                _itemCode = value;
                OnPropertyChanged("ItemCode");
            }
        }
        public string ItemName
        {
            get
            {
                return _itemName;
            }

            set
            {
                _itemName = value;
                OnPropertyChanged("ItemName");
            }
        }
        public double PlannedQuantity
        {
            get
            {
                return _plannedQuantity;
            }

            set
            {
                _plannedQuantity = value;
                OnPropertyChanged("PlannedQuantity");
            }
        }
        public string Routing
        {
            get
            {
                return _routing;
            }

            set
            {
                _routing = value;
                OnPropertyChanged("Routing");
            }
        }
        public string OprCode
        {
            get
            {
                return _oprCode;
            }

            set
            {
                _oprCode = value;
                OnPropertyChanged("OprCode");
            }
        }
        public string OprName
        {
            get
            {
                return _oprName;
            }

            set
            {
                _oprName = value;
                OnPropertyChanged("OprName");
            }
        }
        public string RscCode
        {
            get
            {
                return _rscCode;
            }

            set
            {
                _rscCode = value;
                OnPropertyChanged("RscCode");
            }
        }
        public string RscName
        {
            get
            {
                return _rscName;
            }

            set
            {
                _rscName = value;
                OnPropertyChanged("RscName");
            }
        }
        public int RscLine
        {
            get
            {
                return _rscLine;
            }

            set
            {
                _rscLine = value;
                OnPropertyChanged("RscLine");
            }
        }
        public TimeTypes TimeType
        {
            get
            {
                return _timeType;
            }

            set
            {
                _timeType = value;
                OnPropertyChanged("TimeType");
            }
        }
        /// <summary>
        /// Starts as "0" so the text agrees with the zero minutes held in _duration before anything
        /// is set.
        /// </summary>
        private string _durationString="0";
        public string DurationString
        {
            get
            {
                return _durationString;
            }

            // On success, Duration rewrites _durationString from the number, so the raw text is
            // stored back afterwards: "007" keeps "007" on screen while Duration becomes 7. Text
            // that is not a whole number, such as "1.5" or "", sets Duration to 0 and the text to
            // "0". DurationString is raised twice, once inside Duration and once here.
            set
            {
                int a = 0;
                if (int.TryParse(value, out a))
                {
                    Duration = a;
                    _durationString = value;
                }
                else
                {
                    Duration = 0;
                    _durationString = "0";
                }

               

                OnPropertyChanged("DurationString");
            }
        }

        /// <summary>
        /// Starts as "0" to match the zero hours held in _durationHours.
        /// </summary>
        private string _durationHoursString="0";
        public string DurationHoursString
        {
            get
            {
                return _durationHoursString;
            }

            // Parses with the current culture's number format. For example, "1.5" in a culture
            // that uses a dot sets DurationHours to 1.5 and so Duration to 90. Text that cannot be
            // parsed sets both to 0 and the text to "0". The typed text is kept over the formatted
            // number.
            set
            {
                double d = 0;
                if (double.TryParse(value, out d))
                {
                    DurationHours = d;
                    _durationHoursString = value;
                }
                else
                {
                    DurationHours = 0;
                    _durationHoursString = "0";
                }

               
                OnPropertyChanged("DurationHoursString");
            }
        }
        public int Duration
        {
            get
            {
                return _duration;
            }

            // Writes the backing fields directly instead of calling the other duration setters,
            // which would otherwise call back into this one without end.
            set
            {
                _duration = value;
                // Minutes to hours, rounded to two places: 50 minutes gives 0.8333 and then 0.83,
                // and 90 minutes gives 1.5.
                _durationHours = Math.Round(_duration / 60.0, 2);
                _durationString = _duration.ToString();
                _durationHoursString = _durationHours.ToString();
                OnPropertyChanged("Duration");
                OnPropertyChanged("DurationHours");
                OnPropertyChanged("DurationString");
                
                OnPropertyChanged("DurationHoursString");
                // Only a saved entry with a parent tells the parent to refresh its SumOfDuration.
                // Unsaved entries change their own values silently toward the parent.
                if (IsSaved && Parent!=null)
                    Parent.OnPropertyChanged("SumOfDuration");
            }
        }
        public double DurationHours
        {
            get
            {
                return _durationHours;
            }

            // Hours go back to minutes by truncation, not rounding. For example, 0.83 hours gives
            // 49.8 and then 49 minutes, so 50 minutes shown as 0.83 hours comes back as 49 if the
            // hours are entered again. The typed hours are kept unrounded in _durationHours.
            set
            {
                _durationHours = value;
                _duration = (int)(_durationHours* 60);
                _durationString = _duration.ToString();
                _durationHoursString = _durationHours.ToString();
                OnPropertyChanged("DurationHours");
                OnPropertyChanged("Duration");
                OnPropertyChanged("DurationString");

                OnPropertyChanged("DurationHoursString");
                if (IsSaved && Parent != null)
                    Parent.OnPropertyChanged("SumOfDuration");
            }
        }
        public HistoryLineType LineStatus
        {
            get
            {
                return _lineStatus;
            }

            set
            {
                _lineStatus = value;
                OnPropertyChanged("LineStatus");
            }
        }
        public double Quantity
        {
            get
            {
                return _Quantity;
            }

            set
            {
                _Quantity = value;
                OnPropertyChanged("Quantity");
            }
        }
        public string Remarks
        {
            get
            {
                return _remarks;
            }

            set
            {
                _remarks = value;
                OnPropertyChanged("Remarks");
            }
        }
        public bool IsSaved
        {
            get
            {
                return _isSaved;
            }

            // The parent receives every assignment with the new value and this entry, before the
            // IsSaved notification. That includes repeats of the same value and the false set
            // during construction by default.
            set
            {
                _isSaved = value;
                if (Parent!=null)
                    Parent.UpdateSavedElemList(value, this);
                OnPropertyChanged("IsSaved");
            }
        }

        public DateTime MorReqDate
        {
            get
            {
                return _morReqDate;
            }

            set
            {
                _morReqDate = value;
                OnPropertyChanged("MorReqDate");
            }
        }

        public DateTime TaskStartDate
        {
            get
            {
                return _taskStartDate;
            }

            set
            {
                _taskStartDate = value;
                OnPropertyChanged("TaskStartDate");
            }
        }
        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }

            // Only the day of the new value is kept. The hour and minute come from _startTime, and
            // seconds are dropped. For example, assigning day D at 14:20 while StartTime is 08:30
            // leaves StartDate at day D 08:30. Before StartTime is ever set, it holds DateTime's
            // default midnight, so StartDate lands at 00:00.
            set
            {
                _startDate = value;
                _startDate = _startDate.Date.AddHours(_startTime.Hour).AddMinutes(_startTime.Minute);
                OnPropertyChanged("StartDate");

            }
        }
        public DateTime StartTime
        {
            get
            {
                return _startTime;
            }

            // Rewrites _startDate on the same day with this hour and minute and raises StartDate
            // too, so StartDate and StartTime can be set in either order with the same result.
            // StartTime itself keeps its full value, including its own date part.
            set
            {
                _startTime = value;
                _startDate = _startDate.Date.AddHours(_startTime.Hour).AddMinutes(_startTime.Minute);
                OnPropertyChanged("StartTime");
                OnPropertyChanged("StartDate");
            }
        }

        public bool IsClosed
        {
            get
            {
                return _isClosed;
            }

            set
            {
                _isClosed = value;
                OnPropertyChanged("IsClosed");
            }
        }
        public bool IsVisibleRsc
        {
            get
            {
                return _isVisibleRsc;
            }

            set
            {
                _isVisibleRsc = value;
                OnPropertyChanged("IsVisibleRsc");
            }
        }
        public bool IsVisibleTimeType
        {
            get
            {
                return _isVisibleTimeType;
            }

            set
            {
                _isVisibleTimeType = value;
                OnPropertyChanged("IsVisibleTimeType");
            }
        }
        public List<ResourceElem> Resources
        {
            get
            {
                return _resources;
            }

            set
            {
                _resources = value;
                OnPropertyChanged("Resources");
            }
        }

        /// <summary>
        /// Duration, quantities, run, setup, stock and queue times, StartDate, StartTime, remarks
        /// and IsClosed are not set here and start at their type defaults.
        /// </summary>
        public QuickBookingEntry(int key, int docnum, int docentry, StatusElem morStatus, string itemCode, string itemName,string routing, string oprCode,
            string oprName, string rscCode, string rscName, double plannedQty,
            List<ResourceElem> resources,
            int rscLine, DateTime morReqDate,DateTime taskStartDate, QuickBookingModel _parent = null, bool isVisibleRsc = false, bool isVisibleTimeType = false,  TimeTypes timeType = TimeTypes.Run, bool _isSaved = false)
        {
            // Parent is assigned first so the later IsSaved assignment can already reach the
            // parent's saved-element list.
            this.Parent = _parent;
            this.Key = key;
            this.DocNum = docnum;
            DocEntry = docentry;
            this.MorStatus = morStatus;
            this.ItemCode = itemCode;
            this.ItemName = itemName;
            this.Routing = routing;
            this.OprCode = oprCode;
            this.OprName = oprName;
            this.RscCode = rscCode;
            this.RscName = rscName;
            this.RscLine = rscLine;
            this.PlannedQuantity = plannedQty;
            this.Resources = resources;
            this.IsVisibleRsc = isVisibleRsc;
            this.IsVisibleTimeType = isVisibleTimeType;
            TimeType = timeType;
            // The parent is called even when _isSaved is false, because the IsSaved setter always
            // forwards to a non-null parent.
            this.IsSaved = _isSaved;
            MorReqDate = morReqDate;
            TaskStartDate = taskStartDate;
        }



        public  event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public so the parent or other code can raise notifications for this entry. The handler
        /// is copied to a local first, so a subscriber removed between the null check and the call
        /// cannot cause a null reference.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }
    }
}
