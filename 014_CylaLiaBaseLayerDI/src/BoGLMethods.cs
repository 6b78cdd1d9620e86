/*
 * GL method codes: WH 0, item class 1, item level 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoGLMethods
    {
        glm_WH = 0,
        glm_ItemClass = 1,
        glm_ItemLevel = 2,
    }
}
