/*
 * Declares a work registration: a header with a reference number, a double work result and
 * remarks, plus ManufacturingOrders and Employees child collections. Each Assign method returns a
 * bool and takes the same values that the matching child line stores.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "WorkRegistration", ObjectCode = "CT_PF_WorkReg", TableName = "@CT_PF_OWRG", UDOVersion = "UDO_10")]
    public interface IWorkRegistration : IUDOBean
    {
        #region Properties

        [AppEngineProperty(IsMasterKey = true)] string Code { get; }
        string Name { get; }
        int DocEntry { get; }
        string Canceled { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string Transfered { get; }
        [AppEnginePropertyIgnore] DateTime CreateDate { get; }
        [AppEnginePropertyIgnore] DateTime CreateTime { get; }
        [AppEnginePropertyIgnore] DateTime UpdateDate { get; }
        [AppEnginePropertyIgnore] DateTime UpdateTime { get; }
        [AppEnginePropertyIgnore] string DataSource { get; }

        string U_RefNo { get; set; }
        double U_WorkResult { get; set; }
        string U_Remarks { get; set; }
        #endregion

        /// <summary>
        /// The three arguments line up with U_DocEntry, U_RtgCode and U_RtgOprCode on
        /// IWorkRegistrationManufacturingOrders.
        /// </summary>
        bool AssignManufacturingOrder(int docEntry, string rtgCode, int rtgOprCode);

        /// <summary>
        /// The three overloads take either a start and an end, as DateTime or as SapDateTime, or a
        /// single qualityTime. The employee line has fields of both kinds: the U_Start and U_End
        /// date and time fields, and U_QualityTime.
        /// </summary>
        bool AssignEmployee(int empId, DateTime start, DateTime end);

        bool AssignEmployee(int empId, SapDateTime start, SapDateTime end);
        bool AssignEmployee(int empId, int qualityTime);

        IWorkRegistrationManufacturingOrders ManufacturingOrders { get; set; }
        IWorkRegistrationEmployees Employees { get; set; }
    }
}
