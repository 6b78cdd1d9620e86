/*
 * Reads licence plate data from an SAP Business One company. It takes the plate code from the end
 * of an item code, looks up a plate record's Code by its U_LplCode value, and reads the plate
 * prefix from the CT_PF_Config general service. The token on each call picks the company
 * connection.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using SAPbobsCOM;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    public static class LicencePlateManager
    {
        /// <summary>
        /// Keeps the last eight characters, so "ITEM12345678" gives "12345678". Shorter input comes
        /// back whole, and empty input makes Aggregate throw.
        /// </summary>
        public static string ExtractLicencePlateCodeFromOITMCode( string itemMasterDataCode )
        {
            return itemMasterDataCode
                .Reverse()
                .Take( 8 )
                .Reverse()
                .Select( x => x.ToString() )
                .Aggregate( ( x, y ) => x + y );
        }

        public static string GetLicencePlateCode( string token, string licensePlateCode )
        {
            return QueryManager.ExecuteSimpleQuery<string>( token, "@CT_PF_OLPL", "Code", "U_LplCode", licensePlateCode );
        }

        public static string GetLicencePlatePrefix( string Token )
        {
            try
            {
                var generalService = ConnectionHolder.GetCompany( Token ).GetCompanyService().GetGeneralService( "CT_PF_Config" ) as SAPbobsCOM.GeneralService;

                var generalDataParams = generalService.GetDataInterface( SAPbobsCOM.GeneralServiceDataInterfaces.gsGeneralDataParams ) as SAPbobsCOM.GeneralDataParams;
                if ( generalDataParams == null )
                    return string.Empty;
                // Fetches the config record whose Code is "1".
                generalDataParams.SetProperty( "Code", "1" );
                var toReturn = generalService.GetByParams( generalDataParams );
                return (string)toReturn.GetProperty( "U_LplPrefix" );
            }
            catch (Exception ex  )
            {
                // Wraps any failure from the steps above, keeping the original as the inner
                // exception.
                throw new Exception( "An unexpected error occurred during getting License Plates' Prefix value.", ex );
            }
        }

    }
}
