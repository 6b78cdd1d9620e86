/*
 * Exposes an employee record's citizenship, passport, picture and remarks fields by forwarding
 * each property read and write straight to the wrapped employeesinfo object. The attachments
 * collection is wrapped lazily on first read, cached in a field, and registered in the shared
 * disposables list.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{ 
    internal partial class EmployeesInfoSap : BaseCOMBridge, EmployeesInfo, IDisposable, IBaseSap
    {
        public string CitizenshipCountryCode { get => employeesinfo.CitizenshipCountryCode; set => employeesinfo.CitizenshipCountryCode = value; }
        public string PassportNumber { get => employeesinfo.PassportNumber; set => employeesinfo.PassportNumber = value; }
        public System.DateTime PassportExpirationDate { get => employeesinfo.PassportExpirationDate; set => employeesinfo.PassportExpirationDate = value; }
        public string Picture { get => employeesinfo.Picture; set => employeesinfo.Picture = value; }
        public string Remarks { get => employeesinfo.Remarks; set => employeesinfo.Remarks = value; }

        public Attachments Attachments
        {
            get
            {
                // The null check means a wrapper is built and registered once, and later reads
                // reuse the cached one.
                if (attachments == null)
                {
                    attachments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Attachments>(employeesinfo.Attachments, this);
                    // The descriptor keeps a lambda that rereads employeesinfo.Attachments rather
                    // than the value itself.
                    disposables.Add(new DisposeDecriptor { BaseObject = attachments, GetOriginSAPValueMethod = () => employeesinfo.Attachments, NameProperty = "Attachments" });
                }
                return attachments;
            }
        }
    }
}
