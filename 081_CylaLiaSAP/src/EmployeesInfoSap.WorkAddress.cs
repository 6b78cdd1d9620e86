/*
 * Exposes the employee's work address (street, block, zip code, city, county and country code) as
 * read-write properties that pass straight through to the employeesinfo field. Each getter returns
 * that field's member and each setter writes the value to it, with no conversion, validation or
 * caching, so reads reflect that object's current state.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class EmployeesInfoSap : BaseCOMBridge, EmployeesInfo
    {
        /// <summary>
        /// Null or empty values pass through unchanged, since nothing here trims or checks them.
        /// </summary>
        public String WorkStreet
        {
            get
            {
                return employeesinfo.WorkStreet;
            }
            set
            {
                employeesinfo.WorkStreet = value;
            }
        }
        public String WorkBlock
        {
            get
            {
                return employeesinfo.WorkBlock;
            }
            set
            {
                employeesinfo.WorkBlock = value;
            }
        }
        /// <summary>
        /// Kept as a string, so a zip code such as 01234 keeps its leading zero.
        /// </summary>
        public String WorkZipCode
        {
            get
            {
                return employeesinfo.WorkZipCode;
            }
            set
            {
                employeesinfo.WorkZipCode = value;
            }
        }
        public String WorkCity
        {
            get
            {
                return employeesinfo.WorkCity;
            }
            set
            {
                employeesinfo.WorkCity = value;
            }
        }
        public String WorkCounty
        {
            get
            {
                return employeesinfo.WorkCounty;
            }
            set
            {
                employeesinfo.WorkCounty = value;
            }
        }
        /// <summary>
        /// Nothing here checks the code's format or casing.
        /// </summary>
        public String WorkCountryCode
        {
            get
            {
                return employeesinfo.WorkCountryCode;
            }
            set
            {
                employeesinfo.WorkCountryCode = value;
            }
        }

    }
}
