/*
 * Members asCRReport, asMenuItem and asEFMItem take implicit values 0, 1 and 2, so inserting a
 * member shifts every later value.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TranslationCategoryEnum
    {
        asCRReport,
        asMenuItem,
        asEFMItem
    }
}
