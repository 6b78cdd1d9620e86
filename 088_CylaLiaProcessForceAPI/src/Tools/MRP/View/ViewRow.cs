/*
 * Turns MRP result cells into one row of the results view. The constructor takes the row's name,
 * row type, delayed-supply flag, extra-BOM flag and lead-time date from the props. After that, the
 * row type decides which quantity of a cell is passed on. It also decides which direction
 * recommendations and references are filled with.
 */
using System;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Enums;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
    [Log]
    public class ViewRow : ViewCollection
    {
        public bool IsDelayedSupply { get; set; }
        public bool IsDelayedSupplyItem { get; set; }
        /// <summary>
        /// The base constructor runs with the props first. A null props leaves every field set here
        /// at its default. IsDelayedSupply falls back to false when the props hold no value.
        /// </summary>
        public ViewRow(ViewRowProps props) : base(props)
        {
            if (props == null)
                return;
            Name = props.Name;
            Type = props.RowType;
            IsDelayedSupply = props.IsDelayedSupply ?? false;
            IsExtraRecommendationBOM = props.Row.IsExtraRecommendationBOM;
            SetLeadTimeRange(props.Row.LeadTimeDate);
        }

        /// <summary>
        /// Picks one figure of the cell by row type and passes it to AddQuantity. For example, a
        /// Stock row passes StockPhysicalQuantity and a Reserved row passes ReservedQuantity. Rows
        /// of any other type leave the cell unused. The catch only rethrows, so errors reach the
        /// caller unchanged.
        /// </summary>
        public void SetQtyFromCell(MRPResult cell)
        {
            try
            {
                switch (Type)
                {
                    case ResultsViewRowType.Supply:
                        AddQuantity(cell.Supply);
                        break;
                    case ResultsViewRowType.Demand:
                        AddQuantity(cell.Demand);
                        break;
                    case ResultsViewRowType.Stock:
                        AddQuantity(cell.StockPhysicalQuantity);
                        break;
                    case ResultsViewRowType.Reserved:
                        AddQuantity(cell.ReservedQuantity);
                        break;
                    default:
                        break;
                }

            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Supply rows fill recommendations and references with Direction.In, and Demand rows with
        /// Direction.Out. Stock and Reserved rows pass no direction. Other row types fill nothing.
        /// Exceptions are rethrown as they are.
        /// </summary>
        public void FillRecommendationsAndReferences(MRPResult cell)
        {


            try
            {
                switch (Type)
                {
                    case ResultsViewRowType.Supply:
                        FillRecommendations(cell, cell.Recomendataions, Direction.In);
                        FillReferences(cell, cell.References, Direction.In);
                        break;

                    case ResultsViewRowType.Demand:
                        FillRecommendations(cell, cell.Recomendataions, Direction.Out);
                        FillReferences(cell, cell.References, Direction.Out);
                        break;

                    case ResultsViewRowType.Stock:
                    case ResultsViewRowType.Reserved:
                        FillRecommendations(cell, cell.Recomendataions, null);
                        FillReferences(cell, cell.References, null);
                        break;

                    default:
                        break;
                }

            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
