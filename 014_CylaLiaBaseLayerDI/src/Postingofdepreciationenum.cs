/*
 * Two depreciation posting choices: direct is 0, indirect is 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PostingOfDepreciationEnum
    {
        podDirectPosting,
        podIndirectPosting
    }
}
