/*
 * Contact-person lines. Count reports how many there are, and SetCurrentLine takes a line number.
 * Add and Delete return nothing, unlike the int-returning Add on record objects such as Contacts.
 * CardCode, InternalCode and the create and update stamps are get-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ContactEmployees : IDisposable, IBaseSap
    {

        String Position { get; set; }
        String Address { get; set; }
        String Phone1 { get; set; }
        String Phone2 { get; set; }
        String MobilePhone { get; set; }
        String Fax { get; set; }
        String E_Mail { get; set; }
        String Pager { get; set; }
        String Remarks1 { get; set; }
        String Remarks2 { get; set; }
        String Password { get; set; }
        int Count { get; }
        String Name { get; set; }
        UserFields UserFields { get; }
        int InternalCode { get; }
        String PlaceOfBirth { get; set; }
        DateTime DateOfBirth { get; set; }
        BoGenderTypes Gender { get; set; }
        String Profession { get; set; }
        String CardCode { get; }
        String Title { get; set; }
        String CityOfBirth { get; set; }
        BoYesNoEnum Active { get; set; }
        String FirstName { get; set; }
        String MiddleName { get; set; }
        String LastName { get; set; }
        String EmailGroupCode { get; set; }
        BoYesNoEnum BlockSendingMarketingContent { get; set; }
        /// <summary>
        /// Nested line collection with its own SetCurrentLine, separate from this interface's own
        /// line selection.
        /// </summary>
        ContactEmployeeBlockSendingMarketingContents ContactEmployeeBlockSendingMarketingContents { get; }
        DateTime CreateDate { get; }
        /// <summary>
        /// CreateTime and UpdateTime are DateTime values like the dates, not strings.
        /// </summary>
        DateTime CreateTime { get; }
        DateTime UpdateDate { get; }
        DateTime UpdateTime { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }
}
