/*
 * Verifies a licence document's single enveloped XML signature against an RSA public key given as
 * XML; malformed XML throws, while a missing, repeated or non-matching signature returns false.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace CylaLia.License.Data.Tools
{
    /// <summary>
    /// Checks the enveloped XML signature of a licence file against the vendor's public RSA key.
    /// </summary>
    public static class SignatureManager
    {
        public static bool VerifyXml(string xml, string publicKeyXml)
        {
            // Whitespace is kept because the signed digest covers the text exactly as written.
            var document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml(xml);
            var signatures = document.GetElementsByTagName("Signature");
            if (signatures.Count != 1)
                return false;
            var signedXml = new SignedXml(document);
            signedXml.LoadXml((XmlElement)signatures[0]);
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKeyXml);
                // Checks with the supplied key only, not any key carried inside the signature.
                return signedXml.CheckSignature(rsa);
            }
        }
    }
}
