using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Users : IDisposable, IBaseSap
    {
        DataBrowser Browser { get; }
        int InternalKey { get; }
        /// <summary>
        /// UserPassword is settable, but the last-login, logout and password-change members below
        /// are read-only.
        /// </summary>
        string UserPassword { get; set; }
        string UserCode { get; set; }
        string UserName { get; set; }
        BoYesNoEnum Superuser { get; set; }
        string eMail { get; set; }
        string MobilePhoneNumber { get; set; }
        string Defaults { get; set; }
        string FaxNumber { get; set; }
        int Branch { get; set; }
        int Department { get; set; }
        UserFields UserFields { get; }
        UserPermission UserPermission { get; }
        BoYesNoEnum Locked { get; set; }
        /// <summary>
        /// Group is read-only here. Group membership is reached through UserGroupByUser.
        /// </summary>
        BoUserGroup Group { get; }
        double MaxDiscountGeneral { get; set; }
        double MaxDiscountSales { get; set; }
        double MaxDiscountPurchase { get; set; }
        BoYesNoEnum CashLimit { get; set; }
        double MaxCashAmtForIncmngPayts { get; set; }
        DateTime LastLogoutDate { get; }
        DateTime LastLoginTime { get; }
        DateTime LastLogoutTime { get; }
        DateTime LastPasswordChangeTime { get; }
        string LastPasswordChangedBy { get; }
        UserActionRecord UserActionRecord { get; }
        UserBranchAssignment UserBranchAssignment { get; }
        UserGroupByUser UserGroupByUser { get; }
        BoSuppLangs LanguageCode { get; set; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        /// <summary>
        /// Lookup is by the numeric InternalKey, not by UserCode.
        /// </summary>
        bool GetByKey(int InternalKey);
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
    }
}
