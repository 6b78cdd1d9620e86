namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Display format of a user-defined field within its BoFieldTypes type.
    /// </summary>
    public enum BoFldSubTypes
    {
        st_None = 0,
        st_Phone = 35,
        st_Percentage = 37,
        st_Address = 63,
        st_Link = 66,
        st_Image = 73,
        st_Measurement = 77,
        st_Price = 80,
        st_Quantity = 81,
        st_Rate = 82,
        st_Sum = 83,
        st_Time = 84,
    }
}
