/*
 * Three choices; TimeBooking is value 0, so it is the default.
 */
namespace CylaLia.PDC.Data.Model
{
    public enum DownTimeStartAction
    {
        TimeBooking, QtyRegister, Cancel
    }
}
