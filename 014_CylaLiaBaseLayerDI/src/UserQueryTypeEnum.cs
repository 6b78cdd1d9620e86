namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Kind of a saved user query.
    /// </summary>
    public enum UserQueryTypeEnum
    {
        uqtRegular = 0,
        uqtWizard = 1,
        uqtGenerator = 2,
        uqtStoredProcedure = 3,
    }
}
