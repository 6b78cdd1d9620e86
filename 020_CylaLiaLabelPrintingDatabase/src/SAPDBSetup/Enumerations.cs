/*
 * Turns the text and integer codes used in setup descriptions into SAPbobsCOM enum values for
 * table, field, user-object, server and language settings. Every method is static and keeps no
 * state. Each one falls back to a default value instead of throwing, so unknown, misspelled or
 * null input silently gives that default. GetSubType is the only method that uses two inputs: it
 * picks a subtype only from those allowed for the given base field type.
 */
using CylaLia.LabelPrinting.Database.SAPDBSetup.Fields;
using System;
using System.Globalization;
using SAPbobsCOM;

namespace CylaLia.LabelPrinting.Database.SAPDBSetup
{
    public class Enumerations
    {
        public static SAPbobsCOM.BoYesNoEnum YesOrNO(string str)
        {
            // The comparison ignores case and culture, so "yes", "Yes" and "YES" give tYES, while
            // null, empty, "Y" or "true" give tNO. The null check runs first so ToUpper is never
            // called on null.
            if (str != null && str.ToUpper(CultureInfo.InvariantCulture) == "YES")
                return BoYesNoEnum.tYES;
            else
                return BoYesNoEnum.tNO;
        }
        /// <summary>
        /// Matches are exact and case-sensitive, so "memo", null or any other unrecognised name
        /// creates an alphanumeric field rather than failing.
        /// </summary>
        public static BoFieldTypes FieldTypes(string str)
        {
            switch (str)
            {
                case "Memo":
                    return BoFieldTypes.db_Memo;
                case "Numeric":
                    return BoFieldTypes.db_Numeric;
                case "Date":
                    return BoFieldTypes.db_Date;
                case "Float":
                    return BoFieldTypes.db_Float;
                default:
                    return BoFieldTypes.db_Alpha;
            }
        }

        /// <summary>
        /// Maps a subtype name without looking at the field's base type, and unknown or null names
        /// give st_None. Unlike GetSubType, it expects "Phone", "Measurement" and "Percentage".
        /// </summary>
        public static SAPbobsCOM.BoFldSubTypes FieldSubTypes(string str)
        {
            switch (str)
            {
                case "Phone":
                    return SAPbobsCOM.BoFldSubTypes.st_Phone;
                case "Percentage":
                    return SAPbobsCOM.BoFldSubTypes.st_Percentage;
                case "Address":
                    return SAPbobsCOM.BoFldSubTypes.st_Address;
                case "Image":
                    return SAPbobsCOM.BoFldSubTypes.st_Image;
                case "Link":
                    return SAPbobsCOM.BoFldSubTypes.st_Link;
                case "Measurement":
                    return SAPbobsCOM.BoFldSubTypes.st_Measurement;
                case "Quantity":
                    return SAPbobsCOM.BoFldSubTypes.st_Quantity;
                case "Price":
                    return SAPbobsCOM.BoFldSubTypes.st_Price;
                case "Sum":
                    return SAPbobsCOM.BoFldSubTypes.st_Sum;
                case "Rate":
                    return SAPbobsCOM.BoFldSubTypes.st_Rate;
                case "Time":
                    return SAPbobsCOM.BoFldSubTypes.st_Time;
                default:
                    return SAPbobsCOM.BoFldSubTypes.st_None;
            }
        }
        /// <summary>
        /// Unknown or null names give bott_NoObject rather than an error.
        /// </summary>
        public static BoUTBTableType TableDataType(string str)
        {
            switch (str)
            {
                case "MasterData":
                    return BoUTBTableType.bott_MasterData;
                case "MasterDataLines":
                    return BoUTBTableType.bott_MasterDataLines;
                case "Document":
                    return BoUTBTableType.bott_Document;
                case "DocumentLines":
                    return BoUTBTableType.bott_DocumentLines;
                default:
                    return BoUTBTableType.bott_NoObject;
            }
        }
        /// <summary>
        /// Only "Document" and "MasterData" are recognised, by exact comparison. Anything else,
        /// including null, returns the enum's zero value, which C# converts implicitly from the
        /// literal 0.
        /// </summary>
        public static BoUDOObjType ObjectType(string str)
        {
            if (str == "Document")
                return BoUDOObjType.boud_Document;
            else if (str == "MasterData")
                return BoUDOObjType.boud_MasterData;
            else
                return 0;
        }
        /// <summary>
        /// Gives the subtype through the out parameter and accepts a name only when it fits the
        /// base type. For example, (db_Float, "Measure") gives st_Measurement, but (db_Alpha,
        /// "Time") gives st_None. Its names differ from those of FieldSubTypes, such as "Telephone
        /// No.", "Measure" and "Percent".
        /// </summary>
        public static void GetSubType(BoFieldTypes field, string str, out BoFldSubTypes subfield)
        {
            // Names not listed for the base type, and Numeric fields, give st_None.
            subfield= BoFldSubTypes.st_None;
            if (field==BoFieldTypes.db_Alpha)
            {
                // For alphanumeric fields only the Address and phone subtypes are set. "Text" and
                // every other name leave st_None.
                if (str=="Address")
                    subfield= BoFldSubTypes.st_Address;
                else if (str=="Telephone No.")
                    subfield= BoFldSubTypes.st_Phone;
                else if (str=="Text")
                    subfield=BoFldSubTypes.st_None;
                else subfield= BoFldSubTypes.st_None;
            }
            else if (field==BoFieldTypes.db_Date)
            {
                // A Date field named "Date" keeps st_None, and only "Time" changes it.
                switch (str)
                {
                    case "Time":
                        subfield= BoFldSubTypes.st_Time;
                        break;
                    case "Date":
                        subfield= BoFldSubTypes.st_None;
                        break;
                }
            }
            else if (field==BoFieldTypes.db_Float)
            {
                switch (str)
                {
                    case "Rate":
                        subfield= BoFldSubTypes.st_Rate;
                        break;
                    case "Price":
                        subfield= BoFldSubTypes.st_Price;
                        break;
                    case "Quantity":
                        subfield= BoFldSubTypes.st_Quantity;
                        break;
                    case "Measure":
                        subfield= BoFldSubTypes.st_Measurement;
                        break;
                    case "Percent":
                        subfield= BoFldSubTypes.st_Percentage;
                        break;
                }
            }
            else if (field==BoFieldTypes.db_Memo)
            {
                switch (str)
                {
                    case "Link":
                        subfield = BoFldSubTypes.st_Link;
                        break;
                    case "Memo":
                        // A Memo field named "Memo" gets the image subtype, not st_None.
                        subfield = BoFldSubTypes.st_Image;
                        break;
                }
            }
        }

        /// <summary>
        /// Numbers 1 to 9 each select one server type. Zero, negatives and anything above 9 give
        /// dst_MSSQL2012, the same result as 7.
        /// </summary>
        public static BoDataServerTypes ServerType(int serverNum)
        {
            switch (serverNum)
            {
                case 1:
                    return BoDataServerTypes.dst_MSSQL;
                case 2:
                    return BoDataServerTypes.dst_DB_2;
                case 3:
                    return BoDataServerTypes.dst_SYBASE;
                case 4:
                    return BoDataServerTypes.dst_MSSQL2005;
                case 5:
                    return BoDataServerTypes.dst_MAXDB;
                case 6:
                    return BoDataServerTypes.dst_MSSQL2008;
                case 7:
                    return BoDataServerTypes.dst_MSSQL2012;
                case 8:
                    return BoDataServerTypes.dst_MSSQL2014;
                case 9:
                    return BoDataServerTypes.dst_HANADB;
                default:
                    return BoDataServerTypes.dst_MSSQL2012;
            }
        }

        /// <summary>
        /// Unlisted numbers such as 4, 33 and 34 give ln_English, the same as 3. Both 2 and 32 give
        /// ln_Arabic.
        /// </summary>
        public static BoSuppLangs SuppLangs(int lanNum)
        {
            switch (lanNum)
            {
                case 1:
                    return BoSuppLangs.ln_Hebrew;
                case 2:
                    return BoSuppLangs.ln_Arabic;
                case 3:
                    return BoSuppLangs.ln_English;
                case 5:
                    return BoSuppLangs.ln_Polish;

                case 6:
                    return BoSuppLangs.ln_English_Sg;
                case 7:
                    return BoSuppLangs.ln_Spanish_Pa;
                case 8:
                    return BoSuppLangs.ln_English_Gb;
                case 9:
                    return BoSuppLangs.ln_German;
                case 10:
                    return BoSuppLangs.ln_Serbian;
                case 11:
                    return BoSuppLangs.ln_Danish;
                case 12:
                    return BoSuppLangs.ln_Norwegian;
                case 13:
                    return BoSuppLangs.ln_Italian;
                case 14:
                    return BoSuppLangs.ln_Hungarian;
                case 15:
                    return BoSuppLangs.ln_Chinese;
                case 16:
                    return BoSuppLangs.ln_Dutch;
                case 17:
                    return BoSuppLangs.ln_Finnish;
                case 18:
                    return BoSuppLangs.ln_Greek;
                case 19:
                    return BoSuppLangs.ln_Portuguese;
                case 20:
                    return BoSuppLangs.ln_Swedish;
                case 21:
                    return BoSuppLangs.ln_English_Cy;
                case 22:
                    return BoSuppLangs.ln_French;
                case 23:
                    return BoSuppLangs.ln_Spanish;
                case 24:
                    return BoSuppLangs.ln_Russian;
                case 25:
                    return BoSuppLangs.ln_Spanish_La;
                case 26:
                    return BoSuppLangs.ln_Czech_Cz;
                case 27:
                    return BoSuppLangs.ln_Slovak_Sk;
                case 28:
                    return BoSuppLangs.ln_Korean_Kr;
                case 29:
                    return BoSuppLangs.ln_Portuguese_Br;
                case 30:
                    return BoSuppLangs.ln_Japanese_Jp;
                case 31:
                    return BoSuppLangs.ln_Turkish_Tr;
                case 32:
                    return BoSuppLangs.ln_Arabic;
                case 35:
                    return BoSuppLangs.ln_TrdtnlChinese_Hk;
                default:
                    return BoSuppLangs.ln_English;
            }
        }

    }
}
