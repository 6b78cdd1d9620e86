/*
 * Loads a resource's cost rates for four cost types, resets the run-tracking fields of cloned
 * routing operations, and supplies predicates for choosing input/output and resource rows that
 * belong to this routing operation. The cost reader is fed by a costing query scoped by the
 * session token. The predicates compare rows against this instance's U_RtgCode, U_RtgOprCode and
 * U_OprCode, so they only give meaningful results on an operation whose codes are set.
 */
using CylaLia.ProcessForce.API.Common.RoutingOperationRelations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;

using System;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrderRoutingOperations : ChildBeans, IManufacturingOrderRoutingOperations,
        IBaseOperationRelation
    {
        /// <summary>
        /// Returns four (hour rate, fixed overhead subtotal, variable overhead subtotal) triples in
        /// the order QT, ST, RT, TT. The second value of each triple is read from U_FixOHSubTotal.
        /// </summary>
        private Tuple<Tuple<double, double, double>, Tuple<double, double, double>, Tuple<double, double, double>, Tuple<double, double, double>> GetRscCost(string _u_RscCode)
        {
            using (var _rs = Query.CostingQueries.GetResourceCosts(Token, _u_RscCode))
            {
                // Rows are read only when the query returns exactly four records. Any other count,
                // including zero, yields four all-zero triples.
                if (_rs.RecordCount == 4)
                {
                    string _u_CostType = string.Empty;
                    double
                        _t_HourRate = 0, _t_MatSubTotal = 0, _t_VarOHSubTotal = 0,
                        _q_HourRate = 0, _q_MatSubTotal = 0, _q_VarOHSubTotal = 0,
                        _r_HourRate = 0, _r_MatSubTotal = 0, _r_VarOHSubTotal = 0,
                        _s_HourRate = 0, _s_MatSubTotal = 0, _s_VarOHSubTotal = 0
                        ;
                    for (int i = 0; i < _rs.RecordCount; i++)
                    {
                        // A cost type that matches no case is skipped. A repeated type overwrites
                        // its earlier values. For example, records QT, ST, ST, TT leave the RT
                        // triple at zeros, and the ST triple holds the second ST row's values.
                        _u_CostType = _rs.Fields.Item("U_CostType").Value;
                        switch (_u_CostType)
                        {
                            case "QT":
                                _t_HourRate = _rs.Fields.Item("U_HourRate").Value;
                                _t_MatSubTotal = _rs.Fields.Item("U_FixOHSubTotal").Value;
                                _t_VarOHSubTotal = _rs.Fields.Item("U_VarOHSubTotal").Value;
                                break;

                            case "ST":
                                _q_HourRate = _rs.Fields.Item("U_HourRate").Value;
                                _q_MatSubTotal = _rs.Fields.Item("U_FixOHSubTotal").Value;
                                _q_VarOHSubTotal = _rs.Fields.Item("U_VarOHSubTotal").Value;
                                break;

                            case "RT":
                                _r_HourRate = _rs.Fields.Item("U_HourRate").Value;
                                _r_MatSubTotal = _rs.Fields.Item("U_FixOHSubTotal").Value;
                                _r_VarOHSubTotal = _rs.Fields.Item("U_VarOHSubTotal").Value;
                                break;

                            case "TT":
                                _s_HourRate = _rs.Fields.Item("U_HourRate").Value;
                                _s_MatSubTotal = _rs.Fields.Item("U_FixOHSubTotal").Value;
                                _s_VarOHSubTotal = _rs.Fields.Item("U_VarOHSubTotal").Value;
                                break;

                            default:
                                break;
                        }
                        // Advancing the cursor is required; without it, all four passes would read
                        // the first record.
                        _rs.MoveNext();
                    }
                    // Item1 of the result is the QT triple, Item2 ST, Item3 RT, Item4 TT.
                    var t = Tuple.Create(_t_HourRate, _t_MatSubTotal, _t_VarOHSubTotal);
                    var q = Tuple.Create(_q_HourRate, _q_MatSubTotal, _q_VarOHSubTotal);
                    var r = Tuple.Create(_r_HourRate, _r_MatSubTotal, _r_VarOHSubTotal);
                    var s = Tuple.Create(_s_HourRate, _s_MatSubTotal, _s_VarOHSubTotal);                   
                    return Tuple.Create(t, q, r, s);
                }
                else
                {
                    return Tuple.Create(
                        Tuple.Create(0d,0d,0d), 
                        Tuple.Create(0d,0d,0d), 
                        Tuple.Create(0d,0d,0d), 
                        Tuple.Create(0d,0d,0d));
                }
            }
        }

        /// <summary>
        /// Clears progress on every child so the copy starts unstarted: elapsed time is zero,
        /// status is NotStarted, and the start and end dates and times are set to
        /// DateTime.MinValue. Each child must be a ManufacturingOrderRoutingOperations, because the
        /// as-cast gives null otherwise.
        /// </summary>
        internal override void Clone()
        {
            foreach (var item in Childs)
            {
                var _mrop = item as ManufacturingOrderRoutingOperations;
                _mrop.U_TotalSeconds = TimeSpan.Zero;
                _mrop.U_Status = PFOperationStatus.NotStarted;
                _mrop.U_OperStartDate = DateTime.MinValue;
                _mrop.U_OperStartTime = DateTime.MinValue;
                _mrop.U_OperEndDate = DateTime.MinValue;
                _mrop.U_OperEndTime = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Matches input/output rows of the same routing and routing operation that are flagged Yes
        /// for inclusion in time calculation.
        /// </summary>
        private bool MatchesInTimeCalcInputOutput(IManufacturingOrderRoutingOperationInputOutput p) => p.U_RtgCode == this.U_RtgCode && p.U_RtgOprCode == this.U_RtgOprCode && p.U_InTimeCalc == YesNoType.Yes;

        /// <summary>
        /// Matches filled, non-tool resource rows of this operation that are base rows, meaning
        /// U_BaseRscLine is 0. IsToolBaseResource below differs only in requiring the Tool type.
        /// </summary>
        private bool IsNonToolBaseResource(IManufacturingOrderRoutingOperationResources p) => p.U_OprCode == this.U_OprCode && 
                                         p.U_RtgOprCode == this.U_RtgOprCode && 
                                         p.U_RscType != ResourceType.Tool && 
                                         (p as ChildBeans).IsRowFilled() && p.U_BaseRscLine == 0;

        private bool IsToolBaseResource(IManufacturingOrderRoutingOperationResources p) => p.U_OprCode == this.U_OprCode && 
                                         p.U_RtgOprCode == this.U_RtgOprCode && 
                                         p.U_RscType == ResourceType.Tool && 
                                         (p as ChildBeans).IsRowFilled() && p.U_BaseRscLine == 0;

        /// <summary>
        /// Combines the separate run start date and time fields into one value through GetDateTime,
        /// for ordering or comparison.
        /// </summary>
        private DateTime GetRunStartDateTime(IManufacturingOrderRoutingOperationResources k) => GetDateTime(k.U_RunStartDate, k.U_RunStartTime);

        /// <summary>
        /// Matches only on the routing operation code; unlike the base-resource predicates, it
        /// ignores U_OprCode and row fill state.
        /// </summary>
        private bool IsSameRoutingOperation(IManufacturingOrderRoutingOperationResources p) => p.U_RtgOprCode == this.U_RtgOprCode;

        private bool IsToolOfOperation(IManufacturingOrderRoutingOperationResources p) => p.U_RscType == ResourceType.Tool && p.U_RtgOprCode == this.U_RtgOprCode;
    }
}
