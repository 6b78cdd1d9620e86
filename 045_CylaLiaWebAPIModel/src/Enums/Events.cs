/*
 * Status and content-kind codes. Unknown and None are zero, so an unset field of either enum reads
 * as them.
 */
namespace CylaLia.WebAPI.Model.Enums
{
    public enum ActionStatus
    {
        Success = 1,
        Error = 2,
        Unknown = 0
    }

    public enum ContentType
    {
        None = 0,
        workflow = 1,
        BusinessItem = 2,
        Message = 3,
        InputForm = 4
    }
}
