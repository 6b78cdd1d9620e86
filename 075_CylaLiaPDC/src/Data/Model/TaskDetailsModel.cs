namespace CylaLia.PDC.Data.Model
{
    /// <summary>
    /// One task of an employee in the assignment dialog: the MOR number, operation and resource
    /// (EmployeeOperationList's U_BaseNum, U_OprName, U_RscName).
    /// </summary>
    public class TaskDetailsModel
    {
        public string MORNumber { get; set; }
        public string OperationName { get; set; }
        public string ResourceName { get; set; }
    }
}
