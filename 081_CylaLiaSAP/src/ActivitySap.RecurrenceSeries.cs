/*
 * Exposes an activity's attachment entry and recurrence-series settings by passing every read and
 * write straight through to the `activity` object held by this partial class. The recurrence
 * pattern and end type are translated between this layer's enums and the SAPbobsCOM enums with
 * `Wrapper.ConvertEnum`. All other values pass through unchanged.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
  internal partial class ActivitySap : BaseCOMBridge, Activity, IBaseSap
  {
    public int AttachmentEntry
    {
      get
      {
        return activity.AttachmentEntry;
      }
      set
      {
        activity.AttachmentEntry = value;
      }
    }

    

    public RecurrencePatternEnum RecurrencePattern
    {
      get
      {
        // Converts the COM value into this layer's `RecurrencePatternEnum`. The setter below does
        // the reverse conversion, as the `endType` property does too.
        return Wrapper.Wrapper.ConvertEnum<RecurrencePatternEnum>(activity.RecurrencePattern);
      }
      set
      {
        activity.RecurrencePattern = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RecurrencePatternEnum>(value);
      }
    }

    public EndTypeEnum endType
    {
      get
      {
        return Wrapper.Wrapper.ConvertEnum<EndTypeEnum>(activity.endType);
      }
      set
      {
        activity.endType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EndTypeEnum>(value);
      }
    }

    /// <summary>
    /// This property is read-only here: no setter is exposed, unlike `SeriesEndDate`.
    /// </summary>
    public DateTime SeriesStartDate
    {
      get
      {
        return activity.SeriesStartDate;
      }
    }

    public DateTime SeriesEndDate
    {
      get
      {
        return activity.SeriesEndDate;
      }
      set
      {
        activity.SeriesEndDate = value;
      }
    }

    /// <summary>
    /// The value is passed through unchanged, with no range check in this layer; the same holds for
    /// `Interval`.
    /// </summary>
    public int MaxOccurrence
    {
      get
      {
        return activity.MaxOccurrence;
      }
      set
      {
        activity.MaxOccurrence = value;
      }
    }

    public int Interval
    {
      get
      {
        return activity.Interval;
      }
      set
      {
        activity.Interval = value;
      }
    }
  }
}
