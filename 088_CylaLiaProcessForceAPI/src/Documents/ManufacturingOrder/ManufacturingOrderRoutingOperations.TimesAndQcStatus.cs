/*
 * Computes and stores display strings for one routing operation row of a manufacturing order, all
 * held in FieldDictionary entries rather than in the row's U_ fields. UpdateUDS rebuilds the
 * overlay sequence, start, total and end time strings from the row's own date, time and overlay
 * values. SetOperationName and SetOperationQCTestStatus are separate calls that fill the name and
 * QC values through lookups keyed by Token. Enumeration walks the sibling rows, and ChildResources
 * picks this operation's resources out of the parent order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CylaLia.ProcessForce.API.Common.RoutingOperationRelations;
using CylaLia.ProcessForce.API.Configuration;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.API.Scheduling;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrderRoutingOperations : ChildBeans, IManufacturingOrderRoutingOperations
    {
        #region Children

        public IEnumerator<IManufacturingOrderRoutingOperations> GetEnumerator()
        {
            return new ChildBeansEnum<IManufacturingOrderRoutingOperations>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #region Child Filters

        /// <summary>
        /// Builds a new array on each read from the parent order's resource rows, keeping only
        /// filled, active rows whose routing code and operation code both equal this row's.
        /// </summary>
        internal IManufacturingOrderRoutingOperationResources[] ChildResources
        {
            get
            {
                return ((ManufacturingOrder)BaseUdo).RoutingOperationResources
                    .Where(p =>
                        ((ManufacturingOrderRoutingOperationResources)p).IsRowFilled() &&
                        p.U_RtgCode == U_RtgCode &&
                        p.U_RtgOprCode == U_RtgOprCode &&
                        p.U_Active == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes
                    ).ToArray();
            }
        }

        #endregion
        #endregion

        #region Extra properties

        /// <summary>
        /// Each extra property reads and writes the FieldDictionary entry of the same name, so
        /// these values live beside the row's U_ fields rather than in them.
        /// </summary>
        public string OperationOverlaySequence
        {
            get { return FieldDictionary["OperationOverlaySequence"].Value; }
            set { FieldDictionary["OperationOverlaySequence"].Value = value; }
        }

        /// <summary>
        /// Leaves the current value untouched while the order is changing from the UDO.
        /// U_OprOverlayId is matched against U_LineNum, not the row position; zero or no match
        /// clears the string.
        /// </summary>
        private void SetOperationOverlaySequence()
        {

            if ((BaseUdo as ManufacturingOrder).ChangingFromUdo)
            {
                return;
            }

            if (U_OprOverlayId == 0)
            {
                OperationOverlaySequence = string.Empty;
                return;
            }
            var parentOperation = MOR.RoutingOperations.FirstOrDefault(p => p.U_LineNum == U_OprOverlayId);
            if (parentOperation == null)
            {
                OperationOverlaySequence = string.Empty;
                return;
            }

            OperationOverlaySequence = parentOperation.U_OprSequence.ToString();

        }



        public string OperationTotalTime
        {
            get { return FieldDictionary["OperationTotalTime"].Value; }
            set { FieldDictionary["OperationTotalTime"].Value = value; }
        }

        private void SetOperationTotalTime()
        {
            // Whole days are folded into hours, so the hour count can pass 24, e.g. 1 day 2 h 5
            // min 7 s gives "26:05:07"; only minutes and seconds are padded to two digits.
            OperationTotalTime = string.Format("{0}:{1:D2}:{2:D2}", U_TotalSeconds.Days * 24 + U_TotalSeconds.Hours,
                U_TotalSeconds.Minutes, U_TotalSeconds.Seconds);
        }

        public string OperationStartTime
        {
            get { return FieldDictionary["OperationStartTime"].Value; }
            set { FieldDictionary["OperationStartTime"].Value = value; }
        }

        private void SetOperationStartTime()
        {
            // Takes the calendar date from U_OperStartDate and the time of day from
            // U_OperStartTime, dropping fractions of a second. A MinValue date with a midnight
            // time equals DateTime.MinValue and yields an empty string.
            var date = new DateTime(U_OperStartDate.Year, U_OperStartDate.Month, U_OperStartDate.Day, U_OperStartTime.Hour, U_OperStartTime.Minute, U_OperStartTime.Second);
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
            {
                OperationStartTime = string.Empty;
                return;
            }
            // The format comes from the configuration for this Token; the invariant culture keeps
            // separators and month names independent of the thread culture.
            OperationStartTime = date.ToString(ConfigurationHolder.Configuration[Token].DateTimeFomrat, CultureInfo.InvariantCulture);

        }

        public string OperationEndTime
        {
            get { return FieldDictionary["OperationEndTime"].Value; }
            set { FieldDictionary["OperationEndTime"].Value = value; }
        }

        private void SetOperationEndTime()
        {
            // Same combination and empty-string rule as the start time, built from the end date
            // and end time fields.
            var date = new DateTime(U_OperEndDate.Year, U_OperEndDate.Month, U_OperEndDate.Day, U_OperEndTime.Hour, U_OperEndTime.Minute, U_OperEndTime.Second);
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
            {
                OperationEndTime = string.Empty;
                return;
            }
            OperationEndTime = date.ToString(ConfigurationHolder.Configuration[Token].DateTimeFomrat, CultureInfo.InvariantCulture);

        }

        public String OperationName
        {
            get { return FieldDictionary["OperationName"].Value; }
            set { FieldDictionary["OperationName"].Value = value; }
        }

        public string OperationQCTestDocNum
        {
            get { return FieldDictionary["OperationQCTestDocNum"].Value; }
            set { FieldDictionary["OperationQCTestDocNum"].Value = value; }
        }

        public string OperationQCTestStatus
        {
            get { return FieldDictionary["OperationQCTestStatus"].Value; }
            set { FieldDictionary["OperationQCTestStatus"].Value = value; }
        }

        #endregion

        /// <summary>
        /// The four setters read only this row's fields and the sibling operations, so their order
        /// does not matter; the name and QC status are not refreshed here.
        /// </summary>
        internal void UpdateUDS()
        {
            SetOperationOverlaySequence();
            SetOperationStartTime();
            SetOperationTotalTime();
            SetOperationEndTime();
        }

        internal void SetOperationName()
        {
            OperationName = Tools.ItemUtils.Technology.GetOperationName(Token, U_OprCode);
        }

        internal void SetOperationQCTestStatus()
        {
            // The lookup returns the status and fills docnum through the ref parameter, so both
            // values come from one call.
            var docnum = "";
            OperationQCTestStatus = Tools.QualityControlTools.GetOperationQCTestStatus(Token, U_QCTestDocEntry, ref docnum);
            OperationQCTestDocNum = docnum;
        }

        /// <summary>
        /// Views the parent as the order interface so the overlay lookup can search its routing
        /// operations.
        /// </summary>
        private IManufacturingOrder MOR { get { return ((IManufacturingOrder)BaseUdo); } }

        public int RowDS
        {
            // One-based row number for display, e.g. CurrentPos 0 gives 1.
            get { return this.CurrentPos + 1; }
        }
    }
}
