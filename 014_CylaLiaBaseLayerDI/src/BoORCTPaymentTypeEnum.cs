/*
 * Payment transmission type: none 0, then electronic, post, telegraph, express up to 4.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoORCTPaymentTypeEnum
    {
        bopt_None = 0,
        bopt_Electronic = 1,
        bopt_Post = 2,
        bopt_Telegraph = 3,
        bopt_Express = 4,
    }
}
