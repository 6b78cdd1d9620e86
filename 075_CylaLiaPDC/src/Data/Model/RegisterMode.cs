/*
 * Four modes; InProgress is value 0 and therefore the default.
 */
namespace CylaLia.PDC.Data.Model
{
    public enum RegisterMode
    {
        InProgress, Compleated, NotStarted, RegisterAndCompleate
    }
}
