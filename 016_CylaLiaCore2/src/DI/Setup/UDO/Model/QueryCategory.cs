/*
 * Represents a query category that is looked up by name in the OQCN table and created through the
 * company business object tied to a session token. GetCategoryID and IsInDatabase run the same
 * single-field lookup on CatName. Install adds the category and reports a nonzero return code or a
 * thrown exception as an error Result.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Tools;
using CylaLia.Core2.Exceptions;
using CylaLia.Core2.Translations;
using System;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
   public class QueryCategory
    {
        public string Name { get; set; }
        public string Permisions { get; set; }
        public string Token { get; set; }

        /// <summary>
        /// Returns the CategoryId of the first row whose CatName equals categoryName, or -1 when no
        /// row matches. The field value is dynamic and is converted to int on return.
        /// </summary>
        public static int GetCategoryID(string Token, string categoryName)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OQCN";
            qm.SetSimpleResultFields("CategoryId");
            qm.SetSimpleWhereFields("CatName");
            using (var rst = qm.ExecuteSimpleParameters(Token, categoryName))
            {
                // CleanMemory runs on both branches before the using block disposes the recordset.
                if (rst.RecordCount > 0)
                {
                    dynamic value = rst.Fields.Item(0).Value;
                    rst.CleanMemory();
                    return value;
                }
                rst.CleanMemory();
                return -1;
            }

        }
        /// <summary>
        /// Runs the same lookup as GetCategoryID using this.Name, so Token and Name must be set
        /// first.
        /// </summary>
        public bool IsInDatabase()
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OQCN";
            qm.SetSimpleResultFields("CategoryId");
            qm.SetSimpleWhereFields("CatName");
            using (var rst = qm.ExecuteSimpleParameters(Token,this.Name ))
            {
                if (rst.RecordCount > 0)
                {
                    rst.CleanMemory();
                    return true;
                }
                rst.CleanMemory();
                return false;
            }
        }


        public CylaLia.Core2.Exceptions.Result Install()
        {            
            QueryCategories qc = (QueryCategories)CylaLia.Core2.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oQueryCategories);
            try
            {
                qc.Name = this.Name;
                // A null or empty Permisions leaves the object's default permissions in place.
                if(!string.IsNullOrEmpty(this.Permisions))
                    qc.Permissions = this.Permisions;
                // Add returns 0 on success. Any other value leads to reading the company's last
                // error description.
                int retVal= qc.Add();
                if (retVal==0)
                {
                    return new CylaLia.Core2.Exceptions.Result();
                }
                else
                {
                    CylaLia.Core2.Exceptions.Result result = new Result();
                    string errDesc = ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                    result.Add(new Error(CylaLia.Core2.Translations.Translation.GetTranslatedMessage("QueryCategoryInstallException",errDesc)));
                    return result;
                }
            }
            catch (Exception e)
            {

                Result result = new Result();
                // Exceptions are converted into an error Result, so callers inspect the returned
                // Result.
                result.Errors.Add(new Error(Translation.GetTranslatedMessage("QueryCategoryInstallException", e.Message)));
                return result;
            }
            finally
            {
                // Runs on every path, including the returns inside try, so the COM object is
                // always released.
                Memory.ReleaseComObject(qc);
            }
        }

    }
}
