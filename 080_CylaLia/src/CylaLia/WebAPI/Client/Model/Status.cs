/*
 * An error code and a message; the attribute declares ErrorCode.None as Code's default.
 */
using System.ComponentModel;

namespace CylaLia.WebAPI.Client.Model
{
    public class Status
    {
        [DefaultValue(ErrorCode.None)]
        public ErrorCode Code { get; set; }
        public string Message { get; set; }
    }
}
