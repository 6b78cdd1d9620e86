/*
 * Describes child rows linking a source recommendation code to a base document entry and line.
 * Each row also carries its document type, item, revision, inventory quantity and identifier name.
 * The type enumerates itself and is marked for bulk use in all modes.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Bulk;

namespace CylaLia.ProcessForce.API.Documents.MRP.OrderRecomendations
{
  [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_MRC1_CODE")]
  [BulkSupportedObject(BulkSupportedModes.All)]
  public interface IMRPOrderRecomendationLinks : IUDOChildBean, IEnumerable<IMRPOrderRecomendationLinks>
  {
	string U_SourceRecCode { get; set; }
	int U_BaseDocEntry { get; set; }
	string U_IdentifierName { get; set; }
	double U_InverntoryQty { get; set; }
	int U_BaseLineNum { get; set; }
	string U_DocType { get; set; }
	string U_ItemCode { get; set; }
	string U_Revision { get; set; }
	/// <summary>
	/// U_Project, U_Classification and the five OcrCode fields match by name the seven
	/// ExtractedFieldType members that a scenario can flag for extraction.
	/// </summary>
	string U_Classification { get; set; }
	string U_Project { get; set; }
	string U_OcrCode { get; set; }
	string U_OcrCode2 { get; set; }
	string U_OcrCode3 { get; set; }
	string U_OcrCode4 { get; set; }
	string U_OcrCode5 { get; set; }
  }
}
