/*
 * Four culture identifiers, written as enum names without hyphens.
 */
namespace CylaLia.LabelPrinting.Manager.ServerInfo.Models
{
    public enum CulturesEnum
    {
        enUS,
        enGB,
        frFR,
        plPL
    }
}
