/*
 * Declares the possible outcomes of saving a rule and four fixed string keys that tag a custom
 * rule's To, CC, Subject and Printer fields.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Common
{
    public enum RuleSaveResult
    {
        Saved,
        RuleNotCreatedYet,
        NotValidated,
        Failed
    }

    public static class RuleQueryTags
    {
        public const string To = "CustomRuleTo";
        public const string CC = "CustomRuleTCCC";
        public const string Subject = "CustomRuleSubject";
        public const string Printer = "CustomRulePrinter";
    }
}
