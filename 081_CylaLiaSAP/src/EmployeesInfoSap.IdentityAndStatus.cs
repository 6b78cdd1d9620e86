/*
 * Exposes a group of employee properties by forwarding every getter and setter to the
 * employeesinfo object, so nothing is stored here and each read reflects that object's current
 * state. Yes/no fields are translated between the base-layer enum and the SAPbobsCOM enum in both
 * directions through Wrapper.ConvertEnum, while string, int and date fields pass through
 * unchanged.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class EmployeesInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeesInfo
    {
        public BaseLayer.DI.BoYesNoEnum DIRFResponsible
        {
            get
            {
                // The conversion runs on every read, so callers only ever see the base-layer enum
                // type.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(employeesinfo.DIRFResponsible);
            }
            set
            {
                // The reverse conversion is needed because the underlying property takes the
                // SAPbobsCOM enum type.
                employeesinfo.DIRFResponsible = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string CRCState
        {
            get
            {
                return employeesinfo.CRCState;
            }
            set
            {
                employeesinfo.CRCState = value;
            }
        }

        public BaseLayer.DI.BoYesNoEnum Active
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(employeesinfo.Active);
            }
            set
            {
                // This uses the same two-way enum mapping as DIRFResponsible.
                employeesinfo.Active = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string IDType
        {
            get
            {
                return employeesinfo.IDType;
            }
            set
            {
                employeesinfo.IDType = value;
            }
        }

        public int BPLID
        {
            get
            {
                return employeesinfo.BPLID;
            }
            set
            {
                employeesinfo.BPLID = value;
            }
        }

        public DateTime PassportIssueDate
        {
            get
            {
                return employeesinfo.PassportIssueDate;
            }
            set
            {
                // The date is handed over without any conversion.
                employeesinfo.PassportIssueDate = value;
            }
        }
    }
}
