/*
 * Builds random test data for a UDO from its schema, writes it into a UDO instance and checks a
 * UDO's field values against it. InitializeExecutor must run before Generate, because the schema
 * lookup uses Token and double fields are rounded with the precision settings it loads. Generate
 * returns one value dictionary per table: the header under the key "HEADER" and one per schema
 * child under the child's key. FillUdo and Compare walk that same structure, sending "HEADER"
 * entries to the UDO's own fields and every other key to the child of that name. All random values
 * come from the one Random instance created in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Core2.Beans.Tests
{
	class UdoTestExecutor<T> where T: IUDOBean
    {
        public string ObjecdID { get; private set; }

        /// <summary>
        /// Stays null until InitializeExecutor runs, so GenerateDouble needs that call first.
        /// </summary>
        private CylaLia.Core2.CompanySettings.PrecisionDataSettings precision;
        public string Token { get; private set; }
        public Dictionary<string, object> HeaderValues { get; set; }
        public Dictionary<string, Dictionary<string, object>> Childs { get; set; }

        System.Random randomClass;
        internal UdoTestExecutor(string objectName)
        {
            randomClass = new Random();
            ObjecdID = objectName;
        }

        internal void InitializeExecutor(string token)
        {
            this.Token = token;
            precision = CylaLia.Core2.CompanySettings.CompanySettingsManager.GetSettings<CylaLia.Core2.CompanySettings.PrecisionDataSettings>(token); 
        }


        public  Dictionary<string, Dictionary<string, object>> Generate(T udo, bool generateKey)
        {
            Dictionary<string, Dictionary<string, object>> result = new Dictionary<string, Dictionary<string, object>>();
            var schema = InternalShema.UDORepresentation.GetSchema(Token, ObjecdID, udo as UDOBean);



            // Dictionary.Add throws if two fields share a name, and result.Add throws if a schema
            // child is itself named "HEADER".
            var headerFields = GenerateFields(schema.Fields);
            result.Add("HEADER", headerFields);
            // "Code" is added after headerFields is already in result, but it is the same
            // dictionary, so the key still shows up under "HEADER".
            if ((udo as UDOBean).DocumentType == UDOTypes.MasterData && generateKey)
            {
                var code = Guid.NewGuid().ToString();
                headerFields.Add("Code",code);
            }
            foreach (var child in schema.Childs)
            {
                var childValues = GenerateFields(child.Value);
                result.Add(child.Key, childValues);
            }
            return result;

        }

        private Dictionary<string, object> GenerateFields(List<InternalSchema.FieldDescription> fields)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            foreach (var item in fields)
            {
                // Type "N" with subtype "T" is a time field and gets a DateTime, not an int, so
                // Compare can treat it as a time.
                switch (item.SapType)
                {
                    case "B":
                        result.Add(item.Name, GenerateDouble(item));
                        break;
                    case "N":
                        if (item.SubType == "T")
                        {
                            result.Add(item.Name, GenerateDate(item));
                        }
                        else
                        {
                            result.Add(item.Name, GenerateInt(item));
                        }
                        break;
                    case "D":
                        result.Add(item.Name, GenerateDate(item));
                        break;
                    default:
                        result.Add(item.Name, GenerateString(item));
                        break;
                }
            }

            return result;
        }

        private object GenerateDate(InternalSchema.FieldDescription item)
        {
            // With subtype "T" the draw of 0–999 is added as minutes to the current time and
            // seconds are cut off. Otherwise the same draw is added as days to today's date.
            var addMinutes = randomClass.Next(0, 1000);
            if (item.SubType == "T")
            {
                var date = DateTime.Now.AddMinutes(addMinutes);
                return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
            }

            return DateTime.Today.AddDays(addMinutes);
        }

        private double GenerateDouble(InternalSchema.FieldDescription item)
        {
            // The whole part is 0–9,999,999 and the fraction is in [0,1). Rounding is done on
            // decimal with banker's rounding, so 1234 + 0.56789 with a precision of 2 gives
            // 1234.57.
            var number = (decimal)((Int32)randomClass.Next(0, 10000000)) + (decimal)(randomClass.NextDouble());
            var precisionValue = precision.GetDoublePrecision(item.SubType);
            var result = (double)Math.Round(number, precisionValue);
            return result;
        }

        private object GenerateInt(InternalSchema.FieldDescription item)
        {

            // Fields of edit size 6 or less get 9–32766, since Next's upper bound is exclusive.
            // Wider fields get 0 up to int.MaxValue − 1.
            if (item.EditSize <= 6)
            {
                return randomClass.Next(9, 32767);
            }
            return randomClass.Next();
        }

        public string GetRandomString(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            // Each character is drawn on its own from the 62 letters and digits. A length of 0
            // gives an empty string, and a negative length makes Enumerable.Repeat throw.
            return new string(Enumerable.Repeat(chars, length).Select(s => s[randomClass.Next(s.Length)]).ToArray());
        }


        private string GenerateString(InternalSchema.FieldDescription item)
        {
            // When a field has valid values, one is picked at random so the value passes
            // validation. Otherwise a string fills the whole edit size.
            if (item.ValidValues.Any())
            {
                return item.ValidValues[randomClass.Next(0, item.ValidValues.Count)].Value;
            }
            return GetRandomString(item.EditSize);
        }

        internal CylaLia.Core2.Exceptions.Result Compare(T udo, Dictionary<string, Dictionary<string, object>> generatedValues)
        {
            var errors = new Core2.Exceptions.Result();
            var udoBean = udo as UDOBean;
            foreach (var child in generatedValues)
            {
                Beans.Structures.FieldDictionary fields = null;
                if (child.Key == "HEADER")
                {
                    fields = udoBean.FieldDictionary;
                }
                else
                {
                    fields = udoBean[child.Key].FieldDictionary;
                }

                foreach (var val in child.Value)
                {
                    // These two version fields are skipped in the comparison.
                    if (val.Key == "U_CTDBVersion" || val.Key == "U_CTVersion")
                        continue;
                    // Only hour and minute are compared, because GenerateDate drops seconds and
                    // the UDO may hold a different date part.
                    if (fields[val.Key].IsTime)
                    {
                        var oldValue = (DateTime)val.Value;
                        var newValue = (DateTime)fields[val.Key].Value;
                        if (oldValue.Minute != newValue.Minute || oldValue.Hour != newValue.Hour)
                            errors.Add(new Core2.Exceptions.Error(string.Format("Field {0} is (time)  different old {1} ;new {2}", val.Key,
                                                                        val.Value, fields[val.Key].Value)));
                    }
                    else if (!(val.Value.Equals(fields[val.Key].Value)))
                    {
                        errors.Add(new Core2.Exceptions.Error(string.Format("Field {0} is different old {1} ;new {2}", val.Key,
                                                                        val.Value, fields[val.Key].Value)));
                    }
                }
            }
            return errors;


        }
        internal void FillUdo(T udo, Dictionary<string, Dictionary<string, object>> generatedValues)
        {
            foreach (var child in generatedValues)
            {
                FillUDO(udo, child.Key, child.Value);
            }
        }
        /// <summary>
        /// Header values go through the UDO's own indexer, and child values go through the child
        /// found by key.
        /// </summary>
        private void FillUDO(T udo, string key, Dictionary<string, object> child)
        {
            var isHeader = key == "HEADER";

            foreach (var item in child)
            {
                if (isHeader)
                {
                    udo[item.Key] = item.Value;
                }
                else
                {
                    udo[key][item.Key] = item.Value;
                }
            }

        }

        /// <summary>
        /// The UDO is fetched with the Token property set by InitializeExecutor.
        /// </summary>
        internal T Createudo(string token)
        {
            return (T)(CoreManager.GetUDO(Token,ObjecdID));
        }
    }
}
