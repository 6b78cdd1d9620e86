/*
 * Declares one serial number's detail record. DocEntry, ItemCode, ItemDescription and SystemNumber
 * are read-only, while the serial, lot, date, location and detail fields are editable.
 * SerialNumberDetailsService.Get returns this object, and Update takes it back.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SerialNumberDetail : IDisposable, IBaseSap
	{
		int DocEntry { get; }
		string ItemCode { get; }
		string ItemDescription { get; }
		string MfrSerialNo { get; set; }
		string SerialNumber { get; set; }
		string LotNumber { get; set; }
		int SystemNumber { get; }
		DateTime AdmissionDate { get; set; }
		DateTime ManufacturingDate { get; set; }
		DateTime ExpirationDate { get; set; }
		DateTime MfrWarrantyStart { get; set; }
		DateTime MFrWarrantyEnd { get; set; }
		string Location { get; set; }
		string Details { get; set; }
		/// <summary>
		/// This is typed Fields, while SerialNumbers and the tax records expose the UserFields
		/// type.
		/// </summary>
		Fields UserFields { get; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
