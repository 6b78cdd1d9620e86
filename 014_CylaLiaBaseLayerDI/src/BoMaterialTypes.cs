namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Material type of an item.
    /// </summary>
    public enum BoMaterialTypes
    {
        mt_GoodsForReseller = 0,
        mt_RawMaterial = 1,
        mt_GoodsInProcess = 2,
        mt_FinishedGoods = 3,
        mt_Package = 4,
        mt_SubProduct = 5,
        mt_IntermediateMaterial = 6,
        mt_ConsumerMaterial = 7,
        mt_FixedAsset = 8,
        mt_Service = 9,
        mt_OtherInput = 10,
        /// <summary>
        /// mt_Other sits at 99, apart from the run 0 to 10; keep that value.
        /// </summary>
        mt_Other = 99,
    }
}
