/*
 * Three states; Created comes first, so it is the default value.
 */
namespace CylaLia.PDC.Data.Model
{
    public enum ModelStatus
    {
        Created, Initialized, NotInitialized
    }
}
