namespace CylaLia.BaseLayer.DI
{
    //Defines special product types.
    public enum SpecialProductTypeEnum
    {
        //MT type.
        sptMT,
        //IO type.
        sptIO
    }
}
