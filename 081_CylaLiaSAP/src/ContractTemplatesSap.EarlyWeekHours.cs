/*
 * Exposes the Monday to Wednesday start and end times of a contract template as DateTime
 * properties that read and write straight through to the wrapped contracttemplates object, keeping
 * no state of their own.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    partial class ContractTemplatesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ContractTemplates
    {
        /// <summary>
        /// Each accessor forwards on every call without caching, so a get returns whatever the
        /// wrapped object currently holds.
        /// </summary>
        public DateTime MondayStart { get => contracttemplates.MondayStart; set => contracttemplates.MondayStart = value; }
        public DateTime MondayEnd { get => contracttemplates.MondayEnd; set => contracttemplates.MondayEnd = value; }
        public DateTime TuesdayStart { get => contracttemplates.TuesdayStart; set => contracttemplates.TuesdayStart = value; }
        public DateTime TuesdayEnd { get => contracttemplates.TuesdayEnd; set => contracttemplates.TuesdayEnd = value; }
        public DateTime WednesdayStart { get => contracttemplates.WednesdayStart; set => contracttemplates.WednesdayStart = value; }
        public DateTime WednesdayEnd { get => contracttemplates.WednesdayEnd; set => contracttemplates.WednesdayEnd = value; }
    }
}
