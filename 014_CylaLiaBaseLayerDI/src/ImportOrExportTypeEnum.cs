/*
 * Four types, numbered 0 (et_IpmortsOrExports) through 3 (et_Deemed_ImportsOrExports).
 */
using System.Reflection.Emit;


namespace CylaLia.BaseLayer.DI
{
    public enum ImportOrExportTypeEnum
    {
        et_IpmortsOrExports,
        et_SEZ_Developer,
        et_SEZ_Unit,
        et_Deemed_ImportsOrExports
    }
}
