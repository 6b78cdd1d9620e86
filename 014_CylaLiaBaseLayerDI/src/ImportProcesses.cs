/*
 * Import document details as seven settable properties: type code, document and additional
 * numbers, registry and customs clearance dates, a drawback account number and a double discount
 * value. Unlike its neighbours, it has no XML methods.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
	[SAP]
	[PublicAPI]
	public partial interface ImportProcesses : System.IDisposable,IBaseSap 
	{
	string ImportationDocumentTypeCode { get; set; }
	string ImportationDocumentNumber { get; set; }
	System.DateTime DateOfRegistry_DI_DSI_DA { get; set; }
	System.DateTime CustomsClearanceDate { get; set; }
	string DrawbackRegimeConcessionAccountNumber { get; set; }
	string AdditionalNumber { get; set; }
	double AdditionalItemDiscountValue { get; set; }

	}
}
