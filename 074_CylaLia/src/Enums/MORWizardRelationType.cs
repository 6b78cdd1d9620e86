/*
 * Direct and Indirect relation codes, 1 and 2.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MORWizardRelationType
    {
        Direct = 1,

        Indirect = 2
    }
}
