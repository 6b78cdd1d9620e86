using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Core.InternalShema
{
    /// <summary>
    /// Runtime description of one child table of a business object: the child class's properties,
    /// the fields that match them, and the extra user fields.
    /// </summary>
    public class UDOChildInfo
    {
        public List<FieldInformation> FieldInformations { get; set; }
        public string ChildCode { get; set; }
        public Type ClassType { get; set; }
        public PropertyInfo[] Properties { get; set; }
        public List<PropertyInfo> UsedProperties = new List<PropertyInfo>();
        public IUDFItems udfItems { get; set; }

        public string Token { get; set; }

        public UDOChildInfo(string token, IEnumerable<FieldDescription> fields, IUDOChildBean ibean, string Table)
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
                // Fields that match a property of the bean are recorded as used. All other
                // fields become user-defined fields.
                if (NamesOfDefinedProperties.Contains(item.Name))
                {
                    UsedProperties.Add(Properties.First(p => p.Name == item.Name));
                }
                else
                {
                    ((UDFItems)udfItems).AddEx(item);
                }

                // Every field gets a FieldInformation, whether or not it matched a property.
                FieldInformations.Add(item.ConvertToField(Properties));
            }
        }

        public IUDFItems CompyUdfItems()
        {
            UDFItems ToReturn = new UDFItems();

            foreach (var item in ((UDFItems)udfItems).Items)
            {
                UDFItem UDFitem = (UDFItem)item.Value;
                // Each copy is a new UDFItem built from the item's DefaultValue rather than its
                // current state.
                ToReturn.Items.Add(item.Key, new UDFItem(item.Value.Name, UDFitem.DefaultValue, UDFitem.DefaultValue, UDFitem.GetValueType(), UDFitem.Description, UDFitem.HasValidValues, UDFitem.time));
            }
            return ToReturn;
        }
    }
}
