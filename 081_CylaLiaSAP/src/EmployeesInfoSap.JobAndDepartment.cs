/*
 * Exposes the employee's name, gender, job and organisational fields as read/write properties that
 * forward to the wrapped employeesinfo object, so every get and set acts on that shared instance
 * directly. Only Gender needs translation between the base layer's enum and the SAPbobsCOM enum.
 * The other properties copy values unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;


namespace CylaLia.SAP
{
    partial class EmployeesInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeesInfo
    {
        public string MiddleName
        {
            get{
                return employeesinfo.MiddleName;
            }
            set{
                employeesinfo.MiddleName=value;
            }
        }

        /// <summary>
        /// The value is boxed and passed to Wrapper.ConvertEnum in both directions, because the two
        /// same-named enum types come from different namespaces.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoGenderTypes Gender
        {
            get{
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoGenderTypes>((object)employeesinfo.Gender);
            }
            set{
                employeesinfo.Gender=Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoGenderTypes>((object)value);
            }
        }

        public string JobTitle
        {
            get{
                return employeesinfo.JobTitle;
            }
            set{
                employeesinfo.JobTitle=value;
            }
        }

       

        /// <summary>
        /// This is an int on both sides, so any code is passed through with no range check here.
        /// </summary>
        public int EmployeeType
        {
            get{
                return employeesinfo.EmployeeType;
            }
            set{
                employeesinfo.EmployeeType=value;
            }
        }

        public int Department
        {
            get{
                return employeesinfo.Department;
            }
            set{
                employeesinfo.Department=value;
            }
        }

        public int Branch
        {
            get{
                return employeesinfo.Branch;
            }
            set{
                employeesinfo.Branch=value;
            }
        }
    }
}
