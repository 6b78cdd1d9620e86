/*
 * Holds one booking line, whose setters raise PropertyChanged so that bound views refresh. The
 * duration is kept in four synchronized forms: whole minutes, hours rounded to two decimals, and
 * the text of each. Setting any one of them rewrites the others and recomputes StartDate as the
 * current system time minus the minutes. Changes to IsSaved are reported to the parent model, and
 * duration changes on a saved line also notify the parent's SumOfDuration. ResourceElem is a plain
 * data holder that a line lists in Resources.
 */
using CylaLia.PDC.Data.Model.ResourceManagment;
using System;
using System.Collections.Generic;

namespace CylaLia.PDC.Data.Model
{
  /// <summary>
  /// Every setter raises PropertyChanged with its own name even when the value is unchanged,
  /// because none of them compare the old and new values.
  /// </summary>
  class QuickBookingEntry : System.ComponentModel.INotifyPropertyChanged
  {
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
    /// Starts at 1 rather than 0, and nothing in this class recalculates it.
    /// </summary>
    private double _nrOfResources=1;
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
    /// <summary>
    /// The text mirrors start at "0" to match the zero minutes and hours until a duration is set.
    /// </summary>
    private string _durationString = "0";
    private string _durationHoursString = "0";
    private int _duration;
    private double _durationHours;
    private HistoryLineType _lineStatus;
    private double _Quantity;
    private string _remarks;
    private bool _isSaved;
    private DateTime _morReqDate;
    private DateTime _taskStartDate;
    /// <summary>
    /// Only written by the duration setters or by StartDate, so it stays default(DateTime) until
    /// one of them runs.
    /// </summary>
    private DateTime _startDate;
    private bool _isClosed;
    private bool _isVisibleRsc;
    private bool _isVisibleTimeType;
    private List<ResourceElem> _resources;

    public QuickBookingModel Parent
    {
      get { return _parent; }
      set
      {
        _parent = value; OnPropertyChanged("Parent");
      }
    }
    public bool MasterLine
    {
      get { return _masterLine; }
      set { _masterLine = value;OnPropertyChanged("MasterLine");
      }
    }
    public int Key
    {
      get { return _key; }
      set { _key = value; OnPropertyChanged("Key"); }
    }
    public int DocNum
    {
      get { return _docNum; }
      set { _docNum = value;OnPropertyChanged("DocNum");
      }
    }
    public int DocEntry
    {
      get { return _docEntry; }
      set { _docEntry = value;OnPropertyChanged("DocEntry");
      }
    }
    public string Batch
    {
      get { return _batch; }
      set { _batch = value;OnPropertyChanged("Batch");
      }
    }
    public string OprStatus
    {
      get { return _oprStatus; }
      set { _oprStatus = value;OnPropertyChanged("OprStatus");
      }
    }
    public double ActualQty
    {
      get { return _actualQty; }
      set { _actualQty = value;OnPropertyChanged("ActualQty");
      }
    }
    public int ActualRecordedTime
    {
      get { return _ActualRecordedTime; }
      set { _ActualRecordedTime = value;OnPropertyChanged("ActualRecordedTime");
      }
    }
    public double NrOfResources
    {
      get { return _nrOfResources; }
      set { _nrOfResources = value; OnPropertyChanged("NrOfResources"); }
    }
    public double RunTime
    {
      get { return _runTime; }
      set { _runTime = value;OnPropertyChanged("RunTime");
      }
    }
    public double SetupTime
    {
      get { return _setupTime; }
      set { _setupTime = value;OnPropertyChanged("SetupTime");
      }
    }
    public double StockTime
    {
      get { return _stockTime; }
      set { _stockTime = value;OnPropertyChanged("StockTime");
      }
    }
    public double QueueTime
    {
      get { return _queueTime; }
      set { _queueTime = value;OnPropertyChanged("QueueTime");
      }
    }
    public StatusElem MorStatus
    {
      get { return _morStatus; }
      set { _morStatus = value;OnPropertyChanged("MorStatus");
      }
    }
    public string ItemCode
    {
      get { return _itemCode; }
      set { _itemCode = value;OnPropertyChanged("ItemCode");
      }
    }
    public string ItemName
    {
      get { return _itemName; }
      set { _itemName = value;OnPropertyChanged("ItemName");
      }
    }
    public double PlannedQuantity
    {
      get { return _plannedQuantity; }
      set { _plannedQuantity = value;OnPropertyChanged("PlannedQuantity");
      }
    }
    public string Routing
    {
      get { return _routing; }
      set { _routing = value;OnPropertyChanged("Routing");
      }
    }
    public string OprCode
    {
      get { return _oprCode; }
      set { _oprCode = value;OnPropertyChanged("OprCode");
      }
    }
    public string OprName
    {
      get { return _oprName; }
      set { _oprName = value;OnPropertyChanged("OprName");
      }
    }
    public string RscCode
    {
      get { return _rscCode; }
      set { _rscCode = value;OnPropertyChanged("RscCode");
      }
    }
    public string RscName
    {
      get { return _rscName; }
      set { _rscName = value;OnPropertyChanged("RscName");
      }
    }
    public int RscLine
    {
      get { return _rscLine; }
      set { _rscLine = value;OnPropertyChanged("RscLine");
      }
    }
    public TimeTypes TimeType
    {
      get { return _timeType; }
      set { _timeType = value;OnPropertyChanged("TimeType");
      }
    }
    public string DurationString
    {
      get { return _durationString; }
      set
      {
        int result = 0;
        // Valid integer text first sets Duration, which overwrites _durationString with the
        // number's canonical text, and the next line then restores the raw input. For example,
        // "007" gives Duration 7 while the string stays "007"; swapping these two lines would lose
        // the raw text. Unparsable or null input resets both to zero.
        if(int.TryParse(value,out result))
        {
          Duration = result;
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
    
    public string DurationHoursString
    {
      get { return _durationHoursString; }
      set
      {
        double result = 0;
        // double.TryParse here uses the current culture's number format, so the accepted decimal
        // separator depends on machine settings. As with minutes, the raw text is kept after
        // DurationHours normalizes it, and invalid input falls back to 0 and "0".
        if (double.TryParse(value, out result))
        {
          DurationHours = result;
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
      get { return _duration; }
      set
      {
        _duration = value;
        // Hours are derived from the minutes rather than stored independently: 90 minutes gives
        // 1.5, and 100 minutes gives 1.67.
        _durationHours = Math.Round(_duration / 60.0,2);
        _durationString = _duration.ToString();
        _durationHoursString = _durationHours.ToString();
        // Waits on the system time call's Result and parses it exactly as yyyy-MM-dd HH:mm:ss;
        // ParseExact throws a FormatException if the returned text has any other shape. StartDate
        // then lies the given number of minutes before that time, so 30 minutes before 10:00:00
        // gives 09:30:00.
        DateTime curDateTime = DateTime.ParseExact(BaseModel.AppEngineClient.Commands.GetSystemDateTime().Result, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        _startDate = curDateTime.AddMinutes(-_duration);
        // All dependent names are raised because their backing fields were written directly above,
        // bypassing their own setters.
        OnPropertyChanged("Duration");
        OnPropertyChanged("DurationHours");
        OnPropertyChanged("DurationString");
        OnPropertyChanged("DurationHoursString");
        OnPropertyChanged("StartDate");
        // Only lines that are already saved and attached to a parent affect the parent's total, so
        // edits to unsaved lines do not raise SumOfDuration.
        if (IsSaved && Parent != null)
        {
          Parent.OnPropertyChanged("SumOfDuration");
        }
      }
    }
    public double DurationHours
    {
      get { return _durationHours; }
      set
      {
        _durationHours = value;
        // The cast truncates toward zero: 1.67 hours gives 100 minutes (from 100.2), and 0.01
        // hours gives 0. Hours keep the entered precision, so 1.678 stays 1.678 while the minutes
        // become 100.
        _duration = (int)(_durationHours*60);
        _durationString = _duration.ToString();
        _durationHoursString = _durationHours.ToString();
        // Uses the same system time lookup and StartDate derivation as the Duration setter.
        DateTime curDateTime = DateTime.ParseExact(BaseModel.AppEngineClient.Commands.GetSystemDateTime().Result, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        _startDate = curDateTime.AddMinutes(-_duration);
        OnPropertyChanged("DurationHours");
        OnPropertyChanged("Duration");
        OnPropertyChanged("DurationString");
        OnPropertyChanged("DurationHoursString");
        OnPropertyChanged("StartDate");
        if (IsSaved && Parent != null)
        {
          Parent.OnPropertyChanged("SumOfDuration");
        }
      }
    }
    public HistoryLineType LineStatus
    {
      get { return _lineStatus; }
      set { _lineStatus = value;OnPropertyChanged("LineStatus");
      }
    }
    public double Quantity
    {
      get { return _Quantity; }
      set { _Quantity = value;OnPropertyChanged("Quantity");
      }
    }
    public string Remarks
    {
      get { return _remarks; }
      set { _remarks = value;OnPropertyChanged("Remarks");
      }
    }
    public bool IsSaved
    {
      get { return _isSaved; }
      set { _isSaved = value;
        // The parent is told on every assignment, including repeats of the same value, and before
        // listeners on IsSaved are notified.
        if(Parent!=null) {  Parent.UpdateSavedElemList(value, this); }
        OnPropertyChanged("IsSaved");
      }
    }

    public DateTime MorReqDate
    {
      get { return _morReqDate; }
      set { _morReqDate = value; OnPropertyChanged("MorReqDate");
      }
    }
    public DateTime TaskStartDate
    {
      get { return _taskStartDate; }
      set { _taskStartDate = value; OnPropertyChanged("TaskStartDate");
      }
    }

    public DateTime StartDate
    {
      get { return _startDate; }
      set { _startDate = value;OnPropertyChanged("StartDate");
      }
    }
    public bool IsClosed
    {
      get { return _isClosed; }
      set { _isClosed = value;OnPropertyChanged("IsClosed");
      }
    }
    public bool IsVisibleRsc
    {
      get { return _isVisibleRsc; }
      set { _isVisibleRsc = value; OnPropertyChanged("IsVisibleRsc"); }
    }
    public bool IsVisibleTimeType
    {
      get {return _isVisibleTimeType;}
      set { _isVisibleTimeType= value;OnPropertyChanged("IsVisibleTimeType");
      }
    }
    public List<ResourceElem> Resources
    {
      get { return _resources; }
      set { _resources = value; OnPropertyChanged("Resources"); }
    }

    /// <summary>
    /// Parent is assigned first so that the later IsSaved assignment can report to it. No duration
    /// is set here, which leaves minutes and hours at zero, their texts at "0" and StartDate at its
    /// default.
    /// </summary>
    public QuickBookingEntry(int key, int docnum, int docentry, StatusElem morStatus, 
      string itemCode, string itemName, string routing, string oprCode, string oprName, 
      string rscCode, string rscName, double plannedQty,List<ResourceElem> resources, int rscLine, DateTime morReqDate, 
      DateTime taskStartDate, QuickBookingModel _parent=null, bool isVisibleRsc = false, bool isVisibleTimeType = false, 
      TimeTypes timeType = TimeTypes.Run, bool _isSaved = false)
    {
      Parent = _parent;
      Key = key;
      DocNum = docnum;
      DocEntry = docentry;
      MorStatus = morStatus;
      ItemCode = itemCode;
      ItemName = itemName;
      Routing = routing;
      OprCode = oprCode;
      OprName = oprName;
      RscCode = rscCode;
      RscName = rscName;
      RscLine = rscLine;
      PlannedQuantity = plannedQty;
      Resources = resources;
      IsVisibleRsc = isVisibleRsc;
      IsVisibleTimeType = isVisibleTimeType;
      TimeType = timeType;
      IsSaved= _isSaved;
      MorReqDate = morReqDate;
      TaskStartDate = taskStartDate;
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Public so that code outside this class can raise notifications for this line; it does
    /// nothing when there are no subscribers.
    /// </summary>
    public void OnPropertyChanged(string name)
    {
      if(PropertyChanged!=null)
      {
        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
      }
    }
  }
  /// <summary>
  /// Plain holder for one resource's code, name, recorded quantity and recorded time. It raises no
  /// change notifications, so edits to these values do not reach bound views on their own.
  /// </summary>
  public class ResourceElem
  {
   public string ResourceCode { get;  set; }
    public string ResourceName { get;  set; }
    public double ActualQty { get;  set; }
    public int ActualRecordedTime { get; set; }
  }
}
