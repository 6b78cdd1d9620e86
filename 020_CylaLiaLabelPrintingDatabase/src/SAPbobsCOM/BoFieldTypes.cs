namespace SAPbobsCOM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Identifies the BoFieldTypes Enum
    /// </summary>
    [Guid("D4CEAC7F-8997-4B65-BD02-0EB424C424F4")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoFieldTypes")]
    public enum BoFieldTypes
    {

        /// <summary>
        /// Identifies <see cref="BoFieldTypes"/> In SAP as BoFieldTypes.db_Alpha
        /// </summary>
        db_Alpha = 0,

        /// <summary>
        /// Identifies <see cref="BoFieldTypes"/> In SAP as BoFieldTypes.db_Memo
        /// </summary>
        db_Memo = 1,

        /// <summary>
        /// Identifies <see cref="BoFieldTypes"/> In SAP as BoFieldTypes.db_Numeric
        /// </summary>
        db_Numeric = 2,

        /// <summary>
        /// Identifies <see cref="BoFieldTypes"/> In SAP as BoFieldTypes.db_Date
        /// </summary>
        db_Date = 3,

        /// <summary>
        /// Identifies <see cref="BoFieldTypes"/> In SAP as BoFieldTypes.db_Float
        /// </summary>
        db_Float = 4
    }
}
