/*
 * Implements IStarred by reading and writing each property through the FieldDictionary entry named
 * after its column, so the bean holds no field values outside that dictionary. The constructor
 * ties each instance to the Starred object code and table, and BeforeAdd supplies the key before a
 * row is inserted.
 */
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;

namespace CylaLia.AppEngine.MI360.Objects
{
    public class Starred : UDOBean, IStarred
    {
        public string Code
        {
            // Each key, including the U_ ones below, must match a column name of the Starred
            // table, or the lookup finds no field.
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public string Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }

        public string U_Name
        {
            get { return FieldDictionary["U_Name"].Value; }
            set { FieldDictionary["U_Name"].Value = value; }
        }

        public string U_Description
        {
            get { return FieldDictionary["U_Description"].Value; }
            set { FieldDictionary["U_Description"].Value = value; }
        }

        public int U_MainOrderCode
        {
            get { return FieldDictionary["U_MainOrderCode"].Value; }
            set { FieldDictionary["U_MainOrderCode"].Value = value; }
        }

        public int U_TaskCode
        {
            get { return FieldDictionary["U_TaskCode"].Value; }
            set { FieldDictionary["U_TaskCode"].Value = value; }
        }

        public int U_CheckpointCode
        {
            get { return FieldDictionary["U_CheckpointCode"].Value; }
            set { FieldDictionary["U_CheckpointCode"].Value = value; }
        }
        /// <summary>
        /// Repeats the 1/2/3 to M/T/C mapping from IStarred, so the class and the interface declare
        /// the same conversion.
        /// </summary>
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "M", "T", "C" }, 1)]
        public StarredType U_Type
        {
            get { return FieldDictionary["U_Type"].Value; }
            set { FieldDictionary["U_Type"].Value = value; }
        }

        public string U_User
        {
            get { return FieldDictionary["U_User"].Value; }
            set { FieldDictionary["U_User"].Value = value; }
        }

        public Starred()
        {
            // These literals equal StarredTable.OBJECT_CODE and TABLE_NAME and must be changed
            // together with them.
            UDOCode = "CT_MI_StarredTable";
            TableName = "CT_MI_OMOS";
            // The object has no child tables, so both child collections start empty.
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
        }

        protected override bool BeforeAdd()
        {
            // A new code is generated on every add and written into both Code and Name before
            // base.BeforeAdd runs, so any value the caller put in Code or Name is overwritten.
            UDOCodeGeneratorEx generator = new UDOCodeGeneratorEx(this, true, "Code");
            string newCode = generator.NextCode();
            Code = newCode;
            Name = newCode;
            return base.BeforeAdd();
        }


        protected override bool BeforeUpdate()
        {
            // Adds no checks of its own and passes the base result through unchanged.
            return base.BeforeUpdate();
        }
    }
}
