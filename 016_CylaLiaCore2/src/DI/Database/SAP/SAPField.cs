using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Tools;

namespace CylaLia.Core2.DI.Database.SAP
{
    /// <summary>
    ///     Wraps a BaseLayer field as an ICTField
    /// </summary>
    internal class SAPField : ICTField
    {
        /// <summary>
        ///     SAP BaseLayer Field object
        /// </summary>
        public Field origField;

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="_origField">CylaLia BaseLayer Field object to wrap</param>
        internal SAPField(Field _origField)
        {
            // The field is kept as passed and is not copied. Each property below reads the wrapped
            // object on every call, so it sees the values that object holds at that moment.
            origField = _origField;
        }

        /// <summary>
        ///     Returns the description of the field
        /// </summary>
        public string Description { get { return origField.Description; } }
        /// <summary>
        ///     Returns the ID of the field
        /// </summary>
        public int FieldID { get { return origField.FieldID; } }
        /// <summary>
        ///     Returns the name of the field
        /// </summary>
        public string Name { get { return origField.Name; } }
        /// <summary>
        ///     Returns the size of the field
        /// </summary>
        public int Size { get { return origField.Size; } }
        /// <summary>
        ///     Returns the type of the field
        /// </summary>
        public BoFieldTypes Type { get { return origField.Type; } }
        /// <summary>
        ///     Returns or sets the value of the field
        /// </summary>
        public dynamic Value
        {
            get { return origField.Value; }
            set { origField.Value = value; }
        }

        /// <summary>
        /// Sets the field to null (SAP null)
        /// </summary>
        /// <returns>Result returned by the wrapped field</returns>
        public int SetNullValue()
        {
            // The int from the wrapped field is passed back unchanged, with no check here.
            return origField.SetNullValue();
        }

        /// <summary>
        /// Releases the COM object behind the wrapped field through Memory.ReleaseComObject. Once
        /// this runs, every other member of this wrapper reads or writes through that same released
        /// object, so call it only when the wrapper is done with.
        /// </summary>
        internal void Dispose()
        {
            Memory.ReleaseComObject(origField);
        }
    }

}
