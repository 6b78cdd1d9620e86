namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    /// <summary>
    /// The table and fields of the quality control test that the test reads back from the database.
    /// </summary>
    internal static class QualityControlTest2Constants
    {
        public const string TableName = "@CT_PF_OQCT";

        internal static class Fields
        {
            public const string DocEntry = "DocEntry";
            public const string Status = "U_Status";
            public const string TestStatus = "U_TestStatus";
        }
    }

    /// <summary>
    /// The validity fields of a test protocol and the code it is found by.
    /// </summary>
    internal static class QCTestProtocolConstants
    {
        internal static class Fields
        {
            public const string TestProtocolCode = "U_TestPrclCode";
            public const string ValidFrom = "U_ValidFrom";
            public const string ValidTo = "U_ValidTo";
        }
    }

    /// <summary>
    /// The ProcessForce configuration table and the settings the test reads from it.
    /// </summary>
    internal static class ConfigurationConstants
    {
        public const string TableName = "@CT_PF_CONFIG";

        internal static class Fields
        {
            public const string CopyQCRsltToBatch = "U_CopyQCRsltToBatch";
        }
    }

    /// <summary>
    /// The stored value of a Yes flag.
    /// </summary>
    internal static class KeyHolder
    {
        public const string Yes = "Y";
    }
}
