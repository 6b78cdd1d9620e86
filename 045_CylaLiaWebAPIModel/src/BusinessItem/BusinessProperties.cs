/*
 * Holds named properties and converts their stored values to typed results on read. Names match
 * ignoring case, and the first match wins. Reading takes the data type from the owner's header
 * entry of the same name when an owner is set, otherwise from the property itself. It then returns
 * a fixed default for null values or parses the value by that type. Writing updates the first
 * match or appends a new property typed from the runtime value. GetValue adds int and double
 * handling on top of the indexer, and Clone copies each property into a new list.
 */
using CylaLia.WebAPI.Model.BO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WebAPI.Model.BusinessItem
{public class BusinessProperties : List<BusinessProperty>, ICloneable
    {
      /// <summary>
      /// Only consulted by the getter to find header data types. Clone does not carry it over, so a
      /// copy reads with each property's own type.
      /// </summary>
      public BusinessItem Owner { get; set; }
        public dynamic this[string key]
        {
            get
            {
                var bp = this.Where(p => p.Name.Equals(key, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                if (bp == null)
                    throw new KeyNotFoundException(string.Format("No such property: {0}", key));
                var dataType = bp.DataType;
                if (Owner != null) 
                {
                    // The header's type overrides the property's own, so the same stored text can
                    // read as an int here and a string elsewhere.
                    var Hbp = Owner.BusinessObject.Header.Where(p => p.Name.Equals(key, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (Hbp != null)
                        dataType = Hbp.DataType;
                }
                // Null values never reach parsing. Each type yields a fixed default, with true for
                // BOBool and an empty string for unknown types.
                if (bp.Value==null)
                {
                    switch (dataType)
                    {
                        case PropertyDataType.BOInt:
                            return 0;
                        case PropertyDataType.BODouble:
                            return 0;
                        case PropertyDataType.BOString:
                            return "";
                        case PropertyDataType.BODate:
                            return DateTime.MinValue;
                        case PropertyDataType.BOBool:
                            return true;
                        case PropertyDataType.Unknown:
                            return "";
                        default:
                            return "";
                    }
                }  
                // Only FormatException is caught, so text such as "abc" for BOInt comes back as
                // "abc". An OverflowException from int.Parse still propagates.
                try
                {
                         switch (dataType)
                                {
                                   
                                   
                                    case PropertyDataType.BOInt:
                                    {
                                        string text = bp.Value.ToString();
                                        if (string.IsNullOrEmpty(text))
                                          return 0;
                                        return int.Parse(text);
                                    }
                                   
                                    case PropertyDataType.BODouble:
                                        return NumberParser.ParseToDouble(bp.Value.ToString());
                                    case PropertyDataType.BOString:
                                        return bp.Value.ToString();
                                    // A stored DateTime passes through unchanged. Empty text
                                    // yields an empty string rather than a date.
                                    case PropertyDataType.BODate:
                                        if (bp.Value is DateTime)
                                            return bp.Value;

                                        if (!string.IsNullOrEmpty(bp.Value.ToString()))
                                            return DateTimeParser.CTParse(bp.Value.ToString());
                                        return "";
                                    case PropertyDataType.BOBool:
                                        return bool.Parse(bp.Value.ToString());
                                    default:
                                        return bp.Value;

                                }                          
                    }
                    catch (FormatException)
                    {
                        return bp.Value.ToString();
                    }
            }
            set
            {
                // Assigning to an existing name keeps that property's DataType; only Value
                // changes.
                var bp = this.Where(p => p.Name.Equals(key, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                if (bp != null)
                {
                    bp.Value = value;
                }
                else
                {
					var newBP = new BusinessProperty() { Name = key, Value = value };
					// The value must be non-null here, since its runtime type decides the new
					// property's DataType.
					newBP.DataType = PropertyDataTypeConverter.ConvertFromDataType(value.GetType());
                    Add(newBP);
                }
            }
        }

        public T GetValue<T>(string key)
        {
            // An absent key yields default(T): 0 for int, null for string.
            if (this.Count(pr => pr.Name.Equals(key, StringComparison.InvariantCultureIgnoreCase)) == 0)
                return default(T);

            Type t = typeof(T);

            if (t.Equals(typeof(int)))
            {
                // Goes through the indexer's conversion first. For example, a stored "42" becomes
                // "42" and then the boxed int 42, while an empty value becomes 0.
                string result = this[key].ToString();
                if (string.IsNullOrEmpty(result))
                    return (T)((object)0);
                else
                {
                    int i = int.Parse(result);
                    return (T)((object)i);
                }
            }
            else if (t.Equals(typeof(double)))
            {
                return (T)((object)NumberParser.ParseToDouble(this[key].ToString()));
            }
            else
            {
                // Casts the indexer's dynamic result, so a mismatched T throws at runtime.
                return (T)this[key];
            }
        }

        public object Clone()
        {
            // The new list shares no property instances with this one, since each is cloned.
            BusinessProperties bp = new BusinessProperties();
            bp.AddRange(
                this.Select(p =>  p.Clone() as BusinessProperty).AsEnumerable());
            return bp;
        }
    }
}
