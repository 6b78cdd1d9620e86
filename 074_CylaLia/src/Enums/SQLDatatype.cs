/*
 * Three SQL data type kinds, coded 1 to 3.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum SQLDatatype
    {
        Character = 1,

        Integer = 2,

        Numeric = 3
    }
}
