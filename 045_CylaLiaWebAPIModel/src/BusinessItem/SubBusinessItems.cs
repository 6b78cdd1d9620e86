  /*
   * A list of sub business items whose Clone returns a new list holding a clone of each element.
   */
  using System;
  using System.Collections.Generic;
  using System.Linq;

  namespace CylaLia.WebAPI.Model.BusinessItem {
    public class SubBusinessItems : List<SubBusinessItem>, ICloneable {
      public object Clone() {
        var result = new SubBusinessItems();
        result.AddRange(this.Select(p => p.Clone() as SubBusinessItem));
        return result;
      }
    }
  }
