namespace CylaLia.ProcessForce.API.Documents.PrintLabelDefinition
{
    internal partial class PrintLabelDefinition
    {
        /// <summary>
        /// The object a definition's user query is run for (U_UsrQueryObjType); 0 means none is
        /// selected, which BeforeAdd refuses.
        /// </summary>
        internal enum UserQueryObjectTypes
        {
            LicencePlate = 1
        }
    }
}
