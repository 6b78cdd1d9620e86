/*
 * Exposes the home address of an employee record through the EmployeesInfo interface by passing
 * each read and write straight to the employeesinfo field. No property keeps its own copy, trims,
 * validates or converts, so callers always see what that field holds, and an assignment goes to
 * the field at once.
 */
namespace CylaLia.SAP
{
    /// <summary>
    /// CylaLia.SAP.EmployeesInfoSap
    /// </summary>
    internal partial class EmployeesInfoSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeesInfo
    {
        /// <summary>
        /// Street, block, zip code, city, county and country all follow one pattern, so a new
        /// address property should forward to its matching employeesinfo member the same way.
        /// </summary>
        public string HomeStreet
        {
            get
            {
                return employeesinfo.HomeStreet;
            }
            set
            {
                // The value, including null or an empty string, is handed on unchanged, with no
                // check made here.
                employeesinfo.HomeStreet = value;
            }
        }

        public string HomeBlock
        {
            get
            {
                return employeesinfo.HomeBlock;
            }
            set
            {
                employeesinfo.HomeBlock = value;
            }
        }

        public string HomeZipCode
        {
            get
            {
                return employeesinfo.HomeZipCode;
            }
            set
            {
                employeesinfo.HomeZipCode = value;
            }
        }

        public string HomeCity
        {
            get
            {
                return employeesinfo.HomeCity;
            }
            set
            {
                employeesinfo.HomeCity = value;
            }
        }

        public string HomeCounty
        {
            get
            {
                return employeesinfo.HomeCounty;
            }
            set
            {
                employeesinfo.HomeCounty = value;
            }
        }

        public string HomeCountry
        {
            get
            {
                return employeesinfo.HomeCountry;
            }
            set
            {
                employeesinfo.HomeCountry = value;
            }
        }
    }
}
