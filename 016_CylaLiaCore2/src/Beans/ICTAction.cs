using System;

namespace CylaLia.Core2.Beans
{
    /// <summary>
    /// A hook that is run for each transaction before the document goes on.
    /// </summary>
    public interface ICTAction
    {
        /// <summary>
        /// <para>Processes transaction specific traits</para>
        /// </summary>
        /// <returns>
        /// <para>documentNumer - unique document number</para>
        /// <para>returns true - document should be cancelled</para>
        /// <para>returns false - document should proceed</para>
        /// </returns>
        bool DoAction(out Object documentNumer);
    }
}
