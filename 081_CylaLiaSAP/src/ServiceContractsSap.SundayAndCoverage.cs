/*
 * Exposes the Sunday schedule, coverage flags and attachments of the wrapped SAP service contract
 * held in `servicecontracts`. Dates pass straight through, while yes/no flags are converted in
 * both directions between the local and SAPbobsCOM enums. The attachments wrapper is built lazily
 * and registered in `disposables`.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using Newtonsoft.Json;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace CylaLia.SAP
{
    partial class ServiceContractsSap : BaseCOMBridge, ServiceContracts
    {
        /// <summary>
        /// Passed through as-is, with no check that SundayStart precedes SundayEnd.
        /// </summary>
        public DateTime SundayStart
        {
            get { return servicecontracts.SundayStart; }
            set { servicecontracts.SundayStart = value; }
        }

        public DateTime SundayEnd
        {
            get { return servicecontracts.SundayEnd; }
            set { servicecontracts.SundayEnd = value; }
        }

        public BoYesNoEnum IncludeParts
        {
            // The getter maps the SAP value to the local enum and the setter maps it back, so
            // neither enum type crosses this boundary.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(servicecontracts.IncludeParts);  }
            set { servicecontracts.IncludeParts = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum IncludeLabor
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(servicecontracts.IncludeLabor); }
            set { servicecontracts.IncludeLabor = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum IncludeTravel
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(servicecontracts.IncludeTravel); }
            set { servicecontracts.IncludeTravel = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public Attachments Attachments
        {
            get {
                // The wrapper is created only on first access; later reads return the cached
                // instance.
                if (attachments == null)
                {
                    attachments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Attachments>(servicecontracts.Attachments, this);
                    // Registering inside this branch adds the wrapper to `disposables` only once.
                    // The delegate reads servicecontracts.Attachments when invoked, not when
                    // registered.
                    disposables.Add(new DisposeDecriptor() { BaseObject = attachments, GetOriginSAPValueMethod = () => { return servicecontracts.Attachments; }, NameProperty = nameof(Attachments) });
                }     
                return attachments;
            }
        }
        /// <summary>
        /// Read-only, so template remarks cannot be set through this class.
        /// </summary>
        public string TemplateRemarks => servicecontracts.TemplateRemarks;
    }
}
