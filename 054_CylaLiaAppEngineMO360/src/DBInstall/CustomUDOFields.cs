/*
 * Supplies the package's custom field definitions, and getCustomFields returns a new, empty list
 * on each call.
 */
using System.Collections.Generic;
using CylaLia.Core2.DI.Setup.UDO.Model;

namespace CylaLia.AppEngine.MO360.DBInstall
{
    public class CustomUDOFields
    {
        public static List<ICustomField> getCustomFields()
        {
            var _tmp = new List<ICustomField>();
            return _tmp;
        }
    }
}
