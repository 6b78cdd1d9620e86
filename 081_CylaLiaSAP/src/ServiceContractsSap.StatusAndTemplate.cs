/*
 * Exposes five service contract fields of the base-layer interface by forwarding each getter and
 * setter to the wrapped servicecontracts object. Every accessor carries the PostSharp Log
 * attribute. The two enum properties pass values through Wrapper.ConvertEnum both ways, and
 * nothing is cached in this class.
 */
using CylaLia.BaseLayer;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using System.Data.Common;

#pragma warning disable 1591 // disables XML comment warnings

namespace CylaLia.SAP
{
    partial class ServiceContractsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceContracts
    {
        /// <summary>
        /// Passes the integer straight through to the wrapped object, with no conversion.
        /// </summary>
        public int ContactCode
        {
            [Log]
            get => this.servicecontracts.ContactCode;
            [Log]
            set => this.servicecontracts.ContactCode = value;
        }
        public int Owner
        {
            [Log]
            get => this.servicecontracts.Owner;
            [Log]
            set => this.servicecontracts.Owner = value;
        }
        /// <summary>
        /// The getter converts SAP's status into the base-layer enum, and the setter converts back,
        /// so the value is stored in SAP's own enum type.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoSvcContractStatus Status
        {
            [Log]
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoSvcContractStatus>(this.servicecontracts.Status);
            [Log]
            set => this.servicecontracts.Status = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSvcContractStatus>(value);
        }
        public string ContractTemplate
        {
            [Log]
            get => this.servicecontracts.ContractTemplate;
            [Log]
            set => this.servicecontracts.ContractTemplate = value;
        }
        /// <summary>
        /// Uses the same two-way ConvertEnum pairing as Status, here between the two
        /// BoContractTypes enums.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoContractTypes ContractType
        {
            [Log]
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoContractTypes>(this.servicecontracts.ContractType);
            [Log]
            set => this.servicecontracts.ContractType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoContractTypes>(value);
        }
    }
}

#pragma warning restore 1591
