/*
 * List of Recipient items, plus the recipient type codes. Items come out of the enumerator as
 * plain objects, so a foreach must declare Recipient as its variable type.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface RecipientCollection : IDisposable, IBaseSap
    {
        #region Properties
        int Count { get; }
        #endregion

        #region Methods
        IEnumerator GetEnumerator();
        Recipient Item(object vtIndex);
        Recipient Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        #endregion

    }
    #endregion

    #region Enums

    /// <summary>
    /// rtUser, 0, is what an unset type reads as.
    /// </summary>
    public enum RecipientTypeEnum : int
    {
        rtUser = 0,
        rtEmployee = 1,
    }
    #endregion

}
