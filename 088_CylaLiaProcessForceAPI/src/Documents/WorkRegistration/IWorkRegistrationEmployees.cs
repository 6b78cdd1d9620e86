/*
 * Declares an employee line of a work registration. It holds the employee id and either a start
 * and end, split into separate date and time fields, or a U_QualityTime count. CalculateMinutes
 * returns an int.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_WorkRegEmp")]
    public interface IWorkRegistrationEmployees : IUDOChildBean, IEnumerable<IWorkRegistrationEmployees>
    {
        string Code { get; }
        int LineId { get; }
        string Object { get; }
        int LogInst { get; }
        int U_EmpId { get; set; }
        /// <summary>
        /// The four start and end fields carry AppEnginePropertyIgnore while U_EmpId and
        /// U_QualityTime do not, although all six have setters.
        /// </summary>
        [AppEnginePropertyIgnore] DateTime U_StartDate { get; set; }
        [AppEnginePropertyIgnore] DateTime U_StartTime { get; set; }
        [AppEnginePropertyIgnore] DateTime U_EndDate { get; set; }
        [AppEnginePropertyIgnore] DateTime U_EndTime { get; set; }
        int U_QualityTime { get; set; }
        [AppEnginePropertyIgnore] string DS_EmpFirstName { get; }
        [AppEnginePropertyIgnore] string DS_EmpSecondName { get; }
        [AppEnginePropertyIgnore] string DS_EmpLastName { get; }
        [AppEnginePropertyIgnore] string DS_EmployeeId { get;set;}
        int CalculateMinutes();
    }
}
