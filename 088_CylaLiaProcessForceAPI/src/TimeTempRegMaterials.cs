/*
 * Exposes one row of a child collection as typed properties, each reading and writing the entry
 * under its own key in the inherited FieldDictionary. A row counts as filled only when U_DocType
 * holds text. Enumeration walks the rows through ChildBeansEnum, typed as ITimeTempMaterials.
 */
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Contexts;
using PostSharp.Patterns.Diagnostics.RecordBuilders;
using System.Collections;
using System.Collections.Generic;


namespace

CylaLia.ProcessForce.API.Documents.TimeTempRegEntry
{
    class TimeTempRegMaterials : ChildBeans, ITimeTempMaterials
    {
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public string Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }

        public int U_TargetNumber
        {
            get { return FieldDictionary["U_TargetNumber"].Value; }
            set { FieldDictionary["U_TargetNumber"].Value = value; }

        }
    
        public int U_TargetEntry
        {
            get { return FieldDictionary["U_TargetEntry"].Value; }
            set { FieldDictionary["U_TargetEntry"].Value = value; }

        }

        public string U_DocType
        {
            get { return FieldDictionary["U_DocType"].Value; }
            set { FieldDictionary["U_DocType"].Value = value; }

        }

        /// <summary>
        /// All three constructors only forward their arguments to ChildBeans and add no state of
        /// their own.
        /// </summary>
        public TimeTempRegMaterials(bool master, IUDOBean bean) :base(master, bean)
        {
        }

        public TimeTempRegMaterials(bool master) : base(master)
        {
        }

        public TimeTempRegMaterials(ChildBeans master) : base(master)
        {
        }

        /// <summary>
        /// Only U_DocType decides: null or "" means an empty row, whatever Code, Name or the target
        /// fields hold.
        /// </summary>
        public override bool IsRowFilled()
        {

            return !string.IsNullOrEmpty(U_DocType);
        }

        /// <summary>
        /// The new modifier hides the base enumerator so foreach over this type yields
        /// ITimeTempMaterials.
        /// </summary>
        public new IEnumerator<ITimeTempMaterials> GetEnumerator()
        {
            return new ChildBeansEnum<ITimeTempMaterials>(this);
        }

        /// <summary>
        /// The non-generic path forwards here, so both enumerators walk the rows the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
