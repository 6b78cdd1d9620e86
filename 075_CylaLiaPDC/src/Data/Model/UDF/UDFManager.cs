using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;

namespace CylaLia.PDC.Data.Model.UDF
{
    /// <summary>
    /// The user-defined fields of a ProcessForce object's table, as the PDC plug-in reports them (GetUDFs).
    /// </summary>
    public static class UDFManager
    {
        public static UDFITems GetUDFs(ObjectTypes type, string tableName)
        {
            return BaseModel.AppEngineClient.Commands.GetUDFs(type, tableName).Result;
        }
    }
}
