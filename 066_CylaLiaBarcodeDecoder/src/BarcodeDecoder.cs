/*
 * Decodes a scanned barcode string into key/value pairs and exposes them to format-specific
 * subclasses. Subclass constructors register the IdentificationKey definitions they recognise. A
 * caller then sets Barcode or passes text to Parse, which clears earlier results, stores RawData
 * and walks the text through ParseString and ReadValue. Recognised values land in
 * RecognizedIdentificationKeys. The GetValue and HasValue overloads read that dictionary either
 * directly by key or through BarcodeEnumsTools, which maps an application identifier to keys for
 * the current Decoder type. The abstract getters let each format decide which keys answer
 * questions such as quantity, batch or customer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using CylaLia.WebAPI.Model;
using NLog;

namespace CylaLia.Barcode.Decoder
{
    public abstract class BarcodeDecoder : IBarcodeDecoder
    {
        
        private Logger _log = LogManager.GetLogger("BarcodeDecoder");
        /// <summary>
        /// Created on first access with thread-safe initialization. It holds one entry per key
        /// found in the last parse, keyed by the key text as it appeared in the barcode, and
        /// compares keys with the dictionary's default case-sensitive comparison.
        /// </summary>
        private Lazy<Dictionary<string, string>> _recognizedIdentificationKeys = new Lazy<Dictionary<string, string>>(true);
        /// <summary>
        /// Filled by subclass constructors; order matters because lookups by name take the first
        /// case-insensitive match.
        /// </summary>
        private Lazy<List<IdentificationKey>> _identificationKeys = new Lazy<List<IdentificationKey>>(true);
        /// <summary>
        /// These defaults are the ASCII control characters STX, ETX and GS; the constructor
        /// replaces all three.
        /// </summary>
        public char BarcodeStart = (char) 2;
        public char BarcodeEnd = (char) 3;
        public char GroupSeparator = (char) 29;

        public BarcodeDecoder(int prefix,int sufix,int groupSeparator)
        {
            BarcodeStart = (char) prefix;
            BarcodeEnd =  (char) sufix;
            GroupSeparator = (char) groupSeparator;
        }

        public Dictionary<string, string> RecognizedIdentificationKeys
        {
            get { return _recognizedIdentificationKeys.Value; }
        }

        public List<IdentificationKey> IdentificationKeys
        {
            get { return _identificationKeys.Value; }
        }

        public string RawData { get; set; }


        public IdentificationKey GetIdentificationKey(string id)
        {
           // Case-insensitive; returns null when no key with that name is registered.
           return IdentificationKeys.FirstOrDefault(k => k.Name.Equals(id, StringComparison.InvariantCultureIgnoreCase));
        }
        public string GetValue(SupportedApplicationIdentifier ai)
        {
            _log.Debug($"GetValue: {ai}");
            var keys =BarcodeEnumsTools.GetAIStringValue(this.Decoder, ai);
            _log.Debug(string.Format("GetValue GetAIStringValue: {0}", keys));
            _log.Debug($"RecognizedIdentificationKeys: {string.Join(",",RecognizedIdentificationKeys.Select(k=>k.Key).ToList())}");
            // Returns the value of the first recognised entry whose key is contained in the mapped
            // keys. First throws InvalidOperationException when none is, so callers check HasValue
            // beforehand.
            return RecognizedIdentificationKeys.First(kvp => keys.Contains(kvp.Key)).Value;
        }

        public string GetValue(string ai)
        {
            
            // The indexer throws KeyNotFoundException for an unrecognised key, and the lookup is
            // case-sensitive, unlike key registration.
            return RecognizedIdentificationKeys[ai];
        }
        
        public string GetValue(CustomDecoderAdditionalIdentifiers cai)
        {
            // Uses the enum member's name as the key text.
            return RecognizedIdentificationKeys[cai.ToString()];
        }
        
        
        public string GetIdentificationKeyValue(string id)
        {
            return RecognizedIdentificationKeys[id];
        }

        public bool HasValue(SupportedApplicationIdentifier ai)
        {
            _log.Debug($"HasValue(SupportedApplicationIdentifier ai): {ai}");
            
            var keys =BarcodeEnumsTools.GetAIStringValue(this.Decoder, ai);
            if (keys.Length>0)
            {
                _log.Debug(string.Format("GetAIStringValue Keys: {0}", keys));
            }
            else
            {
                _log.Debug($"GetAIStringValue Keys: Empty");
            }
            _log.Debug($"this.RecognizedIdentificationKeys.Count(kvp => keys.Contains(kvp.Key)): {RecognizedIdentificationKeys.Count(kvp => keys.Contains(kvp.Key))}");
            // True when at least one recognised key is contained in the keys mapped for this
            // Decoder.
            return this.RecognizedIdentificationKeys.Count(kvp => keys.Contains(kvp.Key)) > 0;
        }

        public bool HasValue(string id)
        {
            _log.Debug($"HasValue(string id): {id}");
            _log.Debug($"this.RecognizedIdentificationKeys.ContainsKey(id): {this.RecognizedIdentificationKeys.ContainsKey(id)}");
            _log.Debug($"this.RecognizedIdentificationKeys: {string.Join(",", this.RecognizedIdentificationKeys.Select(k => k.Key))}");
            return this.RecognizedIdentificationKeys.ContainsKey(id);
        }
        
        public bool HasValue(CustomDecoderAdditionalIdentifiers cai)
        {
            _log.Debug($"HasValue(CustomDecoderAdditionalIdentifiers cai): {cai}");
            return this.RecognizedIdentificationKeys.ContainsKey(cai.ToString());
        }
        
        public string Barcode { get; set; }

        public bool Parse()
        {
            return this.Parse(this.Barcode);
        }

        public virtual bool Parse(string toParse)
        {
            if (String.IsNullOrEmpty(toParse))
            {
                // Null and empty input are rejected before any state changes, so a failed call
                // keeps the previous results.
                throw new ArgumentException("toParse cannot be empty.");
            }
            // Cleared so values from an earlier scan do not survive into this one.
            RecognizedIdentificationKeys.Clear();

            // Trim drops leading and trailing start/end characters, and Replace drops every group
            // separator. For example, STX + "Q10" + GS + "H7" + ETX gives "Q10H7". Getters use
            // this text as a fallback.
            RawData = toParse.Trim(BarcodeStart , BarcodeEnd).Replace(GroupSeparator.ToString(), "");
            // The untrimmed text is parsed: ParseString skips framing characters in key position,
            // and ReadValue needs the separators to end flexible values.
            ParseString(toParse);
            return true;
        }


        /// <summary>
        /// Builds a candidate key one character at a time, skipping framing characters, until it
        /// equals a registered name. ReadValue then consumes that key's value from the same reader
        /// and the candidate restarts. With Odette keys, "Q10" matches "Q" after one character and
        /// reads "10", while "91" needs two characters because "9" alone is not registered. Text
        /// that never forms a key keeps growing the candidate.
        /// </summary>
        protected virtual void ParseString(string toParse)
        {
            _log.Debug("ParseString: " + toParse);
            
            using (StringReader sr = new StringReader(toParse))
            {
                string idKey = "";
                int ch = -1;
                while ((ch = sr.Read()) != -1)
                {
                    char cchar = Convert.ToChar(ch);
                    if (cchar == BarcodeStart || cchar == BarcodeEnd || cchar == GroupSeparator)
                    {
                        continue;
                    }

                    idKey += cchar;

                    if (this.IsRegisteredIdentificationKey(idKey))
                    {
                        var key = this.IdentificationKeys.First(id =>
                            id.Name.Equals(idKey, StringComparison.InvariantCultureIgnoreCase));
                        var value = this.ReadValue(sr, key);
                        // Empty values are not stored, so HasValue stays false for a key with
                        // nothing after it; a later occurrence of the same key overwrites an
                        // earlier one.
                        if (!String.IsNullOrEmpty(value))
                        {
                            RecognizedIdentificationKeys[idKey] = value;
                            _log.Debug($"RecognizedKey: {idKey}/{value}");
                        }
                        
                        // Reset even when the value was empty, so the next character starts a new
                        // key.
                        idKey = "";   
                    }
                    
                    
                }
            }
        }
        public bool Parse(char[] toParse)
        {
            // Null or empty arrays are rejected here; otherwise the string overload applies the
            // same checks.
            if((toParse==null || toParse.Length==0))
            {
                throw new ArgumentException("barcode cannot be empty.");
            }
            return Parse(new string(toParse));
        }

        /// <summary>
        /// Fixed keys take exactly Length characters, or fewer at end of input, including any
        /// separators in that span. Flexible keys read up to the group separator, the end character
        /// or end of input; that terminator is consumed but not stored. For example, the Odette "D"
        /// key with length 8 on "D12345678Q5" yields "12345678" and leaves "Q5" for the next key.
        /// </summary>
        private string ReadValue(StringReader sr, IdentificationKey key)
        {
            string result = "";
            try
            {
                
                if (key.LengthType == IdKeyLength.Fixed)
                {
                    for (int i = 0; i < key.Length; i++)
                    {
                        var ch = sr.Read();
                        if (ch == -1)
                        {
                            break;
                        }

                        result += Convert.ToChar(ch).ToString();
                    }
                }
                else
                {
                    var ch = sr.Read();
                    while (ch != -1 && (ushort) ch != GroupSeparator && (ushort) ch != (ushort) BarcodeEnd)
                    {
                        result += ((char) ch).ToString();
                        ch = sr.Read();

                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and the characters read so far are returned.
                _log.Error(e);
            }
            return result;
        }

        private bool IsRegisteredIdentificationKey(string value)
        {
            // Case-insensitive, matching how ParseString then selects the key.
            return IdentificationKeys.Count(id => id.Name.Equals(value,StringComparison.InvariantCultureIgnoreCase)) > 0;
        }

        /// <summary>
        /// Set by subclasses; BarcodeEnumsTools uses it to map application identifiers to this
        /// format's keys.
        /// </summary>
        public DecoderType Decoder { get; internal set; }

        /// <summary>
        /// Throws like GetValue(ai) when no mapped key was recognised.
        /// </summary>
        public virtual double GetQuantity(SupportedApplicationIdentifier ai) => NumberParser.ParseToDouble(this.GetValue(ai));


        public abstract double GetQuantity();
        
        
        public abstract string GetItemCodeIdentifier();

        public abstract string GetSUIdentifier();

        public abstract string GetSUSSCC();

        public abstract string GetBatch();

        public abstract string GetSerial();

        public abstract string GetCustomer();

        public abstract string GetDocNumber();
        
        public abstract string GetRevision();
        
        public abstract string GetBinOrWhsCode();

        public abstract string GetFilterText();
    }
}
