using System;
using System.Linq;

using PostSharp.Patterns.Diagnostics;

using CylaLia.Core.DI.Database;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;

using SAPbobsCOM;

namespace CylaLia.Core.DI.Setup.UDO.Model
{
    /// <summary>
    /// Catalog class for QueryCategories (OQCN)
    /// For more information see help.
    /// Class is parialy blocked from usage, only few actions are supported like Install, IsInDatabase, Token
    /// </summary>
    public class QueryCategory
    {
        public string Name { get; set; }
        public string Permisions { get; set; }
        /// <summary>
        /// System Token Enity for DI level access management. 
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Get querycategory ID by name
        /// </summary>
        /// <param name="Token">Check permission token</param>
        /// <param name="categoryName">Category name</param>
        /// <returns>CategoryId</returns>
        public static int GetCategoryID(string Token, string categoryName)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OQCN";
            qm.SetSimpleResultFields("CategoryId");
            qm.SetSimpleWhereFields("CatName");
            try
            {
                // The name is passed as a parameter to the CatName filter, and the lookup runs
                // under the given token.
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, categoryName);

                if (rs.RecordCount > 0)
                {
                    // The value is taken before CleanMemory frees the recordset, then converted to
                    // int on return.
                    dynamic catID = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    return catID;
                }
                rs.CleanMemory();
                // -1 means no category with this name exists; callers should test for it before
                // using the number.
                return -1;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Check if name existsList to database
        /// </summary>
        /// <returns></returns>
        public bool IsInDatabase()
        {

            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OQCN";
            qm.SetSimpleResultFields("CategoryId");
            qm.SetSimpleWhereFields("CatName");
            try
            {
                // Same lookup as GetCategoryID, but only the presence of a row matters here.
                var rs = qm.ExecuteSimpleParameters(Token, Name);

                if (rs.RecordCount > 0)
                {
                    rs.CleanMemory();
                    return true;
                }
                rs.CleanMemory();
                return false;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Install Querycategory in the database. Setting Name Property is required
        /// </summary>
        /// <returns></returns>
        public CylaLia.Core.Exceptions.Result Install()
        {
            QueryCategories QCA;
            int rtr;
            // The DI API returns the business object as a COM object; the finally block releases
            // it whether Add succeeds, fails or throws.
            QCA = CylaLia.Core.Connection.ConnectionHolder.Company.GetBusinessObject(BoObjectTypes.oQueryCategories);
            try
            {
                QCA.Name = Name;
                // Permissions are only assigned when given, so an empty or null value leaves the
                // object's own default.
                if (!string.IsNullOrEmpty(Permisions))
                    QCA.Permissions = Permisions;
                // Add returns 0 on success; any other value means failure, and the reason is read
                // from the company's last error description right after.
                rtr = QCA.Add();
                if (rtr == 0)
                {
                    return new Result();
                }
                Result rslt = new Result();
                string errStr = CylaLia.Core.Connection.ConnectionHolder.Company.GetLastErrorDescription();
                rslt.Add(new Error(Translation.GetTranslatedMessage("QueryCategoryInstallException", errStr)));
                return rslt;
            }
            catch (Exception ex)
            {
                CylaLia.Core.Exceptions.Result result = new Result();
                Error error = new Error();
                result.Errors.Add(new Error(Translation.GetTranslatedMessage("QueryCategoryInstallException", ex.Message)));
                return result;
            }
            finally
            {
                Memory.ReleaseComObject((object)QCA);
            }
        }
    }
}
