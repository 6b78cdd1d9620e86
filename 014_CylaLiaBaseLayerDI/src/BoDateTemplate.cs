/*
 * Seven date layout codes, 0 to 6, named by field order.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDateTemplate
    {
        dt_DDMMYY = 0,
        dt_DDMMCCYY = 1,
        dt_MMDDYY = 2,
        dt_MMDDCCYY = 3,
        dt_CCYYMMDD = 4,
        dt_DDMonthYYYY = 5,
        dt_YYMMDD = 6,
    }
}
