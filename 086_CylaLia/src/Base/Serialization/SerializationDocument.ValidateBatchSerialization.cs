/*
 * Checks one serial number entry on a business item by rejecting an empty serial, then running it
 * through PreparingSerialNumberModelSave with the item's template attributes and returning "Ok" or
 * that helper's message.
 */
using CylaLia.AppEngine.SerializationPlugin.Models;
using CylaLia.AppEngine.SerializationPlugin.Models.Models;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.Base.Extensions;
using CylaLia.Base.Serialization.Extensions;
using CylaLia.Base.Session;
using CylaLia.Connection;
using CylaLia.Server.Tools;
using CylaLia.WebAPI.Model.BusinessItem;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace CylaLia.Base.Serialization
{
    public partial class SerializationDocument
    {
        /// <summary>
        /// Returns plain strings rather than throwing, so callers must compare against "Ok".
        /// </summary>
        public string ValidateBatchSerialization(WMSConnection conn, WMSSession session, BusinessItem value)
        {
            var transactionSerialNumber = new TransactionSerialNumber();
            // This lookup runs before the empty check, so it happens even when the serial is
            // missing.
            var output = SerializationExtensions.Manager.GetSerializationTemplateAttributes(conn, session, value["ItemCode"], value["RevisionCode"]);
            if (string.IsNullOrEmpty(value["SerialNumber"]))
                return "Serial Number can not be empty";
            // A fresh TransactionSerialNumber is filled here for each call.
            string result = PreparingSerialNumberModelSave(transactionSerialNumber, output, value, conn.Translator());
            // The comparison ignores case, so a helper reply of "OK" still comes back as the exact
            // string "Ok".
            if (!result.Equals("Ok", StringComparison.InvariantCultureIgnoreCase))
                return result;
            return "Ok";
        }
    }
}
