/*
 * Data layer states: Connected, NotInitialied or NotActive.
 */
namespace CylaLia.Core2.DI.Database
{
    public enum DataLayerState { Connected, NotInitialied, NotActive }
}
