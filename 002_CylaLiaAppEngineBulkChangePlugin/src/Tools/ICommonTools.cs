using System;
using System.Security.Cryptography;
using CylaLia.AppEngine.Base.Infrastructure.Security;

namespace CylaLia.AppEngine.BulkChangePlugin.Tools
{
    public interface ICommonTools
    {
        string GetAttributeCodeFromEnum<T>(T enumValue) where T : Enum;
        string GetYesNoTypeForDB(bool yesNo);
        object XmlToObject(string xml);
        MD5 CreateMd5Hash();
        string GetMd5Hash(MD5 md5Hash, string input);
        bool VerifyMd5Hash(MD5 md5Hash, string input, string hash);

        /// <summary>Sends the SAP Business One user (by its internal key) an internal message.</summary>
        void SendUserSAPB1Alert(Session session, int userSign, string header, string message);
    }
}
