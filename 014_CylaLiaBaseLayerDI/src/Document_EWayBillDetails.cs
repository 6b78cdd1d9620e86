using System;

namespace CylaLia.BaseLayer.DI
{
   /// <summary>
   /// Declares e-way bill data for a document. DocEntry is read-only, and everything else can be
   /// set: supply and transaction types, transport mode and distance, vehicle and transporter
   /// details, bill number and dates, and name, GSTIN, address, zip and state GST code fields for
   /// the bill-from, dispatch-from, bill-to and ship-to sides. Unlike most records here, it
   /// declares no XML methods and no line selection.
   /// </summary>
   [SAP]
   public interface Document_EWayBillDetails : IDisposable, IBaseSap	{			
	int DocEntry {get;}
	EWBSupplyTypeEnum SupplyType {get;set;}
	int SubType {get;set;}
	string DocumentType {get;set;}
	int TransportationMode {get;set;}
	double Distance {get;set;}
	string TransporterDocNo {get;set;}
	System.DateTime TransporterDocDate {get;set;}
	string VehicleType {get;set;}
	string VehicleNo {get;set;}
	string EWayBillNo {get;set;}
	System.DateTime EWayBillDate {get;set;}
	string BillFromName {get;set;}
	string BillFromGSTIN {get;set;}
	string BillFromStateGSTCode {get;set;}
	string DispatchFromAddress1 {get;set;}
	string DispatchFromAddress2 {get;set;}
	string DispatchFromZipCode {get;set;}
	string DispatchFromStateGSTCode {get;set;}
	string BillToName {get;set;}
	string BillToGSTIN {get;set;}
	string BillToStateGSTCode {get;set;}
	string ShipToAddress1 {get;set;}
	string ShipToAddress2 {get;set;}
	string ShipToZipCode {get;set;}
	string ShipToStateGSTCode {get;set;}
	int MainHSNEntry {get;set;}
	string DispatchFromPlace {get;set;}
	string ShipToPlace {get;set;}
	string TransporterID {get;set;}
	string TransporterName {get;set;}
	System.DateTime EWayBillExpirationDate {get;set;}
	int TransporterEntry {get;set;}
	int TransporterLineNumber {get;set;}
	EWBTransactionTypeEnum TransactionType {get;set;}

}
}
