using System;
using System.Collections.Generic;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.SAP;
using CylaLia.WMS.API.BusinessObjects;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// The WMS installation of the test company (its installer's storage-unit, packaging, SSCC-definition and code-counter
    /// tables, 085) through Core2's setup on a DI connection of the test's own, before the host's sign-in (as 046's tests
    /// do): the receipt's storage units (CT_WMS_OSTU) are stored in them, the SSCC generator reads the others.
    /// </summary>
    internal static class WmsInstallation
    {
        private static readonly HashSet<string> Installed = new HashSet<string>();

        public static void Install(PluginHostFixture host)
        {
            lock (Installed)
            {
                if (!Installed.Add(host.CompanyDB)) return;
                TransactionManager.SetTransactionIvoker(new TransactionInvoker());
                if (CylaLiaBaseLayer.Loader == null) CylaLiaBaseLayer.Loader = new SAPDIAPILoader();
                // the SLD server the sign-in names: the host takes over this DI connection
                var company = new CoreCompany
                {
                    SLDServer = "sld", Server = PluginHostFixture.Server, CompanyDB = host.CompanyDB, UserName = PluginHostFixture.UserName,
                    Password = PluginHostFixture.Password, ServerType = BoDataServerTypes.dst_HANADB, Language = BoSuppLangs.ln_English,
                };
                var connected = company.Connect();
                if (!connected.Success) throw new InvalidOperationException(connected.ToString());
                var ns = typeof(CylaLia.WMS.Database.Definitions.SSCCDefinitionObject).Namespace;
                var setup = new CylaLia.Core2.DI.Setup.UDO.Setup(company.Token, new List<ICustomField>(), false, typeof(WmsInstallation).Assembly, ns, ns, ns, ns, ns);
                setup.BaseLibInformation = WMSBaseInfo.Manager;
                setup.IsUpdateRequiredNew(true);
                setup.Update();
            }
        }
    }
}
