using System.Collections.Generic;

namespace CylaLia.Core2.DI.Setup.UDO.Model.Representation
{
    /// <summary>
    /// Plain record mirroring an existing user field definition, including its list of valid
    /// values.
    /// </summary>
    public class FieldRepresentation
    {
        public FieldRepresentation()
        {
            // Starts with an empty list so callers can add values without a null check.
            ValidValues = new List<ValueDefinition>();
        }

        public string TableID { get; set; }
        public int FieldID { get; set; }
        public string AliasID { get; set; }
        public string Descr { get; set; }
        public string TypeID { get; set; }
        public string EditType { get; set; }
        public int SizeID { get; set; }
        public int EditSize { get; set; }
        public string Dflt { get; set; }
        public bool NotNull { get; set; }
        /// <summary>
        /// Held as a flag here, whereas ValueDefinition keeps an IndexID of the same name as an int
        /// position.
        /// </summary>
        public bool IndexID { get; set; }
        public string RTable { get; set; }
        public int RField { get; set; }
        public string Action { get; set; }
        public bool Sys { get; set; }
        public string RelUDO { get; set; }
        public string ValidRule { get; set; }
        public List<ValueDefinition> ValidValues { get; set; }
        /// <summary>
        /// One allowed value of the field, tied back to it through TableID and FieldID.
        /// </summary>
        public class ValueDefinition
        {
            public string TableID { get; set; }
            public int FieldID { get; set; }
            public int IndexID { get; set; }
            public string FldValue { get; set; }
            public string Descr { get; set; }
            public ValueDefinition() { }
        }
    }
}
