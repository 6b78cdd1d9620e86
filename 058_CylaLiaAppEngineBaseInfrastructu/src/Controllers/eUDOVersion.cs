/*
 * Enumerates version names. The values are implicit, counting from 0 in declaration order, so
 * UDO_10 is 0 and UDO_20 is 1. Several names differ only by case, such as New and NEW or v1 and
 * V1; C# treats these as distinct members.
 */
using CylaLia.AppEngine.Base.Infrastructure.Annotation;
using System.Web.Http;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers
{
    public enum eUDOVersion
    {
        UDO_10,
        UDO_20,
        // The names the plug-ins' controllers give their UDO versions (the value is not read).
        APIUniformedStructure, API_UDO, Advanced, AdvancedUDO, AlwaysV2, Classic, Current, CylaLia, DynamicRelational,
        Header, HeaderLine, IngredientsMassBalance_2ANDhigher, Lagacy, LastVersion, Legacy, MD, Microtingai, Multiple,
        NEW, NO2_UDO, Nested, New, NewVersion, OLD, Old, OldVersion, Parent, ProcessForce, ProcessForceVersion9,
        ProductionControllerVersion, Release, Single, Standard, U2, UDO, UDO1, UDO1_0, UDO2, UDO30, UDO40, UDO41,
        UDOVersion2, UDO_F, UDO_F_CT_PF_OCAL_D, UDO_F_ITEM_COSTING_D, UDO_F_OQCT_D, UDO_T, UDO_V12, UMD, Undefinded,
        V0, V1, V110, V2, V4_0, VER3, VERSION_3_x, Ver1, Ver2, Version1, Version2, Version9, VersionOsProject, _2008,
        _2015, _22, _23, eSingle, eUDO, eUDOFind, eUDOVersion2, eUDO_N_M, v1, v11, v2, v2007, v3_0
    }
}
