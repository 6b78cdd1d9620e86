/*
 * Splits a child bean's field descriptions into fields that map onto properties of the bean's
 * runtime type and user-defined fields held in a UDFItems collection, and keeps a FieldInformation
 * for every field either way. Later callers can take a fresh copy of the user-defined fields
 * through CompyUdfItems, built from their default values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.CompanySettings;
using System.Reflection;
using CylaLia.Core2.Beans.Structures;
using CylaLia.Core2.Beans;
using System.Data;
namespace CylaLia.Core2.Beans.InternalShema
{
    public class UDOChildInfo
    {
        public List<FieldInformation> FieldInformations { get; set; }
        public string ChildCode { get; set; }
        public Type ClassType { get; set; }
        public PropertyInfo[] Properties { get; set; }
        /// <summary>
        /// Filled in the order of the incoming fields, so a name repeated in fields adds the same
        /// PropertyInfo twice.
        /// </summary>
        public List<PropertyInfo> UsedProperties = new List<PropertyInfo>();
        public IUDFItems udfItems { get; set; }
       
        public string Token { get; set; }
        

        public UDOChildInfo(string token, IEnumerable<FieldDescription> fields, IUDOChildBean ibean, string Table,PrecisionDataSettings precision)
        {
            try
            {
                Token = token;
                ClassType = ibean.GetType();
                ChildCode = Table;
                Properties = ClassType.GetProperties();
                udfItems = new UDFItems();
                var NamesOfDefinedProperties = Properties.Select(p => p.Name);

                FieldInformations = new List<FieldInformation>();
                foreach (var item in fields)
                {

                    // Matching is by exact, case-sensitive name; any field without a same-named
                    // public property goes to udfItems instead.
                    bool sd = NamesOfDefinedProperties.Contains(item.Name);
                    if (sd)
                    {
                        UsedProperties.Add(Properties.First(p => p.Name == item.Name));
                       


                    }
                    else
                    {
                        ((UDFItems)udfItems).AddEx(item);
                    }


                    // Runs for both matched and unmatched fields, so FieldInformations has one
                    // entry per incoming field.
                    FieldInformation f = item.ConvertToField(Properties,precision);
                    FieldInformations.Add(f);

                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads an HHMM number as a time of day on 0001-01-01, with "0.0" and empty input meaning
        /// midnight.
        /// </summary>
        private  DateTime ConvertToDateTime(string val)
        {
            if (val == "0.0") val = "0";
            if (string.IsNullOrEmpty(val)) val = "0";
            int valAsInt = Convert.ToInt32(val);
            // The division is between ints, so 1430 / 100 gives 14 before widening to double.
            // Minutes become 1430 - 1400 = 30.
            double FFlaot = valAsInt / 100;
            int splitted = Convert.ToInt32(Math.Floor(FFlaot));
            DateTime ToReturn = new DateTime(1, 1, 1, splitted, valAsInt - splitted * 100, 0);
            return ToReturn;


        }

        public IUDFItems CompyUdfItems()
        {
            UDFItems ToReturn = new UDFItems();

            UDFItems CurrentItems = (UDFItems)udfItems;
            foreach (var item in CurrentItems.Items)
            {
                UDFItem UDFitem = ((UDFItem)(item.Value));
                // Every entry must be a UDFItem or the cast throws. The copy gets DefaultValue for
                // both value arguments and keeps the entry's key.
                UDFItem CopyCurrent = new UDFItem(item.Value.Name, UDFitem.DefaultValue, UDFitem.DefaultValue, UDFitem.GetValueType(), UDFitem.Description, UDFitem.HasValidValues,UDFitem.time);
                ToReturn.Items.Add(item.Key, CopyCurrent);

            }
            return ToReturn;


        }
    }
}
