/*
 * Reads raw barcode data from a ScannerPlaceholder with a BarcodeDecoder and writes the results
 * into the placeholder's business item. ScannerCustomFields matches each recognized identification
 * key to serialization template attributes by U_GS1Dsc. It trims, date-parses or query-validates
 * each value, stores it under the attribute code, then settles SerialNumber from UNP data or the
 * decoder's serial. SUScanner turns SSCC scans into a nesting of packs in the first child list,
 * tracking the current pack in Header["SSCC"]. Both methods write Header["ScannedSSCC"], each
 * setting it for its own kind of scan.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using CylaLia.Base.Serialization.Extensions;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.Placeholders;


using Microsoft.CSharp.RuntimeBinder;
using System.Globalization;
using CylaLia.Base.CustomQuery;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using CylaLia.Base.Extensions;
using CylaLia.Barcode.Decoder;
using CylaLia.Base.Packaging;
using CylaLia.Base.Session;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using Newtonsoft.Json;

using CylaLia.WebAPI.Model;

namespace CylaLia.Base.Serialization
{
    public partial class SerializationDocument
    {

        private void ScannerCustomFields(WMSConnection conn, BarcodeDecoder decoder, WMSSession wmsSesion, ScannerPlaceholder scannerData)
        {
            var businessItem = scannerData.BusinessItem;
            // Cleared here because SUScanner sets it to true on an SSCC scan, and a non-SSCC scan
            // must not inherit that flag.
            businessItem.Header["ScannedSSCC"] = false;
            // The item and revision's template attributes decide which decoded keys are kept; keys
            // with no matching attribute are ignored.
            List<SerializationTemplateAttribute> templateOptions = SerializationExtensions.Manager.GetSerializationTemplateAttributes(conn, wmsSesion, businessItem["ItemCode"], businessItem["RevisionCode"]);
            // Holds the codes of attributes that feed the serial number, so they can be
            // overwritten with the UNP-derived serial after decoding.
            List<string> topAttributeCodes = new List<string>();

            // Once any matched attribute has a positive U_UNPSequence this stays true, so it
            // affects only attributes processed after that point and the final serial selection.
            bool useUNPData = false;
            #region Decoding
            decoder.Parse(scannerData.ScannerData.RawData);

            // With no recognized keys, the whole raw string is registered under an empty key, so
            // only attributes whose U_GS1Dsc is empty pick up the scan.
            if (decoder.RecognizedIdentificationKeys.Count() == 0)
            {
                decoder.RecognizedIdentificationKeys.Add("", decoder.RawData);
            }

            foreach (var ideKey in decoder.RecognizedIdentificationKeys)
            {
                // Matching ignores case, and one key can feed several attributes.
                foreach (var serializationTemplateAttribute in templateOptions.Where(x => x.U_GS1Dsc.Equals(ideKey.Key, StringComparison.InvariantCultureIgnoreCase)))
                {
                    if (serializationTemplateAttribute.U_UNPSequence > 0)
                        useUNPData = true;
                    bool trimmed = false;
                    // Both positions must be non-zero to trim; otherwise the full key value is
                    // used below.
                    if ((serializationTemplateAttribute.U_TrimFrom != 0 && serializationTemplateAttribute.U_TrimTo != 0))
                    {

                        // Trim positions are 1-based and inclusive, so From=3, To=8 takes six
                        // characters starting at index 2; the value must therefore be at least
                        // To characters long.
                        int? trimLenth = serializationTemplateAttribute.U_TrimTo;
                        // When the value is shorter than To, trimmed stays false and the untrimmed
                        // path stores the whole value instead.
                        if (trimLenth <= decoder.GetIdentificationKeyValue(ideKey.Key).Count())
                        {
                            if (serializationTemplateAttribute.U_DataType.Equals("D", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // A trimmed value matching neither date format leaves the
                                // attribute unchanged and raises no error.
                                var dateTrim = decoder.GetIdentificationKeyValue(ideKey.Key).Substring(serializationTemplateAttribute.U_TrimFrom.Value - 1, serializationTemplateAttribute.U_TrimTo.Value - serializationTemplateAttribute.U_TrimFrom.Value + 1);
                                DateTime dateValue;
                                if (DateTime.TryParseExact(dateTrim, new string[] { "yyyyMMdd", "yyMMdd" }, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out dateValue))
                                    businessItem[serializationTemplateAttribute.U_AttributeCode] = dateValue;
                            }
                            else
                            {
                                // Example: value "AB12345678", From=3, To=6 gives Substring(2, 4)
                                // = "1234".
                                var newValue = decoder.GetIdentificationKeyValue(ideKey.Key).Substring(serializationTemplateAttribute.U_TrimFrom.Value - 1, serializationTemplateAttribute.U_TrimTo.Value - serializationTemplateAttribute.U_TrimFrom.Value + 1);
                                if (serializationTemplateAttribute.U_UseSQLQuery != null && serializationTemplateAttribute.U_UseSQLQuery.Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    var properties = SerializationExtensions.Manager.GetTemplateData(conn, businessItem);
                                    // A value rejected by the attribute's configured query throws
                                    // a translated exception, leaving earlier attributes from this
                                    // scan already written to the item.
                                    if (!CustomQueryManager.Manager.ValidScannerValue(newValue, conn, serializationTemplateAttribute.U_SQLQuery, businessItem, null, null, properties, false))
                                        throw new Exception(conn.Translator().Translate($"Invalid value for {serializationTemplateAttribute.U_AttributeCode}"));
                                }

                                businessItem[serializationTemplateAttribute.U_AttributeCode] = newValue;
                            }
                            // Set only after a successful trim, so the fallback below runs exactly
                            // when trimming was off or the value was too short.
                            trimmed = true;
                        }
                    }
                    if (!trimmed)
                    {
                        if (serializationTemplateAttribute.U_DataType.Equals("D", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The untrimmed path uses the same formats; a non-date value again
                            // leaves the attribute untouched.
                            var dateTrim = decoder.GetIdentificationKeyValue(ideKey.Key);
                            DateTime dateValue;
                            if (DateTime.TryParseExact(dateTrim, new string[] { "yyyyMMdd", "yyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateValue))
                                businessItem[serializationTemplateAttribute.U_AttributeCode] = dateValue;

                        }
                        else
                        {
                            var newValue = decoder.GetIdentificationKeyValue(ideKey.Key);
                            if (serializationTemplateAttribute.U_UseSQLQuery != null && serializationTemplateAttribute.U_UseSQLQuery.Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                            {
                                var properties = SerializationExtensions.Manager.GetTemplateData(conn, businessItem);
                                if (!CustomQueryManager.Manager.ValidScannerValue(newValue, conn, serializationTemplateAttribute.U_SQLQuery, businessItem, null, null, properties, false))
                                    throw new Exception(conn.Translator().Translate($"Invalid value for {serializationTemplateAttribute.U_AttributeCode}"));
                            }
                            businessItem[serializationTemplateAttribute.U_AttributeCode] = newValue;
                        }
                    }
                    // Attributes sourced from the serial details' U_SN field are the ones that
                    // carry the serial number.
                    if (serializationTemplateAttribute.U_DataSource.Equals("SerialDetails", StringComparison.CurrentCultureIgnoreCase) && serializationTemplateAttribute.U_SourceField.Equals("U_SN", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Because useUNPData reflects only attributes handled so far, a serial
                        // attribute met before any UNP attribute still writes SerialNumber here;
                        // the UNP branch below overwrites it later.
                        if (!useUNPData)
                            businessItem["SerialNumber"] = decoder.GetIdentificationKeyValue(ideKey.Key);
                        topAttributeCodes.Add(serializationTemplateAttribute.U_AttributeCode);
                    }
                }
            }
            #endregion Decoding
            #region UNPSetup
            // In UNP mode the serial is rebuilt from the item's attribute values and replaces
            // SerialNumber even when empty; the serial attributes are updated only for a non-empty
            // result.
            if (useUNPData)
            {
                var serialNumber = SerializationExtensions.Manager.SerialNumberFromUNPID(businessItem, templateOptions);
                businessItem["SerialNumber"] = serialNumber;
                if (!string.IsNullOrEmpty(serialNumber))
                    foreach (var attributeCode in topAttributeCodes)
                    {
                        businessItem[attributeCode] = serialNumber;
                    }
            }
            else
            {
                // Otherwise the decoder's own serial wins over any value set in the loop, but only
                // when it is non-empty.
                string sn = decoder.GetSerial();
                if (!String.IsNullOrEmpty(sn))
                    businessItem["SerialNumber"] = sn;
            }
            #endregion UNPSetup
        }

        /// <summary>
        /// Assumes Childs[0] exists and that every entry in its list carries an SSCC property.
        /// </summary>
        private void SUScanner(BarcodeDecoder decoder, ScannerPlaceholder scannerData)
        {

            var businessItem = scannerData.BusinessItem;
            decoder.Parse(scannerData.ScannerData.RawData);
            // When no SSCC is found, the item is left unchanged.
            string sscc = decoder.GetSUSSCC();

            if (!String.IsNullOrEmpty(sscc))
            {
                businessItem.Header["ScannedSSCC"] = true;
                // The first SSCC on an empty header becomes the root pack: no parent, LayerId 0
                // and an unindented ShowSSCC.
                if (String.IsNullOrEmpty(businessItem.Header["SSCC"]))
                {
                    businessItem.Header["SSCC"] = sscc;
                    var childSSccPack = new SubBusinessItemContainer();
                    childSSccPack["SSCC"] = sscc;
                    childSSccPack["ShowSSCC"] = sscc;
                    childSSccPack["ParentSSCC"] = "";
                    childSSccPack["MaxPackSize"] = 0;
                    childSSccPack["Reuse"] = false;
                    childSSccPack["LayerId"] = 0;
                    businessItem.Childs[0].Properties.Add(childSSccPack);
                    return;

                }

                // Rescanning a pack already in the list closes it: the header returns to that
                // pack's ParentSSCC and the entry is handed to SSCCRemoveSUChild.
                if (businessItem.Childs[0].Properties.Exists(prp => prp.Properties["SSCC"].Equals(sscc, StringComparison.InvariantCultureIgnoreCase)))
                {
                    var prt = businessItem.Childs[0].Properties.First(prp => prp.Properties["SSCC"].Equals(sscc, StringComparison.InvariantCultureIgnoreCase));

                    businessItem.Header["SSCC"] = prt["ParentSSCC"];
                    businessItem.Header["ScannedSSCC"] = false;
                    SSCCRemoveSUChild(businessItem.Childs[0].Properties, sscc);
                    return;
                }
                else
                {
                    string currentSSCC = businessItem.Header.GetValue<string>("SSCC");
                    // Current depth is the number of whitespace characters in the current pack's
                    // ShowSSCC; First throws if the header SSCC has no entry in the list.
                    int shiftLeftIndex = businessItem.Childs[0].Properties.First(prp => prp.Properties["SSCC"].Equals(currentSSCC, StringComparison.InvariantCultureIgnoreCase)).Properties.GetValue<string>("ShowSSCC").Count(char.IsWhiteSpace);
                    var newShowSSCC = sscc;
                    // The do-while adds depth + 1 spaces, so a child of the unindented root gets
                    // one leading space and its child gets two.
                    do
                    {
                        newShowSSCC = " " + newShowSSCC;
                        shiftLeftIndex--;
                    } while (shiftLeftIndex >= 0);

                    var newSubSSCC = new SubBusinessItemContainer();
                    newSubSSCC["SSCC"] = sscc;
                    newSubSSCC["ParentSSCC"] = businessItem.Header["SSCC"];
                    newSubSSCC["ShowSSCC"] = newShowSSCC;
                    newSubSSCC["MaxPackSize"] = 0;
                    newSubSSCC["Reuse"] = false;
                    // LayerId is the list count before the add, a running index rather than the
                    // nesting depth.
                    newSubSSCC["LayerId"] = businessItem.Childs[0].Properties.Count(); ;
                    businessItem.Childs[0].Properties.Add(newSubSSCC);
                }
                // The new pack becomes current, so the next new SSCC is nested beneath it.
                businessItem.Header["SSCC"] = sscc;
            }
        }


    }
}
