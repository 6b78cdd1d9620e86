/*
 * Declares an enum of four values, with None first and so the default.
 */
namespace CylaLia.WebAPI.Client.Model
{
    public enum ErrorCode { None, ServerError, clientError, Break }
}
