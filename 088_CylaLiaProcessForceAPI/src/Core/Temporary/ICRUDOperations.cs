/*
 * Internal operations that update, insert, delete or fetch the last inserted value for a UDOBean,
 * each taking a token.
 */
namespace CylaLia.ProcessForce.API.Core.Temporary
{
    internal interface ICRUDOperations
    {
        void Update(string token, UDOBean bean);

        void Insert(string token, UDOBean bean);

        void Delete(string token, UDOBean bean);

        object GetLastInserted(string token, UDOBean bean);
    }
}
