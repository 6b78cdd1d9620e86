/*
 * Exposes five settings of a wrapped SAP user-object definition as properties of this partial
 * class. Every read and write goes straight to the held userobjectsmd object. The four yes/no
 * settings are converted between the local BoYesNoEnum and the SAPbobsCOM enum, while Name passes
 * through unchanged. Setters are logged through PostSharp, and getters are excluded from logging.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class UserObjectsMDSap : BaseCOMBridge, UserObjectsMD
    {
        public BoYesNoEnum CanLog
        {
            // Reads produce no log entries; only the setter below is logged.
            [Log(AttributeExclude = true)]
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(userobjectsmd.CanLog); }
            [Log]
            set { userobjectsmd.CanLog = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum ManageSeries
        {
            [Log(AttributeExclude = true)]
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(userobjectsmd.ManageSeries); }
            [Log]
            set { userobjectsmd.ManageSeries = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum CanFind
        {
            [Log(AttributeExclude = true)]
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(userobjectsmd.CanFind); }
            [Log]
            set { userobjectsmd.CanFind = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum CanYearTransfer
        {
            [Log(AttributeExclude = true)]
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(userobjectsmd.CanYearTransfer); }
            [Log]
            set { userobjectsmd.CanYearTransfer = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string Name
        {
            [Log(AttributeExclude = true)]
            get { return userobjectsmd.Name; }
            [Log]
            set { userobjectsmd.Name = value; }
        }
    }
}
