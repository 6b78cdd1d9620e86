/*
 * Three values from 0 to 2; ltDocument is 0, the default.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum LineTypeEnum
    {
        ltDocument = 0,
        ltRounding = 1,
        ltVat = 2,
    }

}
