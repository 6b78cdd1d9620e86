  /*
   * Holds one sub-line as a keyed property bag, plus four nested lists of the same container type
   * and a user-field bag. Values are read by key through the dynamic indexer or the typed
   * GetValue, which parses int and double from the stored value's text. Clone recurses through
   * every nested list, so the copy gets new list instances whose elements are clones too.
   */
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml.Serialization;

  namespace CylaLia.WebAPI.Model.BusinessItem {
    public class SubBusinessItemContainer : ICloneable {
      public SubBusinessItemContainer() {
        Properties = new BusinessProperties();
        BatchNumbers = new SubBusinessItemContainers();
        SerialNumbers = new SubBusinessItemContainers();
        BinAllocations = new SubBusinessItemContainers();
        SubLines = new SubBusinessItemContainers();
        UserFields = new BusinessProperties();
      }
      public BusinessProperties Properties { get; set; }

      public dynamic this[string key] {
        get { return Properties[key]; }
        set { Properties[key] = value; }
      }

      /// <summary>
      /// An int is built by ToString then int.Parse, so a stored "12" or a boxed 12 both give 12
      /// but "12.5" throws FormatException. A double goes through NumberParser. Any other type is a
      /// plain cast that throws InvalidCastException on a mismatched value. A null value throws on
      /// ToString for int and double.
      /// </summary>
      public T GetValue<T>(string key) {
        if (typeof(T).Equals(typeof(int))) {
          int res = int.Parse(Properties[key].ToString());
          return (T)(object)res;
        } else if (typeof(T).Equals(typeof(double))) {
          return (T)(object)NumberParser.ParseToDouble(Properties[key].ToString());
        } else {
          return (T)Properties[key];
        }
      }

      public SubBusinessItemContainers SubLines { get; set; }
      public SubBusinessItemContainers BatchNumbers { get; set; }
      public SubBusinessItemContainers SerialNumbers { get; set; }
      public SubBusinessItemContainers BinAllocations { get; set; }

      public BusinessProperties UserFields { get; set; }

      /// <summary>
      /// MemberwiseClone first copies every reference, then each non-null member is replaced. Lists
      /// are rebuilt by cloning each element, which recurses down the tree, while null members stay
      /// null in the copy.
      /// </summary>
      public object Clone() {
        var clone = MemberwiseClone() as SubBusinessItemContainer;
        if (BatchNumbers != null) {
          clone.BatchNumbers = new SubBusinessItemContainers();
          clone.BatchNumbers.AddRange(BatchNumbers.Select(p => p.Clone() as SubBusinessItemContainer));
        }

        if (BinAllocations != null) {
          clone.BinAllocations = new SubBusinessItemContainers();
          clone.BinAllocations.AddRange(BinAllocations.Select(p => p.Clone() as SubBusinessItemContainer));
        }

        if (Properties != null) {
          clone.Properties = Properties.Clone() as BusinessProperties;
        }

        if (SerialNumbers != null) {
          clone.SerialNumbers = new SubBusinessItemContainers();
          clone.SerialNumbers.AddRange(SerialNumbers.Select(p => p.Clone() as SubBusinessItemContainer));
        }

        if (SubLines != null) {
          clone.SubLines = new SubBusinessItemContainers();
          clone.SubLines.AddRange(SubLines.Select(p => p.Clone() as SubBusinessItemContainer));
        }

        if (UserFields != null) clone.UserFields = UserFields.Clone() as BusinessProperties;
        return clone;
      }
    }
  }
