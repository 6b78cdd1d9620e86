/*
 * Exposes a group of employee fields through the program's own EmployeesInfo interface by reading
 * and writing the same-named members of the wrapped employeesinfo object, so every get or set acts
 * directly on that object and keeps no local state. The two yes/no properties cross between the
 * program's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum through Wrapper.Wrapper.ConvertEnum in both
 * directions, while the other three pass their values through unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

using CylaLia.SAP.Wrapper;

using SAPbobsCOM;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class EmployeesInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeesInfo
    {
        [Log]
        public int STDCode
        {
            get
            {
                return employeesinfo.STDCode;
            }

            set
            {
                employeesinfo.STDCode = value;
            }
        }
        [Log]
        public string CPF
        {
            get
            {
                return employeesinfo.CPF;
            }

            set
            {
                employeesinfo.CPF = value;
            }
        }
        [Log]
        public string CRCNumber
        {
            get
            {
                return employeesinfo.CRCNumber;
            }

            set
            {
                employeesinfo.CRCNumber = value;
            }
        }
        [Log]
        public CylaLia.BaseLayer.DI.BoYesNoEnum AccountantResponsible
        {
            get
            {
                // Hands the COM value to ConvertEnum with the program's enum as type argument, so
                // callers only see the program's type; the setter below converts the other way.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(employeesinfo.AccountantResponsible);
            }

            set
            {
                employeesinfo.AccountantResponsible = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        [Log]
        public CylaLia.BaseLayer.DI.BoYesNoEnum LegalRepresentative
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(employeesinfo.LegalRepresentative);
            }

            set
            {
                employeesinfo.LegalRepresentative = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
