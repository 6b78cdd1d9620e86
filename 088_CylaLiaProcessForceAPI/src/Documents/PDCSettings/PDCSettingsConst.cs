/*
 * Declares an empty class whose only member is a public constructor that does nothing.
 */
namespace CylaLia.ProcessForce.API.Documents.PDCSettings
{
    class PDCSettingsConst
    {
        public PDCSettingsConst()
        {
        }
    }
}
