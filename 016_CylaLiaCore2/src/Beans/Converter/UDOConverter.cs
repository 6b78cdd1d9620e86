/*
 * Initializes a UDOBean bean in place, and builds a string list for a GeneralData.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI;

namespace CylaLia.Core2.Beans.Converter
{
    public class UDOConverter<T>
    {
        public T Convert(T bean)
        {
            // bean must be a non-null UDOBean, since the as cast yields null otherwise and reading
            // UDOCode then throws.
            var udo = (object)bean as UDOBean; var type = bean.GetType(); var udoCode = udo.UDOCode;
            udo.Init();
            return bean;
         }

        public List<string> FieldNames(GeneralData data)
        {
          
            
                string xmlStr = data.ToXMLString();
                string ss = data.GetXMLSchema();

                List<string> result = new List<string>();


              // The list comes back with no entries.
              return result;
        }
    }
}
