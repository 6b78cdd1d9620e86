/*
 * Exposes part of a SAPbobsCOM user default groups object through the wrapper's own types. Plain
 * values pass straight through to the underlying COM object held in userdefaultgroups. Enum values
 * are converted in both directions between SAPbobsCOM enums and the wrapper enums of the same
 * name. Child objects are wrapped on first read, cached in a field and recorded in the disposables
 * list with a way to reread their source.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class UserDefaultGroupsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.UserDefaultGroups, CylaLia.BaseLayer.IBaseSap
    {
        #region Properties
        public BoYesNoEnum UseWarehouseAddressinAPD
        {
            get
            {
                // ConvertEnum maps the SAPbobsCOM value to the wrapper enum here, and the setter
                // maps the other way, so callers never handle the COM enum type.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((userdefaultgroups.UseWarehouseAddressinAPD));
            }
            set
            {
                userdefaultgroups.UseWarehouseAddressinAPD = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public DefaultCreditCards DefaultCreditCards
        {
            get
            {
                // The wrapper is built only while the cached field is null, so later reads return
                // the same instance and only one descriptor is added for it.
                if (defaultcreditcards == null)
                {
                    defaultcreditcards = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DefaultCreditCards>(userdefaultgroups.DefaultCreditCards, this);
                    // The descriptor stores the wrapper, the property name and a lambda that reads
                    // userdefaultgroups.DefaultCreditCards again each time it is called, not a
                    // copy taken now.
                    disposables.Add(new DisposeDecriptor() { BaseObject = defaultcreditcards, GetOriginSAPValueMethod = () => userdefaultgroups.DefaultCreditCards, NameProperty = "DefaultCreditCards" });
                }
                return defaultcreditcards;
            }
        }

        public DefaultDocuments DefaultDocuments
        {
            get
            {
                if (defaultdocuments == null)
                {
                    defaultdocuments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DefaultDocuments>(userdefaultgroups.DefaultDocuments, this);
                    // The same lazy pattern as DefaultCreditCards: one wrapper and one descriptor
                    // for DefaultDocuments.
                    disposables.Add(new DisposeDecriptor() { BaseObject = defaultdocuments, GetOriginSAPValueMethod = () => userdefaultgroups.DefaultDocuments, NameProperty = "DefaultDocuments" });
                }
                return defaultdocuments;
            }
        }
        public int BPLID
        {
            get
            {
                // The int goes through unchanged, with no range check in this layer.
                return userdefaultgroups.BPLID;
            }
            set
            {
                userdefaultgroups.BPLID = value;
            }
        }
        public BoYesNoEnum AssetInDoc
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((userdefaultgroups.AssetInDoc));
            }
            set
            {
                userdefaultgroups.AssetInDoc = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public string DefaultPTICode
        {
            get
            {
                // The string is passed as is, with no trimming or validation here.
                return userdefaultgroups.DefaultPTICode;
            }
            set
            {
                userdefaultgroups.DefaultPTICode = value;
            }
        }
        public BoSuppLangs LanguageCode
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoSuppLangs>((userdefaultgroups.LanguageCode));
            }
            set
            {
                userdefaultgroups.LanguageCode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSuppLangs>(value);
            }
        }
        public DefaultPTICodes DefaultPTICodes
        {
            get
            {
                if (defaultpticodes == null)
                {
                    defaultpticodes = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DefaultPTICodes>(userdefaultgroups.DefaultPTICodes, this);
                    // The same lazy pattern again; this is the third child object with its own
                    // cached field and descriptor.
                    disposables.Add(new DisposeDecriptor() { BaseObject = defaultpticodes, GetOriginSAPValueMethod = () => userdefaultgroups.DefaultPTICodes, NameProperty = "DefaultPTICodes" });
                }
                return defaultpticodes;
            }
        }

        #endregion
    }
}
