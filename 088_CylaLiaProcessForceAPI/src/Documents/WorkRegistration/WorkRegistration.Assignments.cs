/*
 * Validates and fills a work registration: before an update it rejects an empty reference number
 * or a work result that is not positive. The assignment methods write into the registration's
 * child collections. Each reuses the last line when it looks unset and otherwise appends a new
 * one, then moves back to the first line. The three employee overloads share
 * CheckManufacturingOrderCollection to pick the target line and differ only in how start, end and
 * quality time are set.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{
    using CylaLia.ProcessForce.API.Core;
    using Enumerators;

    partial class WorkRegistration : UDOBean, IWorkRegistration
    {
        #region Event Methods

        /// <summary>
        /// Signals failure by throwing UDOException tagged "CT_PF_WorkReg" rather than returning
        /// false; the base check runs only when both local checks pass.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (String.IsNullOrEmpty(U_RefNo))
            {
                throw new UDOException("Reference no. cannot be empty.", "CT_PF_WorkReg");
            }

            // Zero is rejected along with negative values.
            if (this.U_WorkResult <= 0)
            {
                throw new UDOException("Invalid work result.", "CT_PF_WorkReg");
            }

            return base.BeforeUpdate();
        }

        #endregion

        #region Public Methods

        public bool AssignManufacturingOrder(System.Int32 docEntry, System.String rtgCode, System.Int32 rtgOprCode)
        {
            // A last line whose order entry, routing code and operation code are all unset is
            // overwritten in place instead of getting a new line after it.
            this.ManufacturingOrders.SetCurrentLine(this.ManufacturingOrders.Count - 1);

            if (this.ManufacturingOrders.U_DocEntry > 0
                || !String.IsNullOrEmpty(this.ManufacturingOrders.U_RtgCode)
                || this.ManufacturingOrders.U_RtgOprCode > 0)
            {
                this.ManufacturingOrders.Add();
            }

            ManufacturingOrders.U_DocEntry = docEntry;
            ManufacturingOrders.U_RtgCode = rtgCode;
            ManufacturingOrders.U_RtgOprCode = rtgOprCode;

            // Returns the current line to the first after the write.
            this.ManufacturingOrders.SetCurrentLine(0);

            return true;
        }

        public bool AssignEmployee(System.Int32 empId, System.DateTime start, System.DateTime end)
        {
            this.CheckManufacturingOrderCollection();

            this.Employees.U_EmpId = empId;
            // Each timestamp is split into a date at midnight and a time cut to the minute; for
            // example, 14:37:52 on 3 May gives a date of 3 May 00:00 and a time of 3 May 14:37:00.
            this.Employees.U_StartDate = new DateTime(start.Year, start.Month, start.Day);
            this.Employees.U_StartTime = new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, 0);
            this.Employees.U_EndDate = new DateTime(end.Year, end.Month, end.Day);
            this.Employees.U_EndTime = new DateTime(end.Year, end.Month, end.Day, end.Hour, end.Minute, 0);
            // Time-range registrations carry no quality time.
            this.Employees.U_QualityTime = 0;

            this.Employees.SetCurrentLine(0);

            return true;
        }

        public bool AssignEmployee(System.Int32 empId, SapDateTime start, SapDateTime end)
        {
            this.CheckManufacturingOrderCollection();

            this.Employees.U_EmpId = empId;
            // The date and time parts come ready-made from SapDateTime instead of being split
            // here.
            this.Employees.U_StartDate = start.SapDate;
            this.Employees.U_StartTime = start.SapTime;
            this.Employees.U_EndDate = end.SapDate;
            this.Employees.U_EndTime = end.SapTime;
            this.Employees.U_QualityTime = 0;

            this.Employees.SetCurrentLine(0);

            return true;
        }

        /// <summary>
        /// Assigns an employee with quality time.
        /// </summary>
        public bool AssignEmployee(System.Int32 empId, System.Int32 qualityTime)
        {
            this.CheckManufacturingOrderCollection();

            // Start and end are both set to midnight of the local current date, so the line
            // carries quality time instead of a time span.
            DateTime now = DateTime.Now;

            this.Employees.U_EmpId = empId;
            this.Employees.U_StartDate = new DateTime(now.Year, now.Month, now.Day);
            this.Employees.U_StartTime = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
            this.Employees.U_EndDate = new DateTime(now.Year, now.Month, now.Day);
            this.Employees.U_EndTime = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
            this.Employees.U_QualityTime = qualityTime;

            this.Employees.SetCurrentLine(0);

            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Moves to the last employee line and adds a new line after it if it is already filled.
        /// </summary>
        private void CheckManufacturingOrderCollection()
        {
            // Because && binds tighter than ||, each date counts as set only when it is neither
            // MinValue nor MaxValue.
            Employees.SetCurrentLine(Employees.Count - 1);
            if (Employees.U_EmpId > 0
                || Employees.U_StartDate != DateTime.MinValue
                 && Employees.U_StartDate != DateTime.MaxValue
                || Employees.U_EndDate != DateTime.MinValue
                && Employees.U_EndDate != DateTime.MaxValue
                || Employees.U_StartTime <= Employees.U_EndTime
                || Employees.U_QualityTime > 0)
            {
                Employees.Add();
            }
        }

        #endregion
    }
}
