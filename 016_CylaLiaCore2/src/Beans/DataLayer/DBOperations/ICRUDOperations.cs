/*
 * Declares the database operations a bean data layer performs, each taking a token and the bean.
 */
namespace CylaLia.Core2.Beans.DataLayer.DBOperations
{
    internal interface ICRUDOperations
    {
        void Update(string token, UDOBean bean);
        void Insert(string token, UDOBean bean);
        void Delete(string token, UDOBean bean);
        object GetLastInserted(string token, UDOBean bean);
    }
}
