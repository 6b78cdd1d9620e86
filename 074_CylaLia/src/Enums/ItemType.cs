/*
 * Four item kinds coded 1 to 4, with None at 4.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ItemType
    {
        Tool = 1,

        Part = 2,

        Meter = 3,

        None = 4
    }
}
