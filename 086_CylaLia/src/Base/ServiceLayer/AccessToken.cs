/*
 * Holds the token fields deserialized from the JSON returned by the Token endpoint.
 */
namespace CylaLia.Base.ServiceLayer
{
    public class AccessToken
    {
        public string Access_Token { get; set; }
        public string Token_Type { get; set; }
        public long Expires_In { get; set; }
    }
}
