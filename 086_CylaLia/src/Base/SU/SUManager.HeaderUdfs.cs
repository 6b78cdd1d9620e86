/*
 * Writes one business property onto a general data object as a user-defined field, naming it with
 * a "U_" prefix and converting the value to the CLR type that matches the declared data type. It
 * also exposes a shared static list of three column names.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core2;
using CylaLia.BaseLayer.DI;
using CylaLia.WebAPI.Model.BusinessItem;
using OpenNETCF.IoC;
using CylaLia.Configuration;
using NLog;
using CylaLia.Base.Session;
using System.Data.SqlClient;
using CylaLia.Barcode.Decoder;
namespace CylaLia.Base.SU
{
    public partial class SUManager
    {
		/// <summary>
		/// Public, static and mutable, so a change made by any caller is seen by every other user
		/// of the list.
		/// </summary>
		public static List<string> IgnoredUDFColumns = new List<string> { "CTSPWhsCode", "CTSPBinAbsEntry", "CTSPBinCode" };
       

        #region WMS
        public static void SetUDFForSuHeader(BusinessProperty item, CylaLia.BaseLayer.DI.GeneralData lpl)
        {
            // The prefix is always added, so a property named Weight becomes U_Weight, and a name
            // already starting with U_ becomes U_U_….
            string sPropName = "U_" + item.Name;
            switch (item.DataType)
            {
                case PropertyDataType.BOInt:
                    // Convert treats a null value as 0 here, while a non-numeric string throws
                    // FormatException.
                    lpl.SetProperty(sPropName, Convert.ToInt32(item.Value));
                    break;
                case PropertyDataType.BODouble:
                    lpl.SetProperty(sPropName, Convert.ToDouble(item.Value));
                    break;
                case PropertyDataType.BOString:
                    lpl.SetProperty(sPropName, Convert.ToString(item.Value));
                    break;
                case PropertyDataType.BODate:
                    lpl.SetProperty(sPropName, Convert.ToDateTime(item.Value));
                    break;
                default:
                    // Other data types pass the value through unconverted.
                    lpl.SetProperty(sPropName, item.Value);
                    break;
            }
        }
        #endregion
    }
}
