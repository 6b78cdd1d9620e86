/*
 * Builds a serial number by joining scanned identification values in attribute sequence order, and
 * moves serial numbers of serialized items to a line's target location when its base bin differs.
 * The two methods share no state; bin moves go through Manager.ChangeBinCode, once per serial
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Tools.Extensions;

namespace CylaLia.Base.Serialization.Extensions
{
    public partial class SerializationExtensions
    {
        public string SerialNumberFromUNPIDScanner(Dictionary<string, string> recognizedIdentificationKeys, List<SerializationTemplateAttribute> attributes)
        {
            // Attributes with a null or non-positive sequence are dropped, and the sorting fixes
            // the join order: sequences 2 and 1 put the value for 1 first.
            var attrs = attributes.Where(atrr => atrr.U_UNPSequence != null && atrr.U_UNPSequence > 0)
                .OrderBy(attr => attr.U_UNPSequence)
                .ToList();
                
            var serialNumber = new StringBuilder();
            foreach (var attribute in attrs)
            {
                // Keys missing from the scan are skipped, so the result can be partial or empty.
                if(recognizedIdentificationKeys.ContainsKey(attribute.U_GS1Dsc))
                {
                    var value = recognizedIdentificationKeys[attribute.U_GS1Dsc];
                    serialNumber.Append(value);
                }
                
            }
            
            return serialNumber.ToString();
        }
        
        public void ChangeBinCodes(ServiceLayer.ServiceLayerConnection slConn, BusinessItem value, WMSConnection conn)
        {
            if (!conn.IsSerializationInstalled)
                return;
        
            var serializedItems = value.Childs.Where(k => k.Id.Equals("Items"));

            // Only the first child with Id "Items" is processed.
            var itemsContainer = serializedItems.FirstOrDefault();
            if (itemsContainer == null)
                return;

            foreach (var serializedItem in itemsContainer.Properties)
            {
                if (!conn.IsSerializedItem(serializedItem.Properties.GetValue<string>("ItemCode")))
                    continue;
                // Lines without a BaseBinAbs property are left out, so their serial numbers are
                // never moved.
                var serialLines = serializedItem.SubLines.Where(f => f.Properties.Exists(u => u.Name.Equals("BaseBinAbs")))
                    .ToList();
                serialLines.ForEach(k =>
                {
                    // A line whose base bin code already equals its Location is skipped; otherwise
                    // each serial number's SN is moved to that Location.
                    if (conn.BinCode(k.GetValue<int>("BaseBinAbs")).Equals(k.GetValue<string>("Location")))
                        return;
                    k.SerialNumbers.ForEach(i =>
                    {
                        Manager.ChangeBinCode(slConn, i.GetValue<string>("SN"), k.GetValue<string>("Location"));
                    });
                });
            }
        }

    }
}
