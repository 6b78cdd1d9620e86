/*
 * A loader whose input and result types are the same type; it only passes the manager through to
 * the two-type base.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public abstract class BaseLoader<T> : BaseLoader<T, T>
    {
        public BaseLoader(MRPManager manager)
            : base(manager)
        {
        }
    }
}
