/*
 * Exposes an employee's status code, salary and employee costs, with their units, by forwarding
 * each get and set straight to the employeesinfo object, so the values are read and written there
 * rather than kept in this class.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;


using EmployeesInfo = CylaLia.BaseLayer.DI.EmployeesInfo;
namespace CylaLia.SAP
{
    /// <summary>
    /// Represents Employee instance in SAP.
    /// </summary>
	internal partial class EmployeesInfoSap : BaseCOMBridge, EmployeesInfo
	{
        public int StatusCode
		{
			get
			{
				return employeesinfo.StatusCode;
			}
			set
			{
				employeesinfo.StatusCode = value;
			}
		}

		public double Salary
		{
			get
			{
				return employeesinfo.Salary;
			}
			set
			{
				employeesinfo.Salary = value;
			}
		}

		/// <summary>
		/// The unit is converted between the SAPbobsCOM and CylaLia.BaseLayer.DI BoSalaryCostUnits
		/// enums in each direction, so callers of this property see only the CylaLia type.
		/// </summary>
		public global::CylaLia.BaseLayer.DI.BoSalaryCostUnits SalaryUnit
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.BoSalaryCostUnits>(employeesinfo.SalaryUnit);
			}
			set
			{
				employeesinfo.SalaryUnit = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoSalaryCostUnits>(value);
			}
		}

		public double EmployeeCosts
		{
			get
			{
				return employeesinfo.EmployeeCosts;
			}
			set
			{
				employeesinfo.EmployeeCosts = value;
			}
		}

		/// <summary>
		/// Converted the same way as SalaryUnit but stored separately, so the cost unit can differ
		/// from the salary unit.
		/// </summary>
		public global::CylaLia.BaseLayer.DI.BoSalaryCostUnits EmployeeCostUnit
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.BoSalaryCostUnits>(employeesinfo.EmployeeCostUnit);
			}
			set
			{
				employeesinfo.EmployeeCostUnit = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoSalaryCostUnits>(value);
			}
		}
	}
}
