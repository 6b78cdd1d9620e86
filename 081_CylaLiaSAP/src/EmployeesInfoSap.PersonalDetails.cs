/*
 * Exposes an employee's personal details as properties that read and write straight through to the
 * wrapped employeesinfo object, so every get or set acts on that object and this class keeps no
 * value of its own.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using SAPbobsCOM;

using System;

namespace CylaLia.SAP
{
    internal partial class EmployeesInfoSap : BaseCOMBridge, BaseLayer.DI.EmployeesInfo, IBaseSap
    {
        public string HomeState { get => employeesinfo.HomeState; set => employeesinfo.HomeState = value; }
        public System.DateTime DateOfBirth { get => employeesinfo.DateOfBirth; set => employeesinfo.DateOfBirth = value; }
        public string CountryOfBirth { get => employeesinfo.CountryOfBirth; set => employeesinfo.CountryOfBirth = value; }
        /// <summary>
        /// The base-layer and SAPbobsCOM marital status enums are distinct types, so
        /// Wrapper.ConvertEnum turns the value into the other enum type on both get and set.
        /// </summary>
        public BaseLayer.DI.BoMeritalStatuses MartialStatus { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoMeritalStatuses>(employeesinfo.MartialStatus); set => employeesinfo.MartialStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoMeritalStatuses>(value); }
        public int NumOfChildren { get => employeesinfo.NumOfChildren; set => employeesinfo.NumOfChildren = value; }
        public string IdNumber { get => employeesinfo.IdNumber; set => employeesinfo.IdNumber = value; }
    }
}
