/*
 * Exposes six string properties, each reading and writing the member of the same name on the
 * taxextension field. This part of the class keeps no address values of its own, so every read and
 * write goes straight to that object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

#pragma warning disable 1591
namespace CylaLia.SAP
{
    internal partial class TaxExtensionSap : BaseCOMBridge, TaxExtension
    {
        /// <summary>
        /// Values pass through unchanged in both directions: nothing here trims, validates or
        /// checks for null before handing them on.
        /// </summary>
        public string BuildingB
        {
            get
            {
                return taxextension.BuildingB;
            }
            set
            {
                taxextension.BuildingB = value;;
            }
        }
        public string CityB
        {
            get
            {
                return taxextension.CityB;
            }
            set
            {
                taxextension.CityB = value;;
            }
        }
        public string ZipCodeB
        {
            get
            {
                return taxextension.ZipCodeB;
            }
            set
            {
                taxextension.ZipCodeB = value;;
            }
        }
        /// <summary>
        /// Like the others, this property forwards the value as given, so an empty string reaches
        /// taxextension unchanged.
        /// </summary>
        public string CountyB
        {
            get
            {
                return taxextension.CountyB;
            }
            set
            {
                taxextension.CountyB = value;;
            }
        }
        public string StateB
        {
            get
            {
                return taxextension.StateB;
            }
            set
            {
                taxextension.StateB = value;;
            }
        }
        /// <summary>
        /// This is the last pass-through.
        /// </summary>
        public string CountryB
        {
            get
            {
                return taxextension.CountryB;
            }
            set
            {
                taxextension.CountryB = value;;
            }
        } 
    }
}
#pragma warning restore 1591
