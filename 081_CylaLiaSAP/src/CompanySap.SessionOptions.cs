/*
 * Forwards session settings of the wrapped SAP company COM object, translating enums between the
 * wrapper's types and SAPbobsCOM types in both directions and passing booleans and strings
 * straight through. UserTables is wrapped lazily and kept, so every later read shares one wrapper.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class CompanySap : BaseCOMBridge, Company, IBaseSap
    {
        /// <summary>
        /// Each get and set converts through ConvertEnum on every call, so nothing is cached here.
        /// </summary>
        public BoSuppLangs language
        {
            get => Wrapper.Wrapper.ConvertEnum<BoSuppLangs>(company.language);
            set => company.language = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSuppLangs>(value);
        }

        public bool UseTrusted
        {
            get => company.UseTrusted;
            set => company.UseTrusted = value;
        }

        public UserTables UserTables
        {
            get
            {
                // The wrapper is built only on first access, so it is registered in disposables
                // once.
                if (usertables == null)
                {
                    usertables = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserTables>(company.UserTables, this);
                    // Records the wrapper with a delegate that reads company.UserTables again,
                    // plus the property name.
                    disposables.Add(new DisposeDecriptor() { BaseObject = usertables, GetOriginSAPValueMethod = () => company.UserTables, NameProperty = nameof(UserTables) });
                }
                return usertables;
            }
        }

        public bool XMLAsString
        {
            get => company.XMLAsString;
            set => company.XMLAsString = value;
        }

        public BoXmlExportTypes XmlExportType
        {
            get => Wrapper.Wrapper.ConvertEnum<BoXmlExportTypes>(company.XmlExportType);
            set => company.XmlExportType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoXmlExportTypes>(value);
        }

        /// <summary>
        /// Read-only, taken live from the company object on every read.
        /// </summary>
        public bool InTransaction => company.InTransaction;

        public string DbUserName
        {
            get => company.DbUserName;
            set => company.DbUserName = value;
        }
    }
}
