/*
 * One message recipient with its delivery switches and contact fields, handled as a standalone
 * item that is read and written as XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface Recipient : IDisposable, IBaseSap
    {
        #region Properties
        string UserCode { get; set; }
        string NameTo { get; set; }
        BoYesNoEnum SendEmail { get; set; }
        BoYesNoEnum SendSMS { get; set; }
        BoYesNoEnum SendFax { get; set; }
        string CellularNumber { get; set; }
        string EmailAddress { get; set; }
        string FaxNumber { get; set; }
        /// <summary>
        /// UserType is a BoMsgRcpTypes value, a different type from RecipientTypeEnum, so moving a
        /// value between them needs an explicit cast.
        /// </summary>
        BoMsgRcpTypes UserType { get; set; }
        BoYesNoEnum SendInternal { get; set; }
        #endregion

        #region Methods
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion

    }
    #endregion

}
