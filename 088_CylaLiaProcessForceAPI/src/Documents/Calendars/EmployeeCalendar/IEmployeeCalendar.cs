/*
 * Declares an employee calendar header as an AppEngine UDO bean, shaped like ICalendarTemplate but
 * keyed to an employee. A required int employee id and read-only name parts take the place of the
 * template code and name. It keeps the same three child lists of working hours, exceptions and
 * holidays, adds a GetByEmployeeId lookup returning bool, and is IDisposable.
 */
namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    #region Usings
    using System;

    using AppEngine.DataAnnotations;

    using Core;
	#endregion

    [AppEngineUDOBean(Ignore = false, ObjectType = "EmployeeCalendar", ObjectCode = "CT_PF_EmpCalendar", TableName = "@CT_PF_OECL", UDOVersion = "UDO_10")]
    public interface IEmployeeCalendar : IUDOBean, IDisposable
    {
        #region properties
        /// <summary>
        /// As in ICalendarTemplate, new hides any same-named IUDOBean member, so reads through an
        /// IUDOBean reference go to the base member.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        new string Code
        {
            get;
        }

        new string Name
        {
            get;
        }

        int DocEntry
        {
            get;
        }

        new string Canceled
        {
            get;
        }

        new string Object
        {
            get;
        }

        int LogInst
        {
            get;
        }

        int UserSign
        {
            get;
        }

        new string Transfered
        {
            get;
        }

        [AppEnginePropertyIgnore]
        DateTime CreateDate
        {
            get;
        }

        [AppEnginePropertyIgnore]
        DateTime CreateTime
        {
            get;
        }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate
        {
            get;
        }

        [AppEnginePropertyIgnore]
        DateTime UpdateTime
        {
            get;
        }

        /// <summary>
        /// Here DataSource is marked AppEnginePropertyIgnore, whereas ICalendarTemplate leaves it
        /// unmarked.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DataSource
        {
            get;
        }

        string U_PFVersion
        {
            get;
            set;
        }

        string U_PFDBVersion
        {
            get;
            set;
        }

        [AppEngineProperty(Required = true)]
        int U_EmployeeId
        {
            get;
            set;
        }
        string DS_EmployeeFirstName
        {
            get;
        }
        string DS_EmployeeSecondName
        {
            get;
        }
        string DS_EmployeeLastName
        {
            get;
        }
        string DS_TotalWorkingHoursTime { get; }
        IEmployeeCalendarWorkingHours WorkingHours
        {
            get;
            set;
        }

        IEmployeeCalendarWorkingHoursExceptions WorkingHoursExceptions
        {
            get;
            set;
        }

        IEmployeeCalendarHolidays Holidays
        {
            get;
            set;
        }

        #endregion
        #region	public methods
        /// <summary>
        /// This is the only method declared in these files. It takes an int of the same type as
        /// U_EmployeeId and reports its outcome as a bool that callers should test.
        /// </summary>
        bool GetByEmployeeId(int employeeId);

        #endregion
    }
}
