/*
 * Exposes a contract template's Sunday coverage times and its parts, labor and travel inclusion
 * flags by passing each read and write straight to the SAP COM object. The attachments wrapper is
 * built on first read and cached.
 */
using System;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class ContractTemplatesSap : BaseCom.BaseCOMBridge, ContractTemplates
    {
        public DateTime SundayStart { get => contracttemplates.SundayStart; set => contracttemplates.SundayStart = value; }

        public DateTime SundayEnd { get => contracttemplates.SundayEnd; set => contracttemplates.SundayEnd = value; }
        /// <summary>
        /// The getter converts the COM enum to this layer's BoYesNoEnum and the setter converts it
        /// back, so callers never handle SAPbobsCOM types.
        /// </summary>
        public BoYesNoEnum IncludeParts { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(contracttemplates.IncludeParts); set => contracttemplates.IncludeParts = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum IncludeLabor { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(contracttemplates.IncludeLabor); set => contracttemplates.IncludeLabor = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum IncludeTravel { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(contracttemplates.IncludeTravel); set => contracttemplates.IncludeTravel = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        public Attachments Attachments
        {
            get
            {
                if (attachments == null)
                {
                    attachments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Attachments>(contracttemplates.Attachments, this);
                    // The descriptor pairs the cached wrapper with a delegate that rereads the COM
                    // property. Because it is added only inside the null check, each cached
                    // wrapper gets one entry.
                    disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = attachments, GetOriginSAPValueMethod = () => contracttemplates.Attachments, NameProperty = "Attachments" });
                }
                return attachments;
            }
        }
    }
}
