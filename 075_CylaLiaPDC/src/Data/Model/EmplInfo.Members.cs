using System.Collections.Generic;


namespace CylaLia.PDC.Data.Model
{
    // Members the class's callers read and set.
    public partial class EmplInfo
    {
        // The tasks the employee works on (EmployeeOperationList), shown in the assignment dialog.
        public List<TaskDetailsModel> taskList { get; } = new List<TaskDetailsModel>();

        public bool CanRemove { get; set; }

        public bool IsChecked { get; set; }

        public string Name { get; set; }

        public int EmpID { get; set; }

        public string TeamName { get; set; }
    }
}
