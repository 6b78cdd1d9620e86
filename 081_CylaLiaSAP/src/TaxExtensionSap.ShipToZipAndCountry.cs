/*
 * Exposes six string address fields as properties that read and write straight through to the
 * wrapped taxextension object, so this class keeps no copy of its own.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	partial class TaxExtensionSap : BaseCOMBridge, TaxExtension
	{
		/// <summary>
		/// Like the five below, this passes values through, so a null or empty value is handed on
		/// unchanged with no check here.
		/// </summary>
		public string ZipCodeS { get => taxextension.ZipCodeS; set => taxextension.ZipCodeS = value; }
		public string CountyS { get => taxextension.CountyS; set => taxextension.CountyS = value; }
		public string StateS { get => taxextension.StateS; set => taxextension.StateS = value; }
		public string CountryS { get => taxextension.CountryS; set => taxextension.CountryS = value; }
		public string StreetB { get => taxextension.StreetB; set => taxextension.StreetB = value; }
		public string BlockB { get => taxextension.BlockB; set => taxextension.BlockB = value; }
	}
}
