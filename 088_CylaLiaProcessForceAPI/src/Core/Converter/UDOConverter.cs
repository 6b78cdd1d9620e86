/*
 * Gates a bean on the logged-in user's licence before it is used: the bean's UDO code is
 * registered with the permissions manager once, using the licence level from its type's attribute,
 * and the user is then checked against that code with the bean's token. Only when the check passes
 * is the bean initialised and handed back.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Core.Converter
{
    internal class UDOConverter<T> where T : IUDOBean
    {
        public T Convert(T bean)
        {
            try
            {
                // The bean must derive from UDOBean, because its UDO code and Init come from that
                // type.
                UDOBean udoBean = bean as UDOBean;
                Type t = bean.GetType();
                string udoCode = udoBean.UDOCode;
                if (!CylaLia.Core.Licencing.PermissionsManager.IsDIObjectRegistered(udoCode))
                {
                    // Passing false reads only attributes declared on the bean's runtime type; the
                    // first RequireLicence found sets the minimum licence, and a type without one
                    // is left unregistered.
                    foreach (Attribute atr in t.GetCustomAttributes(false))
                    {
                        if (atr is CylaLia.Core.DI.Attributes.RequireLicence)
                        {
                            CylaLia.Core.Licencing.PermissionsManager.RegisterDIObject(udoCode, (atr as CylaLia.Core.DI.Attributes.RequireLicence).MinimumLicenceRequired);
                            break;
                        }
                    }
                }
                // Registration comes first so this check sees the code's licence requirement; any
                // result other than NoPF or NoSAP lets the bean through to Init.
                CylaLia.Core.Licencing.MissingLicenseType errorLevel = CylaLia.Core.Licencing.PermissionsManager.IsCurrentlyLoggedUserDIAllowed(udoCode, bean.Token);

                if (errorLevel == CylaLia.Core.Licencing.MissingLicenseType.NoPF)
                    throw new CylaLia.Core.Licencing.NoLicenceException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_NoProperUserLicence"));


                if (errorLevel == CylaLia.Core.Licencing.MissingLicenseType.NoSAP)
                    throw new CylaLia.Core.Licencing.NoLicenceException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_UserDoNotHaveCorrespondingSapLicenceAssigned"));
                udoBean.Init();
                return bean;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<string> FieldNames(SAPbobsCOM.GeneralData data)
        {
            try
            {
                data.ToXMLString();
                data.GetXMLSchema();
                List<string> result = new List<string>();
                return result;
            }
            catch
            {
                throw;
            }
        }
    }
}
