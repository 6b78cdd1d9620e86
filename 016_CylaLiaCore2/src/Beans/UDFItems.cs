using System;
using System.Linq;
using System.Collections.Generic;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Beans.InternalSchema;
using System.Globalization;

namespace CylaLia.Core2.Beans
{
    /// <summary>
    /// UDFItems ~Class~<br/>
    /// Encapsulation of UDF/UDO items.
    /// </summary>
    public class UDFItems : IUDFItems
    {
        /// <summary>
        /// Items ~Field~<br/>
        /// Dictionary of UDF items
        /// </summary>
        public Dictionary<string, IUDFItem> Items;

        /// <summary>
        /// UDFItems ~Constructor~<br/>
        /// default constructor 
        /// </summary>
        public UDFItems()
    {
      Items = new Dictionary<string, IUDFItem>();
    }

    /// <summary>
    /// Add ~Method~ ~1~<br/>
    /// Adding &quot;raw&quot; UDF item (value as string)
    /// </summary>
    /// <param name="name">Add ~1,1~<br/>
    /// UDF name</param>
    /// <param name="value">Add ~1,2~<br/>
    /// UDF value in string</param>
    public void Add(string name, string value)
    {
      // A name that already exists is skipped without notice, so the first value added for a name
      // wins and later ones are dropped. A null name makes the lookup throw.
      if (!Items.ContainsKey(name))
        Items.Add(name, new UDFItem(name, value));
    }

        /// <summary>
        /// AddEx ~Method~ ~1~<br/>
        /// Adding UDF item with type
        /// </summary>
    public void AddEx(CylaLia.Core2.Beans.InternalSchema.FieldDescription x)
        {
            // As in the other Add methods, a duplicate name leaves the existing item unchanged.
            if (!Items.ContainsKey(x.Name))
            {
                Type TypeBase = x.GetTypeBaseType();
                try
                {
                    //If default value is empty then we make it empty for text and numbers, date/time will be the minimal date/time
                    if (TypeBase == typeof(DateTime) && string.IsNullOrEmpty(x.DefaultValue))
                        Items.Add(x.Name, new UDFItem(x.Name, DateTime.MinValue, DateTime.MinValue, TypeBase, x.Dscription, false, x.SubType == "T"));
                    else
                    {
                        string temp_fdltVal = x.DefaultValue;
                        // For int and double fields "0" only replaces an empty or null default.
                        if ((TypeBase == typeof(int) || TypeBase == typeof(double)) && String.IsNullOrEmpty(x.DefaultValue))
                            temp_fdltVal = "0";
                        // Date and time fields with a non-empty default still start at the minimum
                        // date; the given default is never parsed.
                        if (TypeBase == typeof(DateTime))
                            Items.Add(x.Name, new UDFItem(x.Name, DateTime.MinValue, DateTime.MinValue, TypeBase, x.Dscription, false, x.SubType == "T"));
                        else
                        {
                            // Parsing uses the invariant culture here, so a stored default such as
                            // "1.5" reads as one and a half on every machine; the string overload
                            // of AddEx below uses the current culture instead.
                            var temp = Convert.ChangeType(temp_fdltVal, TypeBase, CultureInfo.InvariantCulture);
                            Items.Add(x.Name, new UDFItem(x.Name, temp, temp, TypeBase, x.Dscription, false, x.SubType == "T"));
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Only date and time fields fall back to the minimum date on failure. A failed
                    // conversion for any other type is rethrown with the same message, and nothing
                    // is added for that name.
                    if(TypeBase == typeof(DateTime))
                    {
                        var temp = DateTime.MinValue;
                        Items.Add(x.Name, new UDFItem(x.Name, temp, temp, TypeBase, x.Dscription, false, x.SubType == "T"));
                    }
                    else
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// AddEx ~Method~ ~2~<br/>
        /// Adding UDF item with Type
        /// </summary>
        /// <param name="name">AddEx ~2,1~<br/>
        /// UDF name</param>
        /// <param name="type">AddEx ~2,2~<br/>
        /// UDF type (from subset: {string/long/date/time/double})</param>
        /// <param name="dfltValue">AddEx ~2,3~<br/>
        /// Default value for UDF</param>
        /// <param name="description">AddEx ~2,4~<br/>
        /// UDF description</param>
        /// <param name="hasValidValues">AddEx ~2,5~<br/>
        /// True if field has valid values</param>
        /// <param name="isTime">AddEx ~2,6~<br/>
        /// True for Hour fields</param>
    public void AddEx(string name, string type, string dfltValue, string description = "",bool hasValidValues=false,bool isTime=false)
      {
          if (!Items.ContainsKey(name))
          {
              Type TypeBase;
              switch (type)
              {
                  case "string": TypeBase = typeof(string); break;
                  // A "long" field is stored as a 32-bit int.
                  case "long": TypeBase = typeof(int);break;
                  case "date":
                  case "time": TypeBase = typeof(DateTime); break;
                  case "double": TypeBase = typeof(double); break;
                  // Unknown type names are treated as text, so a misspelt type keeps its default
                  // as a string rather than failing.
                  default: TypeBase = typeof(string); break;
              }
              try
              {
                  //If default value is empty then we make it empty for text and numbers, date/time will be the minimal date/time
                  if (TypeBase == typeof(DateTime) && string.IsNullOrEmpty(dfltValue))
                      Items.Add(name, new UDFItem(name, DateTime.MinValue, DateTime.MinValue, TypeBase, description,hasValidValues,isTime));
                  else
                  {
                      // As in the other overload, long and double fields get 0 only when the
                      // default is empty or null.
                      if ((TypeBase == typeof(int) || TypeBase == typeof(double)) && String.IsNullOrEmpty(dfltValue))
                          dfltValue = "0";
                      // Without a format provider, the conversion follows the current culture, so
                      // "1,5" or "1.5" may parse differently on different machines. An unparsable
                      // date or time default lands in the catch below and becomes the minimum
                      // date.
                      var temp = Convert.ChangeType(dfltValue, TypeBase);
                      Items.Add(name, new UDFItem(name, temp, temp, TypeBase, description, hasValidValues, isTime));
                  }
              }
              catch (Exception ex)
              {
                  if (TypeBase == typeof(DateTime))
                  {
                      var temp = DateTime.MinValue;
                      Items.Add(name, new UDFItem(name, temp, temp, TypeBase, description, hasValidValues, isTime));
                  }
                  else
                      throw new Exception(ex.Message, ex);
              }
          }
    }


        /// <summary>
        /// Add ~Method~ ~2~<br/>
        /// Add next UDF item
        /// </summary>
        /// <param name="name">Add ~2,1~<br/>
        /// UDF name</param>
        /// <param name="value">Add ~2,2~<br/>
        /// UDF value (as string)</param>
        /// <param name="fdltVal">Add ~2,3~<br/>
        /// default udf value (as string)</param>
    public void Add(string name, string value, string fdltVal)
    {
      if (!Items.ContainsKey(name))
        Items.Add(name, new UDFItem(name, value, fdltVal));
    }

    /// <summary>
    /// Count ~Property~<br/>
    /// number of udf items
    /// </summary>
    public int Count
    {
      get { return Items.Count; }
    }

    /// <summary>
    /// Item ~Method~ ~1~<br/>
    /// returns IUDFItem (udf item) by name
    /// </summary>
    /// <param name="name">Item ~1,1~<br/>
    /// name of udf item</param>
    /// <returns>Item ~1,R~<br/>
    /// udf item</returns>
    public IUDFItem Item(string name)
    {
      // The indexer throws KeyNotFoundException for a name that is not present; call Contains
      // first when the name may be missing.
      return Items[name];
    }

    /// <summary>
    /// getUDFNames ~Method~ ~1~<br/>
    /// returns array of udf names
    /// </summary>
    /// <returns>getUDFNames ~1,R~<br/>
    /// Array of udf names</returns>
    public string[] getUDFNames()
    {
      // Returns a copy of the names in dictionary order, so changing the array does not change the
      // collection.
      return Items == null ? new string[0] : (Items.Keys != null ? Items.Keys.ToArray() : new string[0]);
    }

    /// <summary>
    /// Contains ~Method~ ~1~<br/>
    /// Checks if udf item exists in internal collection
    /// </summary>
    /// <param name="name">Contains ~1,1~<br/>
    /// udf name</param>
    /// <returns>Contains ~1,R~<br/>
    /// true/false</returns>
    public bool Contains(string name)
    {
      // Name matching uses the dictionary's default comparer, so it is case-sensitive.
      return Items.Keys.Contains(name);
    }
  }
}
