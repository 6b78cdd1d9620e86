/*
 * Overrides both company lookups of AbstractUIDIConnection to return null, so callers of these
 * methods never receive an SAP Business One Company.
 */
using SAPbobsCOM;

namespace CylaLia.Core.Connection
{
    public class MockAddonsConnection:AbstractUIDIConnection
    {
        public override Company GetCompany()
        {
            Company company = null;

            return company;
        }

        protected override Company FindCompany()
        {
            Company company = null;

            return company;
        }
    }
}
