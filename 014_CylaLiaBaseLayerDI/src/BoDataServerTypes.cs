namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Database server type of a company; dst_HANADB selects the HANA SQL dialect.
    /// </summary>
    public enum BoDataServerTypes
    {
        dst_MSSQL = 1,
        dst_DB_2 = 2,
        dst_SYBASE = 3,
        dst_MSSQL2005 = 4,
        dst_MAXDB = 5,
        dst_MSSQL2008 = 6,
        dst_MSSQL2012 = 7,
        dst_MSSQL2014 = 8,
        dst_HANADB = 9,
    }
}
