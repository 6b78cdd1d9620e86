/*
 * Describes a trigger as an employee, a department and an object type paired with an action.
 * NoAction is 0, so an Action left at its default means NoAction.
 */
namespace CylaLia.LabelPrinting.LabelPrintingAddon.Data
{
    public enum ActionEnum
    {
        NoAction = 0,
        Add = 1,
        OnChange = 2
    }

    public class TriggersModel
    {
        public string Employee;
        public string EmployeeDepartment;
        public string ObjectType;
        public ActionEnum Action;

        public TriggersModel(string employee, string department, string otype, ActionEnum action)
        {
            Employee = employee;
            EmployeeDepartment = department;
            ObjectType = otype;
            Action = action;
        }
    }
}
