/*
 * Describes a customer equipment card keyed by an int card number. GetByKey loads a card; Add,
 * Update, Remove and Close each return an int status; GetAsXML, SaveXML and SaveToFile export it.
 * EquipmentCardNum is read-only, so the key is supplied through GetByKey rather than set on the
 * object.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface CustomerEquipmentCards : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		int Add ();
		/// <summary>
		/// FileName is passed by ref, so the caller's variable may change on return.
		/// </summary>
		void SaveXML (ref string FileName);
		int Update ();
		int Remove ();
		bool GetByKey (int EquipmentCardNum);
		int Close ();
		string GetAsXML ();
		void SaveToFile (string FileName);

		// ================================================================
		// Properties
		// ================================================================

		UserFields UserFields {get;}
		DataBrowser Browser {get;}
		int EquipmentCardNum {get;}
		string CustomerCode {get; set;}
		string CustomerName {get; set;}
		int ContactEmployeeCode {get; set;}
		string DirectCustomerCode {get; set;}
		string DirectCustomerName {get; set;}
		string ManufacturerSerialNum {get; set;}
		string InternalSerialNum {get; set;}
		string ItemCode {get; set;}
		string ItemDescription {get; set;}
		/// <summary>
		/// InvoiceCode and DeliveryCode are settable, while InvoiceNumber, DeliveryNumber,
		/// DeliveryDate and ContactPhone are read-only.
		/// </summary>
		int InvoiceCode {get; set;}
		int InvoiceNumber {get;}
		DateTime DeliveryDate {get;}
		string ContactPhone {get;}
		string Street {get; set;}
		string Block {get; set;}
		string ZipCode {get; set;}
		string City {get; set;}
		string County {get; set;}
		string CountryCode {get; set;}
		string StateCode {get; set;}
		string InstallLocation {get; set;}
		Attachments Attachments {get;}
		int DeliveryCode {get; set;}
		int DeliveryNumber {get;}
		BoSerialNumberStatus StatusOfSerialNumber {get; set;}
		int ReplaceSN {get; set;}
		int DefaultTechnician {get; set;}
		int ReplacedBySN {get; set;}
		int Defaultterritory {get; set;}
		string BuildingFloorRoom {get; set;}
		int AttachmentEntry {get; set;}
		ServiceTypeEnum ServiceBPType {get; set;}
		string StreetNo {get; set;}
	}
}
