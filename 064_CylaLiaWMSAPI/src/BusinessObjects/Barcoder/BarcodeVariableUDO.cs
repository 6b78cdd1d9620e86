/*
 * Exposes one barcode variable row of a UDO as typed properties, each reading and writing an entry
 * of FieldDictionary by its field key. The three constructors only hand their arguments to
 * ChildBeans. Enumeration walks the rows as IBarcodeVariableUDO, and IsRowFilled decides on the
 * Name field alone.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core2.Beans;
// ReSharper disable UnusedMember.Global
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

namespace CylaLia.WMS.API.BusinessObjects.Barcoder
{
    public class BarcodeVariableUDO : ChildBeans, IBarcodeVariableUDO
    {
        public BarcodeVariableUDO()
        {
        }

        public BarcodeVariableUDO(ChildBeans childBeans) : base(childBeans)
        {
        }

        public BarcodeVariableUDO(bool master, UDOBean baseUdo) : base(master, baseUdo)
        {
        }

        /// <summary>
        /// Code, LineId, Object and LogInst use keys without the U_ prefix, while the later
        /// properties use prefixed keys, so Id and Name read U_Id and U_Name rather than keys
        /// matching their own names.
        /// </summary>
        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public int LineId { get => FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }
        public string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public int U_LineNum { get => FieldDictionary["U_LineNum"].Value; set => FieldDictionary["U_LineNum"].Value = value; }
        public int Id { get => FieldDictionary["U_Id"].Value; set => FieldDictionary["U_Id"].Value = value; }
        public string Name { get => FieldDictionary["U_Name"].Value; set => FieldDictionary["U_Name"].Value = value; }
        public string Description { get => FieldDictionary["U_Description"].Value; set => FieldDictionary["U_Description"].Value = value; }
        public string GS1Code { get => FieldDictionary["U_GS1Code"].Value; set => FieldDictionary["U_GS1Code"].Value = value; }
        public string GS1Name { get => FieldDictionary["U_GS1Name"].Value; set => FieldDictionary["U_GS1Name"].Value = value; }
        public int IsGlobalOutput { get => FieldDictionary["U_IsGlobalOutput"].Value; set => FieldDictionary["U_IsGlobalOutput"].Value = value; }
        public int PassToOutput { get => FieldDictionary["U_PassToOutput"].Value; set => FieldDictionary["U_PassToOutput"].Value = value; }
        public string Type { get => FieldDictionary["U_Type"].Value; set => FieldDictionary["U_Type"].Value = value; }

        /// <summary>
        /// Hides the inherited enumerator with one typed to IBarcodeVariableUDO, built by
        /// ChildBeansEnum over this instance, so foreach yields the interface type.
        /// </summary>
        public new IEnumerator<IBarcodeVariableUDO> GetEnumerator()
        {
            return new ChildBeansEnum<IBarcodeVariableUDO>(this);
        }

        /// <summary>
        /// The non-generic member forwards to the typed enumerator, so both ways of enumerating
        /// give the same sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// A row counts as filled only when Name, read from U_Name, is neither null nor empty; Code
        /// or Type set on their own leave it unfilled.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(Name))
            {
                return true;
            }

            return false;
        }
    }
}
