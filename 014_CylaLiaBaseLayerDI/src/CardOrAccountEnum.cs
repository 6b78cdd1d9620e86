#pragma warning disable 1591

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Ordinals follow declaration order: card first, then account.
    /// </summary>
    public enum CardOrAccountEnum
    {
        //Checks are made for business partner cards.
        coaCard,
        //Checks are made for G/L accounts.
        coaAccount
    }
}
