/*
 * Maps tool lines of a maintenance schedule between an API child-bean interface and a plain model
 * class, in both directions. ToModel copies the bean's fixed fields, U_LineNum included, into a
 * new Tool and then adds user-defined fields through the base class. Update, FillNew and
 * FillNewExtended go the other way: each copies only the model fields that are not null, then
 * calls UDFsToUdo with true. FillNewExtended also writes U_LineNum before the other fields, which
 * the other two write paths do not.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    /// <summary>
    /// The base class takes the model type first and the bean interface second; these overrides
    /// supply the per-field mapping it relies on.
    /// </summary>
    public class ToolSerializer : ProcessForceUdoChildBeanSerializer<Tool, ITool>
    {
        public override Tool ToModel(ITool udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // Unlike the other fields, U_LineNum is read here but written back only by
            // FillNewExtended, so a round trip through Update leaves the bean's line number
            // untouched.
            var result = new Tool()
            {
                U_ItemCode = udoChild.U_ItemCode,
                U_ItemName = udoChild.U_ItemName,
                U_MICode = udoChild.U_MICode,
                U_MIName = udoChild.U_MIName,
                U_SerialNo = udoChild.U_SerialNo,
                U_Description = udoChild.U_Description,
                U_Hours = udoChild.U_Hours,
                U_Quantity = udoChild.U_Quantity,
                U_TotalHours = udoChild.U_TotalHours,
                U_MO = udoChild.U_MO,
             
                    U_LineNum = udoChild.U_LineNum,
            };
            // User-defined fields are added onto the same result instance after the fixed fields,
            // so both end up in the returned model.
            UDFsToModel(udoChild, result);
            return result;
        }

        public override ITool Update(ITool udoChild, Tool model)
        {

            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // A null model field means leave the bean as it is, so Update cannot clear a field;
            // for example, a model with only U_Quantity set to 2 changes the quantity and nothing
            // else.
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }

            if (model.U_ItemName != null)
            {
                udoChild.U_ItemName = model.U_ItemName;
            }

            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }

            if (model.U_MIName != null)
            {
                udoChild.U_MIName = model.U_MIName;
            }

            if (model.U_SerialNo != null)
            {
                udoChild.U_SerialNo = model.U_SerialNo;
            }

            if (model.U_Description != null)
            {
                udoChild.U_Description = model.U_Description;
            }

            if (model.U_Hours != null)
            {
                // The null check above guarantees a value, so this explicit conversion to the
                // bean's double does not see null.
                udoChild.U_Hours = (double)model.U_Hours;
            }

            if (model.U_Quantity != null)
            {
                udoChild.U_Quantity = (double)model.U_Quantity;
            }

            if (model.U_TotalHours != null)
            {
                // Total hours is copied as given, not derived from hours and quantity; with Hours
                // 2, Quantity 3 and TotalHours null, the bean keeps its old total.
                udoChild.U_TotalHours = (double)model.U_TotalHours;
            }

            if (model.U_MO != null)
            {
                udoChild.U_MO = model.U_MO;
            }

     
            // User-defined fields are written last, after the fixed fields, with the same true
            // flag the two creation paths pass.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        //Create
        public override ITool FillNew(ITool udoChild, Tool model)
        {
            // The field handling here matches Update line for line; U_LineNum is not set, so the
            // new bean keeps whatever line number it starts with.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }

            if (model.U_ItemName != null)
            {
                udoChild.U_ItemName = model.U_ItemName;
            }

            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }

            if (model.U_MIName != null)
            {
                udoChild.U_MIName = model.U_MIName;
            }

            if (model.U_SerialNo != null)
            {
                udoChild.U_SerialNo = model.U_SerialNo;
            }

            if (model.U_Description != null)
            {
                udoChild.U_Description = model.U_Description;
            }

            if (model.U_Hours != null)
            {
                udoChild.U_Hours = (double)model.U_Hours;
            }

            if (model.U_Quantity != null)
            {
                udoChild.U_Quantity = (double)model.U_Quantity;
            }

            if (model.U_TotalHours != null)
            {
                udoChild.U_TotalHours = (double)model.U_TotalHours;
            }

            if (model.U_MO != null)
            {
                udoChild.U_MO = model.U_MO;
            }
     

            // As in Update, user-defined fields go in after all fixed fields.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        protected override ITool FillNewExtended(ITool udoChild, Tool model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // The line number goes in through the bean's string indexer, without a null check, so
            // it is written even when the model leaves it unset.
            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }

            if (model.U_ItemName != null)
            {
                udoChild.U_ItemName = model.U_ItemName;
            }

            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }

            if (model.U_MIName != null)
            {
                udoChild.U_MIName = model.U_MIName;
            }

            if (model.U_SerialNo != null)
            {
                udoChild.U_SerialNo = model.U_SerialNo;
            }

            if (model.U_Description != null)
            {
                udoChild.U_Description = model.U_Description;
            }

            if (model.U_Hours != null)
            {
                udoChild.U_Hours = (double)model.U_Hours;
            }

            if (model.U_Quantity != null)
            {
                udoChild.U_Quantity = (double)model.U_Quantity;
            }

            if (model.U_TotalHours != null)
            {
                udoChild.U_TotalHours = (double)model.U_TotalHours;
            }

            if (model.U_MO != null)
            {
                udoChild.U_MO = model.U_MO;
            }


            // User-defined fields follow the fixed fields here too, so any overlap in what the two
            // steps set ends with the user-defined value.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
