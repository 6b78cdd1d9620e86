/*
 * Declares the seven extractable field kinds, and scenario rows holding one YesNo flag per kind
 * for each U_DocType. ExtractedFieldType's members line up in order with the U_Extract flags,
 * Project through OcrCode5. IScenario.IsExtractedDocument takes a document type and one of these
 * members.
 */
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
	public enum ExtractedFieldType
	{
		/// <summary>
		/// The explicit values 0 to 6 follow declaration order, so Ocr1 is 2 because Project and
		/// Classification take 0 and 1.
		/// </summary>
		Project = 0,
		Classification = 1,
		Ocr1 = 2,
		Ocr2 = 3,
		Ocr3 = 4,
		Ocr4 = 5,
		Ocr5 = 6
	}
	
	[AppEngineUDOChildBeanAttribute]
	public interface IScenarioExtractedDocuments : IUDOChildBean, IEnumerable<IScenarioExtractedDocuments>
	{
		[AppEnginePropertyIgnore]
		new string Code { get; }
		[AppEnginePropertyIgnore]
		new int LineId { get; }
		[AppEnginePropertyIgnore]
		new string Object { get; }
		[AppEnginePropertyIgnore]
		new int LogInst { get; }
		
		string U_DocType { get; set; }
		
		[DefaultValue(YesNoType.No)]
		YesNoType U_ExtractProject { get; set; }
		[DefaultValue(YesNoType.No)]
		YesNoType U_ExtractClassification{ get; set; }
		
		[DefaultValue(YesNoType.No)]
		YesNoType U_ExtractOcrCode { get; set; }
		[DefaultValue(YesNoType.No)]
		YesNoType U_ExtractOcrCode2 { get; set; }
		[DefaultValue(YesNoType.No)]
		YesNoType U_ExtractOcrCode3 { get; set; }
		[DefaultValue(YesNoType.No)]
		YesNoType U_ExtractOcrCode4 { get; set; }
		[DefaultValue(YesNoType.No)]
		YesNoType U_ExtractOcrCode5 { get; set; }
	}
}
