/*
 * Extends a debug session with two UDO schema features on top of the base session's lifecycle
 * hooks. When schema collecting is on, starting the session clears the schema repository kept
 * under the empty-string token, and stopping it serializes that repository to Schema.json in the
 * debug directory. Running mode instead clears this session's token schemas, points the repository
 * path at that same Schema.json and swaps in MockSchemaProvider; stopping it restores
 * DISchemaProvider. The session also registers PostSharp log formatters and adds ProcessForce
 * version lines to the system report.
 */
using CylaLia.Core.Diagnostics;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.ProcessForce.API.Core.Provider;
using CylaLia.ProcessForce.API.Diagnostics.Formatters;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using PostSharp.Patterns.Diagnostics.Formatters;
using PostSharp.Patterns.Formatters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CylaLia.ProcessForce.API.Diagnostics
{
    public class PFDebugSession : DebugSession
    {
        internal bool SchemaCollecting { get; set; }

        public PFDebugSession(string token) : base(token)
        {
        }

        public PFDebugSession(string token, string diagPath) : base(token, diagPath)
        {
        }

        /// <summary>
        /// Returns the same session so the call can be chained; set it before the session starts,
        /// because BeforeStart reads the flag.
        /// </summary>
        public PFDebugSession AddSchemaCollecting(bool _enabled)
        {
            SchemaCollecting = _enabled;
            return this;
        }

        protected override void BeforeStop()
        {
            base.BeforeStop();
            if (SchemaCollecting)
                StopUDoSchemaCollectingData();
        }

        protected override void BeforeStart()
        {
            base.BeforeStart();
            if (SchemaCollecting)
                InitUDoSchemaCollectingData();
        }

        public override void StartRunningMode()
        {
            base.StartRunningMode();
            UnitTestingConstaints.ClearSchemas(Token);
            UnitTestingConstaints.UdoRepresentationRepositoryPath = Path.Combine(DebugDirectory, "Schema.json");
            UDORepresentation.SetSchemaProvider(new MockSchemaProvider());
        }

        public override void StopRuningMode()
        {
            base.StopRuningMode();
            UnitTestingConstaints.ClearSchemas(Token);
            UnitTestingConstaints.UdoRepresentationRepositoryPath = string.Empty;
            UDORepresentation.SetSchemaProvider(new DISchemaProvider());
        }

        protected override void SetAllOptionsOn()
        {
            base.SetAllOptionsOn();
            // Turning on all options also turns on schema collecting, so start and stop will clear
            // and save the schema repository.
            SchemaCollecting = true;
        }

        /// <summary>
        /// Registers log formatters for UDO beans, child bean sequences and bill of materials item
        /// sequences, then lets the base register its own.
        /// </summary>
        protected override void PostSharpRegister()
        {
            FormatterRepository<LoggingFormattingRole>.Register<IEnumerable<IUDOChildBean>>( new EnumerableOfChildBeanFormatter<IUDOChildBean>());
            FormatterRepository<LoggingFormattingRole>.Register<IUDOBean>( new UdoBeanLogingFormatter());
            FormatterRepository<LoggingFormattingRole>.Register<IEnumerable<IBillOfMaterialItems>>( new EnumerableOfChildBeanFormatter<IBillOfMaterialItems>());
            base.PostSharpRegister();
        }

        private void InitUDoSchemaCollectingData()
        {
            // Collecting uses the empty-string token, the same key that
            // StopUDoSchemaCollectingData serializes, not the session's Token.
            UnitTestingConstaints.ClearSchemas(string.Empty);
        }

        private void StopUDoSchemaCollectingData()
        {
            var tokenRepPath = Path.Combine(DebugDirectory, "Schema.json");
            var rep = UDORepresentation.GetRepresentationProvider(string.Empty);
            rep.SerializeRepository(string.Empty, tokenRepPath);
        }

        protected override void AppendSystemInformations(ref StringBuilder results)
        {
            base.AppendSystemInformations(ref results);
            results.AppendLine(string.Format("PF Version :{0}", ProcessForceVersionSettings.DatabaseSetup.AddonVersion));
            results.AppendLine(string.Format("PF Db Version :{0}", ProcessForceVersionSettings.DatabaseSetup.DatabaseVersion));
        }
    }
}
