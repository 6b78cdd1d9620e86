/*
 * Exposes one resource's linked-tool rows as typed properties over the FieldDictionary inherited
 * from ChildBeans, where each getter and setter reads or writes the named entry. Enumeration goes
 * through ChildBeansEnum, and IsRowFilled treats a row as filled only when it has a linked tool
 * code.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    
    internal class ResourceLinkedTools : ChildBeans, IResourceLinkedTools
    {
        public string Code
        {
            get => FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }

        public int LineId
        {
            get => FieldDictionary["LineId"].Value;
            set => FieldDictionary["LineId"].Value = value;
        }

        public string Object
        {
            get => FieldDictionary["Object"].Value;
            set => FieldDictionary["Object"].Value = value;
        }

        public int LogInst
        {
            get => FieldDictionary["LogInst"].Value;
            set => FieldDictionary["LogInst"].Value = value;
        }

        public string U_LinkToolCode
        {
            get => FieldDictionary["U_LinkToolCode"].Value;
            set => FieldDictionary["U_LinkToolCode"].Value = value;
        }

        public IEnumerator<IResourceLinkedTools> GetEnumerator()
        {
            return new ChildBeansEnum<IResourceLinkedTools>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public ResourceLinkedTools(bool master) : base(master)
        {
        }

        public ResourceLinkedTools(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ResourceLinkedTools(bool master, IUDOBean masterbean) : base (master, masterbean)
        {
        }

        /// <summary>
        /// One-based row number as text, taken from the zero-based CurrentPos, so position 0 gives
        /// "1".
        /// </summary>
        public string DsRowNum => (CurrentPos + 1).ToString();

        public override void InitChild()
        {
            // Registers DsRowNum as a dynamic field under the name "RowNumDS3".
            List_DynamicFields.Add("DsRowNum", "RowNumDS3");
        }

        public override bool IsRowFilled()
        {
            // A row whose U_LinkToolCode is null or empty counts as unfilled, whatever its other
            // fields hold.
            return !string.IsNullOrEmpty(U_LinkToolCode);
        }
    }
}
