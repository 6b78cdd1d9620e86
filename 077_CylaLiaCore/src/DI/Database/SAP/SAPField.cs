using System;

namespace CylaLia.Core.DI.Database.SAP
{
    /// <summary>
    /// Adapts an SAPbobsCOM.Field to ICTField, with every member reading or writing the wrapped COM
    /// object directly and caching nothing.
    /// </summary>
    class SAPField : ICTField
    {

        public SAPbobsCOM.Field origField;

        /// <summary>
        /// The argument is stored without a null check, so a null field fails only on the first
        /// member access.
        /// </summary>
        internal SAPField(SAPbobsCOM.Field _origField)
        {

            origField = _origField;
        }


        #region ICTField Members

        public string Description
        {
            get
            {

                return origField.Description;

            }
        }


        public int FieldID
        {
            get
            {

                return origField.FieldID;

            }
        }

        public string Name
        {
            get
            {
                return origField.Name;

            }

        }

        public int Size
        {
            get
            {
                return origField.Size;

            }
        }

        public SAPbobsCOM.BoFieldTypes Type
        {
            get
            {
                return origField.Type;

            }

        }

        public object Value
        {
            get
            {
                return origField.Value;

            }
            set
            {

                // Assignments go straight to the COM field, so changes take effect on it
                // immediately.
                origField.Value = value;

            }
        }

        public int SetNullValue()
        {
            return origField.SetNullValue();
        }

        #endregion

        /// <summary>
        /// The wrapped COM object is handed to the shared release helper, but origField keeps its
        /// reference afterwards.
        /// </summary>
        internal void Dispose()
        {
            CylaLia.Core.DI.Tools.Memory.ReleaseComObject(origField);
        }

        /// <summary>
        /// Returns SAP's yes/no enum, not a bool.
        /// </summary>
        public SAPbobsCOM.BoYesNoEnum IsNull()
        {
            return origField.IsNull();
        }
    }
}
