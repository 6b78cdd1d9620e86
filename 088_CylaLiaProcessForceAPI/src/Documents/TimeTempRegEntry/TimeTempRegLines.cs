/*
 * Exposes one set of time-registration lines as typed properties, each reading and writing a named
 * entry in the inherited FieldDictionary, so the values live in the base class's field store.
 * IsRowFilled applies this line type's own test for a filled row, and the typed enumerator walks
 * the rows as ITimeTempRegLines through ChildBeansEnum.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.TimeTempRegEntry
{
    internal class TimeTempRegLines : Core.ChildBeans, ITimeTempRegLines
    {
        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }

        public DateTime U_StartDate { get => FieldDictionary["U_StartDate"].Value; set => FieldDictionary["U_StartDate"].Value = value; }
        public DateTime U_EndDate { get => FieldDictionary["U_EndDate"].Value; set => FieldDictionary["U_EndDate"].Value = value; }
        /// <summary>
        /// Only the two time properties carry the TimeType attribute; the two date properties do
        /// not.
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime U_StartTime { get => FieldDictionary["U_StartTime"].Value; set => FieldDictionary["U_StartTime"].Value = value; }
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime U_EndTime { get => FieldDictionary["U_EndTime"].Value; set => FieldDictionary["U_EndTime"].Value = value; }

        public string U_Type { get => FieldDictionary["U_Type"].Value; set => FieldDictionary["U_Type"].Value = value; }

        public TimeTempRegLines(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public TimeTempRegLines(bool master) : base(master)
        {
        }

        public TimeTempRegLines(ChildBeans master) : base(master)
        {
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only if U_Type is non-empty and U_StartDate is neither
            // DateTime.MinValue nor MaxValue; end date and times are ignored, so a blank U_Type
            // gives false even with a valid start date.
            return !string.IsNullOrEmpty(this.U_Type) &&( this.U_StartDate != DateTime.MinValue && this.U_StartDate!=DateTime.MaxValue);
        }


        /// <summary>
        /// Hides the base enumerator with new, so foreach over this type yields ITimeTempRegLines
        /// items.
        /// </summary>
        public new IEnumerator<ITimeTempRegLines> GetEnumerator()
        {
            return new Core.ChildBeansEnum<ITimeTempRegLines>(this);
        }
        /// <summary>
        /// Routes the non-generic IEnumerable to the same typed enumerator, so both paths walk the
        /// rows the same way.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
