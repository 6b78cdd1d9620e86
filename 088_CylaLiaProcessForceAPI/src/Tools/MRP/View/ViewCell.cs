/*
 * Builds one display cell for an MRP result row: the row type picks which quantity and label are
 * copied. For Demand and Supply rows, only recommendations and references whose direction matches
 * are kept (Out for demand, In for supply), while Stock and Reserved rows keep every document.
 * Each kept document takes its period type from the source result.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Enums;

namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
  public class ViewCell : BaseView
  {
    public ViewCell(MRPResult cell, ResultsViewRowType type)
    {
      Type = type;
      Recommendations = new List<ViewDocument>();
      References = new List<ViewDocument>();
      // The lists are created before this return, so a null result still gives a cell with Type
      // set and empty, non-null lists.
      if (cell == null)
        return;

      // A row type outside these four leaves Name unset and Quantity at zero.
      switch (type)
      {
        case ResultsViewRowType.Supply:
          Name = "Supply";
          Quantity = cell.Supply;
          break;
        case ResultsViewRowType.Demand:
          Name = "Demand";
          Quantity = cell.Demand;
          break;
        case ResultsViewRowType.Stock:
          Name = "Stock";
          Quantity = cell.StockPhysicalQuantity;
          break;
        case ResultsViewRowType.Reserved:
          Name = "Reserved";
          Quantity = cell.ReservedQuantity;
          break;
      }

      IsOnTime = cell.IsOnTime;
      From = cell.Period.From;
      To = cell.Period.To;
      IsExtraRecommendation = cell.IsExtraRecommendation;
      SetRecommendations(cell);
      SetReferences(cell);
      IsDelayedSupply = cell.IsDelayedSupply;
    }

    public decimal Quantity { get; set; }
    public bool IsOnTime { get; set; }
    public DateTime From { get; set; }
    public DateTime To { get; set; }
    public bool IsExtraRecommendation { get; set; }
    public List<ViewDocument> Recommendations { get; set; }
    public List<ViewDocument> References { get; set; }

    /// <summary>
    /// Returns null for Stock, Reserved and any other row type, which turns off direction filtering
    /// in both setters.
    /// </summary>
    protected Direction? GetDirection()
    {
      Direction? dir = null;
      if (Type == ResultsViewRowType.Demand)
        dir = Direction.Out;
      if (Type == ResultsViewRowType.Supply)
        dir = Direction.In;
      return dir;
    }

    /// <summary>
    /// Both setters append to the existing lists, so calling one again for the same result adds the
    /// same documents a second time.
    /// </summary>
    public void SetRecommendations(MRPResult cell)
    {
      var dir = GetDirection();
      foreach (var r in cell.Recomendataions)
      {
        // Example: a Demand row gives Out, so an Out recommendation is kept and an In one is
        // skipped.
        if (dir != null && r.Direction != dir)
          continue;
        var recomendation = new ViewDocument(r);
        recomendation.SetPeriodType(cell);
        Recommendations.Add(recomendation);
      }
    }

    public void SetReferences(MRPResult cell)
    {
      var dir = GetDirection();
      foreach (var r in cell.References)
      {
        if (dir != null && r.Direction != dir)
          continue;
        var reference = new ViewDocument(r);
        reference.SetPeriodType(cell);
        References.Add(reference);
      }
    }

    public bool IsDelayedSupply { get; set; }

    public bool? IsMiddleValue { get; set; }
  }
}
