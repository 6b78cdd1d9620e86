/*
 * Maps a DI API database field type to the matching UI API form field type.
 */
using SAPbouiCOM;
using System.CodeDom;
using SAPbobsCOM;

namespace CylaLia.LabelPrinting.LabelPrintingAddon.Tools
{
    class TransformFieldTypes
    {
        public static SAPbouiCOM.BoFieldsType dbToFt(SAPbobsCOM.BoFieldTypes type)
        {
            // Starts at ft_AlphaNumeric, so any database type with no case below, as well as
            // db_Alpha, maps to alphanumeric.
            BoFieldsType currentFt = BoFieldsType.ft_AlphaNumeric;
            switch (type)
            {
                case BoFieldTypes.db_Alpha:
                    currentFt = BoFieldsType.ft_AlphaNumeric;
                    break;
                case BoFieldTypes.db_Date:
                    currentFt = BoFieldsType.ft_Date;
                    break;
                case BoFieldTypes.db_Float:
                    currentFt = BoFieldsType.ft_Float;
                    break;
                case BoFieldTypes.db_Memo:
                    // Memo fields become text fields.
                    currentFt = BoFieldsType.ft_Text;
                    break;
                case BoFieldTypes.db_Numeric:
                    // Numeric database fields map to integer form fields.
                    currentFt = BoFieldsType.ft_Integer;
                    break;
            }
            return currentFt;
        }
    }
}
