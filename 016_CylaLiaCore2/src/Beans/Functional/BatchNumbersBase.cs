/*
 * Holds one batch record's dates, identifiers, location, notes and quantity as overridable
 * properties on a sub-line base, with placeholder defaults that subclasses can replace.
 */
using System;

namespace CylaLia.Core2.Beans.Functional
{
  public class BatchNumbersBase : UdoSubLine, IBatchNumbers, IUDOSubLine
  {
    public virtual DateTime AddmisionDate { get; set; }

    public virtual string BatchNumber { get; set; }

    public virtual DateTime ExpiryDate { get; set; }

    public virtual string InterialSerialNumber { get; set; }

    public virtual string Location { get; set; }

    public virtual string manufacturerSerialNumber { get; set; }

    public virtual DateTime ManufacturingDate { get; set; }

    public virtual string Notes { get; set; }

    public virtual double Quantity { get; set; }

    /// <summary>
    /// Returns zero regardless of Quantity; any other total needs an override.
    /// </summary>
    public virtual double TotalQuantity()
    {
      return 0.0;
    }

    /// <summary>
    /// These overrides only pass through to the base, leaving override points for subclasses.
    /// </summary>
    public override void Add()
    {
      base.Add();
    }

    public override int Count
    {
      get
      {
        return base.Count;
      }
    }

    public override void SetCurrentLine(int position)
    {
      base.SetCurrentLine(position);
    }

    /// <summary>
    /// Reports unlocked unless overridden.
    /// </summary>
    public virtual bool Locked
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Does nothing by default.
    /// </summary>
    public virtual void AddBatchToReferences()
    {
    }

    public BatchNumbersBase()
    {
    }
  }
}
