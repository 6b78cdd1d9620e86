/*
 * Exposes rows of order recommendation links as typed properties, each reading and writing an
 * entry of the inherited FieldDictionary whose key matches the property name. A row counts as
 * filled only when U_DocType holds text. Enumeration hands the collection to ChildBeansEnum typed
 * as IMRPOrderRecomendationLinks, and the non-generic enumerator is routed to that same typed one.
 * The constructors just pass their arguments on to the base class.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.MRP.OrderRecomendations
{
    internal class MRPOrderRecomendationLinks : ChildBeans, IMRPOrderRecomendationLinks
    {
        public MRPOrderRecomendationLinks(bool master) : base(master) { }
        public MRPOrderRecomendationLinks(bool master, IUDOBean bean) : base(master, bean) { }
        public MRPOrderRecomendationLinks(ChildBeans childBeans) : base(childBeans) { }
        
        
        /// <summary>
        /// A null or empty U_DocType makes the row unfilled, and no other field is checked, so a
        /// row with only U_ItemCode set still returns false.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_DocType);
        }
        
        /// <summary>
        /// Declared with new, so it hides the base GetEnumerator, and a foreach over a variable of
        /// this class yields IMRPOrderRecomendationLinks items.
        /// </summary>
        public new IEnumerator<IMRPOrderRecomendationLinks> GetEnumerator() => new ChildBeansEnum<IMRPOrderRecomendationLinks>(this);
        
        /// <summary>
        /// The explicit non-generic version forwards to the typed enumerator above, so both ways of
        /// iterating give the same sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        
        /// <summary>
        /// Each key string is written separately from its property name, so renaming a property
        /// leaves its stored key unchanged. U_BaseDocEntry, U_BaseLineNum and U_InverntoryQty read
        /// Value as int or double, and the rest read it as string.
        /// </summary>
        public string U_SourceRecCode { get => FieldDictionary["U_SourceRecCode"].Value; set => FieldDictionary["U_SourceRecCode"].Value = value; }
        public int U_BaseDocEntry { get => FieldDictionary["U_BaseDocEntry"].Value; set => FieldDictionary["U_BaseDocEntry"].Value = value; }
        public string U_IdentifierName { get => FieldDictionary["U_IdentifierName"].Value; set => FieldDictionary["U_IdentifierName"].Value = value; }
        public double U_InverntoryQty { get => FieldDictionary["U_InverntoryQty"].Value; set => FieldDictionary["U_InverntoryQty"].Value = value; }
        public int U_BaseLineNum { get => FieldDictionary["U_BaseLineNum"].Value; set => FieldDictionary["U_BaseLineNum"].Value = value; }
        public string U_DocType { get => FieldDictionary["U_DocType"].Value; set => FieldDictionary["U_DocType"].Value = value; }
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        public string U_Revision { get => FieldDictionary["U_Revision"].Value; set => FieldDictionary["U_Revision"].Value = value; }
        public string U_Classification { get => FieldDictionary["U_Classification"].Value; set => FieldDictionary["U_Classification"].Value = value; }
        public string U_Project{ get => FieldDictionary["U_Project"].Value; set => FieldDictionary["U_Project"].Value = value; }
        public string U_OcrCode{ get => FieldDictionary["U_OcrCode"].Value; set => FieldDictionary["U_OcrCode"].Value = value; }
        public string U_OcrCode2{ get => FieldDictionary["U_OcrCode2"].Value; set => FieldDictionary["U_OcrCode2"].Value = value; }
        public string U_OcrCode3{ get => FieldDictionary["U_OcrCode3"].Value; set => FieldDictionary["U_OcrCode3"].Value = value; }
        public string U_OcrCode4{ get => FieldDictionary["U_OcrCode4"].Value; set => FieldDictionary["U_OcrCode4"].Value = value; }
        public string U_OcrCode5{ get => FieldDictionary["U_OcrCode5"].Value; set => FieldDictionary["U_OcrCode5"].Value = value; }

    }
}
