namespace CylaLia.BaseLayer.DI
{
    //Define sort orders.
    public enum SortOrderEnum
    {
        //Sort the sum of lines in ascending order.
        soAscending,
        //Sort the sum of lines in descending order.
        soDescending,
    }
}
