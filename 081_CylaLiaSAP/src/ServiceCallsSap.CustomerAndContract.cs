/*
 * Exposes customer, contact, serial-number, contract and resolution fields by passing each read
 * and write straight through to the wrapped servicecalls object, so no value is stored or checked
 * here.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    partial class ServiceCallsSap : BaseCOMBridge, ServiceCalls, IBaseSap
    {
        public string CustomerName { get => servicecalls.CustomerName; set => servicecalls.CustomerName = value; }
        public int ContactCode { get => servicecalls.ContactCode; set => servicecalls.ContactCode = value; }
        public string ManufacturerSerialNum { get => servicecalls.ManufacturerSerialNum; set => servicecalls.ManufacturerSerialNum = value; }
        public string InternalSerialNum { get => servicecalls.InternalSerialNum; set => servicecalls.InternalSerialNum = value; }
        public int ContractID { get => servicecalls.ContractID; set => servicecalls.ContractID = value; }
        /// <summary>
        /// Getter only: the contract end date can be read through this wrapper but not assigned.
        /// </summary>
        public DateTime ContractEndDate { get => servicecalls.ContractEndDate; }
        public DateTime ResolutionDate { get => servicecalls.ResolutionDate; set => servicecalls.ResolutionDate = value; }
    }
}
