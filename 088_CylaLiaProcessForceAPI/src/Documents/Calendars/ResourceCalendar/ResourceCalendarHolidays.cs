/*
 * Holiday rows of a resource calendar are exposed as a child bean collection, and every field
 * property reads and writes FieldDictionary by its column name. InitChild registers a DS_RowNo
 * data-source column, and its value comes from the current row position rather than from stored
 * data. A row counts as filled only when U_Date holds neither extreme DateTime value. Enumeration
 * wraps this object in ChildBeansEnum, so callers iterate the rows as IResourceCalendarHolidays.
 */
using CylaLia.Core.DI.Database;
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar
{
    class ResourceCalendarHolidays : ChildBeans, IResourceCalendarHolidays
    {
        /// <summary>
        /// CurrentPos is zero-based, so position 0 shows as "1" and position 4 as "5".
        /// </summary>
        public string DS_RowNo
        {
            get
            {
                return (CurrentPos + 1).ToString();
            }
        }
        public ResourceCalendarHolidays(bool master) : base(master) { }
        public ResourceCalendarHolidays(ChildBeans childBeans) : base(childBeans)
        {
        }
        public ResourceCalendarHolidays(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        public override void InitChild()
        {
            UDSDeclaration.Add
                (
                    new UDSDeclaration("DS_RowNo", "RCL3_RowNo", typeof(string))
                );

        }
        /// <summary>
        /// Either extreme DateTime marks the row as empty; any other date, including one with a
        /// time of day, counts as filled.
        /// </summary>
        public override bool IsRowFilled()
        {
            return (U_Date != DateTime.MinValue && U_Date != DateTime.MaxValue);
        }
       
        public IEnumerator<IResourceCalendarHolidays> GetEnumerator()
        {
            return new ChildBeansEnum<IResourceCalendarHolidays>(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public string Code { get => FieldDictionary["Code"].Value; set { FieldDictionary["Code"].Value = value; } }
        public int LineId { get => FieldDictionary["LineId"].Value; set { FieldDictionary["LineId"].Value = value; } }
        public string Object { get => FieldDictionary["Object"].Value; set { FieldDictionary["Object"].Value = value; } }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set { FieldDictionary["LogInst"].Value = value; } }
        public DateTime U_Date { get => FieldDictionary["U_Date"].Value; set { FieldDictionary["U_Date"].Value = value; } }
        public string U_Remarks { get => FieldDictionary["U_Remarks"].Value; set { FieldDictionary["U_Remarks"].Value = value; } }
        /// <summary>
        /// No setter is given, and the attribute ties this value to the Code key property.
        /// </summary>
        [CylaLia.Core.DI.Attributes.KeyProperty("Code")]
        public string U_ParentCode { get => FieldDictionary["U_ParentCode"].Value; }
    }
}
