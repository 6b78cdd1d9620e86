/*
 * Loads a user-defined object (UDO) by key and fills the bean from XML. The XML comes from a
 * direct data-layer query when CanWeGetUdoDirectlyFromQuery allows it, and otherwise from the SAP
 * general service. InitializeUdoFromXml20 or InitializeUdoFromXml10 then parses it, chosen by
 * NewMechanism. After loading, the bean's originalCode, SupportedMethod and RaiseEvents are set
 * for later saving. Helpers build general-service key parameters and copy form user data source
 * values into properties by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using CylaLia.Core;
using CylaLia.Core.UI.Disposable;
using CylaLia.Core.Connection;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.UI.Disposable.DataSources;
using CylaLia.Core.UI.Disposable.Form;
using CylaLia.ProcessForce.API.Core.Functional;
using CylaLia.ProcessForce.API.Tools;
using SAPbobsCOM;
using SAPbouiCOM;
using CylaLia.Core.UI;
using Newtonsoft.Json.Linq;
using StructureMap;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean
    {
        #region IUDOBean Members

        #region GetByKey

        /// <summary>
        /// Returns 0 on success; any failure surfaces as an exception from the loading or parsing
        /// calls, not as another return code.
        /// </summary>
        public virtual int GetByKey(string key)
        {
            int result;
            XDocument x = null;

            UDOLogManager.GetLastLogEntry(this,key);

            if (CanWeGetUdoDirectlyFromQuery())
            {
                x = GetXmlFromDataLayerService(key);
            }
            else
            {
                x = GetXmlFromSAPService(key);
            }

            if (NewMechanism)
            {
                InitializeUdoFromXml20(x);
            }
            else
            {
                InitializeUdoFromXml10(x);
            }

            // The loaded key: Update finds a master-data record under it (documents go by DocEntry).
            originalCode = key;
            SupportedMethod = SupporteMethod.Update;
            RaiseEvents = true;
            result = 0;

            return result;
        }
        #endregion

        #region GetByKey
        /// <summary>
        /// Loads one numbered instance of the record. It works only on the data-layer path and
        /// otherwise throws a translated message.
        /// </summary>
        public virtual int GetByKey(string key, int instanceNumber)
        {
            int result;
            XDocument x = null;

            UDOLogManager.GetLastLogEntry(this,key);

            if (CanWeGetUdoDirectlyFromQuery())
            {
                x = GetXmlFromDataLayerService(key, instanceNumber);
            }
            else
            {
                // No general-service path exists for instance loading, so this stops before any
                // parsing or state change.
                throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_FunctionOnlyInDLEnabled"));
            }

            if (NewMechanism)
            {
                InitializeUdoFromXml20(x);
            }
            else
            {
                InitializeUdoFromXml10(x);
            }

            // Only documents record the key here; for master data, originalCode keeps whatever
            // value it already had.
            if (DocumentType == UDOTypes.Document)
            {
                originalCode = key;
            }
            // Marks the bean as History, unlike the one-argument overload, which marks it for
            // Update.
            SupportedMethod = SupporteMethod.History;
            RaiseEvents = true;
            result = 0;

            return result;
        }
        #endregion

        /// <summary>
        /// The XML returned by BulkUdoConverter is passed through NormalizeTimesOnlyXML before the
        /// same document is returned.
        /// </summary>
        private XDocument GetXmlFromDataLayerService(string key,int instanceNumber)
        {
            var xml = BulkUdoConverter.GetXml(this.Token, this, key, instanceNumber);
            NormalizeTimesOnlyXML(xml);
            return xml;
        }

        /// <summary>
        /// Builds key parameters for the general service named by UDOCode, using this bean's GetKey
        /// value. Documents are keyed by DocEntry and all other types by Code.
        /// </summary>
        private SAPbobsCOM.GeneralDataParams getParams()
        {
            var companyService = ConnectionHolder.GetCompany(this.Token).GetCompanyService();

            var generalService = companyService.GetGeneralService(this.UDOCode);
            SAPbobsCOM.GeneralDataParams generalParam = generalService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as SAPbobsCOM.GeneralDataParams;

            try
            {
                var type = GetType();

                if (this.DocumentType == UDOTypes.Document)
                {
                    generalParam.SetProperty("DocEntry", this.GetKey());
                }
                else
                {
                    generalParam.SetProperty("Code", this.GetKey());
                }

                return generalParam;
            }
            finally
            {
                Memory.ReleaseComObject(companyService);
                Memory.ReleaseComObject(generalService);
            }
        }

        /// <summary>
        /// For each entry, the dictionary key names the user data source and the value is the
        /// property to fill. The text is trimmed and converted with the invariant culture, so "1.5"
        /// parses as one and a half under any locale.
        /// </summary>
        private void ReadDynamicPropertiesFromHeader(DisposableForm form, Dictionary<string, PropertyInfo> props)
        {
            DisposableUserDataSources uds = form.DataSources.UserDataSources;
            foreach (var prop in props)
            {
                DisposableUserDataSource ud_val = null; ;
                try
                {
                    ud_val = uds.Item(prop.Key);
                    prop.Value.SetValue(this, Convert.ChangeType(ud_val.ValueEx.Trim(), prop.Value.PropertyType, System.Globalization.CultureInfo.InvariantCulture), null);
                }
                catch
                {
                        throw new UDOException(
                                   String.Format("Error While Reading UDS from Form Header {0}, {1}", prop.Key, prop.Value.Name),
                                   this.UDOCode);
                }
                finally
                {
                    // Runs even when Item threw and ud_val is still null.
                    Memory.ReleaseComObject(ud_val);
                }
            }
        }
        /// <summary>
        /// Same mapping for a raw SAPbouiCOM form. Convert.ChangeType here uses the current
        /// culture, so numbers and dates may parse differently than in the DisposableForm overload.
        /// </summary>
        private void ReadDynamicPropertiesFromHeader(SAPbouiCOM.Form frm, Dictionary<string, PropertyInfo> props)
        {
            SAPbouiCOM.UserDataSources uds = frm.DataSources.UserDataSources;
            foreach (var prop in props)
            {
                SAPbouiCOM.UserDataSource ud_val = null; ;
                try
                {
                    ud_val = uds.Item(prop.Key);
                    prop.Value.SetValue(this, Convert.ChangeType(ud_val.Value.Trim(), prop.Value.PropertyType), null);
                }
                catch
                {
                        throw new UDOException(
                                    String.Format("Error While Reading UDS from Form Header {0}, {1}", prop.Key, prop.Value.Name),
                                    this.UDOCode);
                }
                finally
                {
                    Memory.ReleaseComObject(ud_val);
                }
            }

        }
        #endregion IUDOBean Members
    }
}
