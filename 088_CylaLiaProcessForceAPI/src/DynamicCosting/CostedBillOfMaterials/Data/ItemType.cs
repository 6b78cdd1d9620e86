namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    /// <summary>
    /// Kind of a row of the costed bill of materials grid; its name is written to the grid's Type
    /// column.
    /// </summary>
    internal enum ItemType
    {
        FinalGood,
        SemiGood,
        RawMaterial,
        Coproduct,
        Scrap,
        Routing,
        Operation,
        Resource,
        ResourceDetails
    }
}
