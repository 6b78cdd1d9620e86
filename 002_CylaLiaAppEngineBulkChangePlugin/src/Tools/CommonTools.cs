/*
 * Converts enums to and from their stored codes, turns row XML into dynamic objects, computes and
 * compares MD5 hex digests, and sends SAP Business One internal messages. GetYesNoTypeForDB relies
 * on GetAttributeCodeFromEnum. A hash instance from CreateMd5Hash is passed to GetMd5Hash, and
 * VerifyMd5Hash recomputes the digest through GetMd5Hash before comparing.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using System.Reflection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;

using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using static CylaLia.AppEngine.BulkChangePlugin.Helper.ProcessForceAPIFieldDictionaryFacade;
using System.Security.Cryptography;
using CylaLia.AppEngine.Base.Infrastructure.Security;

namespace CylaLia.AppEngine.BulkChangePlugin.Tools
{
    public class CommonTools : ICommonTools
    {
        public string GetAttributeCodeFromEnum<T>(T enumValue) where T : Enum
        {

            // Index 0 throws IndexOutOfRangeException when the enum type carries no EnumType
            // attribute.
            var attributes = enumValue.GetType().GetCustomAttributes(typeof(EnumType), true)[0];

            // Yields the enum's underlying number, boxed; the (int) cast below unboxes it, so it
            // succeeds only for int-backed enums.
            var value = Convert.ChangeType(enumValue, enumValue.GetTypeCode());

            return ((EnumType)attributes).getString((int)value);
        }

        public string GetYesNoTypeForDB(bool yesNo)
        {
            var yesNoType = yesNo ? YesNoType.Yes : YesNoType.No;
            return GetAttributeCodeFromEnum(yesNoType);
        }

        public object XmlToObject(string xml)
        {
            // Every "row" element at any depth becomes one ExpandoObject, and each child element
            // becomes a string member named by its local name. A duplicate column name in one row
            // makes Add throw. No rows gives an empty list, returned typed as object.
            var xdoc = XDocument.Parse(xml);
            var ObjectList = new List<dynamic>();
            xdoc.Descendants("row").ToList().ForEach(row =>
            {
                IDictionary<string, dynamic> innerObject = new ExpandoObject();
                row.Elements().ToList().ForEach(column =>
                {
                    innerObject.Add(column.Name.LocalName, column.Value);
                });

                ObjectList.Add(innerObject);
            });


            return ObjectList;
        }

        public MD5 CreateMd5Hash()
        {
            return MD5.Create();
        }
        public string GetMd5Hash(MD5 md5Hash, string input)
        {
            // The input is hashed as UTF-8 bytes.
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" writes each byte as two lowercase hex digits, e.g. 0x0A becomes "0a", so
                // the 16-byte digest becomes 32 characters.
                sBuilder.Append(data[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }

        public bool VerifyMd5Hash(MD5 md5Hash, string input, string hash)
        {
            string hashOfInput = GetMd5Hash(md5Hash, input);
            // Ordinal, case-insensitive comparison, so an uppercase stored digest still matches
            // the lowercase one built above.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;
            if (comparer.Compare(hashOfInput, hash) == 0) return true;
            else return false;
        }

        /// <summary>
        /// Sends the user (its internal key) an internal SAP Business One message through the DI API's Messages,
        /// from the session's company.
        /// </summary>
        public void SendUserSAPB1Alert(Session session, int userSign, string header, string message)
        {
            // The user is looked up by internal key only to get the UserCode that the recipient
            // line needs; an unknown key throws before any message is built.
            var company = session.GetCompany<IProcessForceCompany>().SapCompany;
            var user = (SAPbobsCOM.Users)company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUsers);
            if (!user.GetByKey(userSign))
                throw new Exception($"User {userSign} not found");

            var msg = (SAPbobsCOM.Messages)company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oMessages);
            msg.Subject = header;
            msg.MessageText = message;
            msg.Recipients.Add();
            msg.Recipients.SetCurrentLine(0);
            msg.Recipients.UserCode = user.UserCode;
            msg.Recipients.NameTo = user.UserCode;
            msg.Recipients.SendInternal = SAPbobsCOM.BoYesNoEnum.tYES;
            // A nonzero result from Add means failure, and the company's last error text becomes
            // the exception message.
            if (msg.Add() != 0)
                throw new Exception(company.GetLastErrorDescription());
        }

    }
}
