/*
 * Shared process options plus the code of a storage unit and a status string.
 */
namespace CylaLia.WMS.API.Services.SUAction.Options
{
    public class ChangeSUStatusOptions : ProcessOptions
    {
        public string Code { get; set; }
        public string Status { get; set; }
    }
}
