/*
 * Holds the SapUsername and SapPasswordCrypt values parsed from the GetTerminalUser reply.
 */
using System.Security.Cryptography;
namespace CylaLia.License.Client.Models
{
    public class HttpSapUser
    {
      
        public string SapUsername;

        public string SapPasswordCrypt;


    }
}
