/*
 * Turns a user-defined field into a PropertyInfo marked as a UDF, carrying its name and default
 * value and a data type mapped from the field's type and subtype.
 */
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.WebAPI.Model.BO;
using System.Linq;
using CylaLia.BaseLayer.DI;
using PropertyInfo = CylaLia.WebAPI.Model.BO.PropertyInfo;
// ReSharper disable LocalizableElement
// ReSharper disable StringLiteralTypo

namespace CylaLia.Base.Tools.Workflows
{
    public class BusinessObjectTools
    {
        public static PropertyInfo GetUDFProperty(ICustomField udf)
        {
            return new PropertyInfo { IsUdf = true, Name = udf.GetName(), DefaultValue = udf.DefaultValue, DataType = GetBOType(udf.GetType(), udf.GetSubType()) };
        }
        private static PropertyDataType GetBOType(BoFieldTypes from, BoFldSubTypes fromSubtype)
        {
            switch (@from)
            {
                case BoFieldTypes.db_Alpha:
                    return PropertyDataType.BOString;
                case BoFieldTypes.db_Date:
                    return PropertyDataType.BODate;
                case BoFieldTypes.db_Float:
                    return PropertyDataType.BODouble;
                case BoFieldTypes.db_Memo:
                    return PropertyDataType.BOString;
                case BoFieldTypes.db_Numeric:
                    // Numeric fields with the time subtype become strings; all other numeric
                    // subtypes become integers.
                    return fromSubtype == BoFldSubTypes.st_Time ? PropertyDataType.BOString : PropertyDataType.BOInt;
            }
            // Any field type not listed above falls back to string, matching the alpha and memo
            // cases.
            return PropertyDataType.BOString;
        }
    }
}
