/*
 * Holds one row of a child table whose values all live in the FieldDictionary inherited from
 * ChildBeans: each property reads or writes that dictionary's entry under the key matching its own
 * name. Rows are enumerated through ChildBeansEnum built over this instance. IsRowFilled makes the
 * row count as filled based only on U_DocType.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
    [Log]
    internal class ScenarioExtractedDocuments : ChildBeans, IScenarioExtractedDocuments
    {
        public ScenarioExtractedDocuments(bool master) : base(master)
        {
        }

        public ScenarioExtractedDocuments(ChildBeans childBeans) : base(childBeans)
        {
        }

        /// <summary>
        /// Each constructor only forwards its arguments to ChildBeans and keeps no state of its
        /// own.
        /// </summary>
        public ScenarioExtractedDocuments(bool master, IUDOBean masterBean) : base(master, masterBean)
        {
        }

        /// <summary>
        /// Iteration is handed to ChildBeansEnum over this instance and yields items typed as the
        /// same interface this class implements.
        /// </summary>
        public IEnumerator<IScenarioExtractedDocuments> GetEnumerator() => new ChildBeansEnum<IScenarioExtractedDocuments>(this);

        /// <summary>
        /// The non-generic form returns the generic enumerator, so both kinds of loop walk the same
        /// sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Null and an empty string both leave the row unfilled, whatever the other fields hold.
        /// </summary>
        public override bool IsRowFilled() => !string.IsNullOrEmpty(U_DocType);

        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public int LineId { get => FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }
        /// <summary>
        /// Object and LogInst expose getters only, so they can be read but not set through this
        /// class.
        /// </summary>
        public string Object => FieldDictionary["Object"].Value;
        public int LogInst => FieldDictionary["LogInst"].Value;
        public string U_DocType { get => FieldDictionary["U_DocType"].Value; set => FieldDictionary["U_DocType"].Value = value; }
        public YesNoType U_ExtractClassification { get => FieldDictionary["U_ExtractClassification"].Value; set => FieldDictionary["U_ExtractClassification"].Value = value; }
        public YesNoType U_ExtractProject { get => FieldDictionary["U_ExtractProject"].Value; set => FieldDictionary["U_ExtractProject"].Value = value; }
        public YesNoType U_ExtractOcrCode { get => FieldDictionary["U_ExtractOcrCode"].Value; set => FieldDictionary["U_ExtractOcrCode"].Value = value; }

        /// <summary>
        /// The numbered OcrCode flags follow the same pattern, each bound to its own dictionary
        /// key.
        /// </summary>
        public YesNoType U_ExtractOcrCode2 { get => FieldDictionary["U_ExtractOcrCode2"].Value; set => FieldDictionary["U_ExtractOcrCode2"].Value = value; }
        public YesNoType U_ExtractOcrCode3 { get => FieldDictionary["U_ExtractOcrCode3"].Value; set => FieldDictionary["U_ExtractOcrCode3"].Value = value; }
        public YesNoType U_ExtractOcrCode4 { get => FieldDictionary["U_ExtractOcrCode4"].Value; set => FieldDictionary["U_ExtractOcrCode4"].Value = value; }
        public YesNoType U_ExtractOcrCode5 { get => FieldDictionary["U_ExtractOcrCode5"].Value; set => FieldDictionary["U_ExtractOcrCode5"].Value = value; }
    }
}
