/*
 * Writes user-defined field values onto an existing pick list through the business object API and
 * saves them with a single update call. Each property name gets a U_ prefix to find its field, and
 * its value is converted to suit that field's type.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.PickAndPack.UDF
{
    public class PickAndPackUDFManager
    {
        public static void SaveHeaderUDF(WMSConnection conn, IEnumerable<BusinessProperty> udfs, int pickAndpackAbsEntry)
        {

            var pickLists = (conn.Company.GetBusinessObject(BaseLayer.DI.BoObjectTypes.oPickLists));

            BaseLayer.DI.PickLists dbObject = (BaseLayer.DI.PickLists)pickLists;
            // An unknown entry stops the method before any field is touched.
            if (!dbObject.GetByKey(pickAndpackAbsEntry))
                throw new InvalidOperationException("Pick list " + pickAndpackAbsEntry + " was not found.");

            foreach(var udf in udfs)
            {
                var field = dbObject.UserFields.Fields.Item("U_" + udf.Name);
                switch(field.Type)
                {
                    case BaseLayer.DI.BoFieldTypes.db_Numeric:
                        // Numeric fields take an Int32; a double value of 3.7, for example, is
                        // rounded to 4 by Convert.ToInt32.
                        field.Value = Convert.ToInt32(udf.Value);
                        break;
                    case BaseLayer.DI.BoFieldTypes.db_Float:
                        field.Value = Convert.ToDouble(udf.Value);
                        break;
                    case BaseLayer.DI.BoFieldTypes.db_Alpha:
                        field.Value = Convert.ToString(udf.Value);
                        break;
                    default:
                        // Any other field type receives the raw value unconverted.
                        field.Value = udf.Value;
                        break;

                }
                
            }
            int updateResult = dbObject.Update();
            // A non-zero result means the update failed, and that code is put into the exception
            // message.
            if (updateResult != 0)
                throw new InvalidOperationException("Pick list " + pickAndpackAbsEntry + " could not be updated (code " + updateResult + ").");
        }
    }
}
