/*
 * Passes each employee property straight through to the wrapped employeesinfo object, converting
 * enum values between this namespace's enums and the SAPbobsCOM ones, and wraps the
 * branch-assignment sub-object once on first access.
 */
#pragma warning disable 1591

#region

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

#endregion

namespace CylaLia.SAP
{
    partial class EmployeesInfoSap : BaseCOMBridge, EmployeesInfo
    {
        public string PassportIssuer
        {
            get => employeesinfo.PassportIssuer;
            set => employeesinfo.PassportIssuer = value;
        }
     
        public SPEDContabilQualificationCodeEnum QualificationCode
        {
            // The getter converts the raw SAPbobsCOM value to the wrapper enum, and the setter
            // converts the other way, so callers only handle wrapper types.
            get => SAP.Wrapper.Wrapper.ConvertEnum<SPEDContabilQualificationCodeEnum>(employeesinfo.QualificationCode);
            set => employeesinfo.QualificationCode =
                Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SPEDContabilQualificationCodeEnum>(value);
        }
       
        public BoYesNoEnum PRWebAccess
        {
            get => SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(employeesinfo.PRWebAccess);
            set => employeesinfo.PRWebAccess = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
       
        public BoYesNoEnum PreviousPRWebAccess
        {
            // Read-only: there is no setter.
            get => SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(employeesinfo.PreviousPRWebAccess);
        }
     
        public EmployeeBranchAssignment EmployeeBranchAssignment
        {
            get
            {
                // The wrapper is built on first read and cached in the field, so later reads
                // return the same instance.
                if (employeebranchassignment == null)
                {
                    employeebranchassignment = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeBranchAssignment>(employeesinfo.EmployeeBranchAssignment, this);
                    // Registration sits inside the null check, so each wrapper is added to
                    // disposables only once, with a getter that re-reads the raw SAP object.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = employeebranchassignment,
                        GetOriginSAPValueMethod = () => employeesinfo.EmployeeBranchAssignment,
           NameProperty = "EmployeeBranchAssignment"
          }) ;
      }

          return employeebranchassignment;
        }
        }
        public string WorkStreetNumber
        {
            get => employeesinfo.WorkStreetNumber;
            set => employeesinfo.WorkStreetNumber = value;
        }

        public string HomeStreetNumber
        {
            get => employeesinfo.HomeStreetNumber;
            set => employeesinfo.HomeStreetNumber = value;
        }
    }
}
