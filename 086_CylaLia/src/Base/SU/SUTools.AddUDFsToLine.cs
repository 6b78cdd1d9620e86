/*
 * Merges incoming user-field values into a line item's user fields, overwriting same-named fields
 * and appending any new ones.
 */
using CylaLia.Core.DI.Database;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace CylaLia.Base.SU
{
    public partial class SUTools
    {
        #region Private METHODS

        private void AddUDFsToLine(CylaLia.WebAPI.Model.BusinessItem.SubBusinessItemContainer item, CylaLia.WebAPI.Model.BusinessItem.BusinessProperties udfs)
        {
            var existingUdfs = item.UserFields;
            foreach (var udf in udfs)
            {
                // Names match ignoring case; if several existing fields share a name, only the
                // first is updated.
                var existing = existingUdfs.FirstOrDefault(cudf => cudf.Name.Equals(udf.Name, StringComparison.InvariantCultureIgnoreCase));
                if (existing != null)
                {
                    // An incoming field that FieldIsFilled rejects keeps the existing value.
                    existing.Value = Tools.BusinessPropertyTools.FieldIsFilled(udf) ? udf.Value : existing.Value;
                }
                else
                {
                    // Once appended, a later incoming field with the same name matches this one.
                    item.UserFields.Add(udf);
                }
            }
        }
        #endregion
    }
}
