/*
 * Supplies a new connection factory on request and, on construction, registers SAP connection
 * implementations with SapHelper.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Tools;
using CylaLia.SAP.Tools;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    public class SAPDIAPILoader : LoaderInfo
    {
        public SAPDIAPILoader() : base()
        {
            if (VersionExtensions.GetAssemblyFileVersion<LoaderInfo>() >= new Version("2.10.0.60"))

                LoadDefinitions();
        }

        public override IDIConnection GetConnectionFactory()
        {
            // Each call builds a new factory.
            var connection = new DbConnection.ConnectionFactory();

            return connection;
        }

        private void LoadDefinitions()
        {
            SapHelper.SetImplementations(new ConnectionsSap());
        }
    }
}
