
/*
 * Holds the settings of one email as plain get/set properties over private fields, with a copy
 * constructor that builds a new instance from an existing one; nothing here validates or sends
 * anything.
 */
namespace CylaLia.LabelPrinting.API.Models
{
    public class Email
    {

        /// <summary>
        /// This is the only non-string member, so a default-constructed Email has 0 here while
        /// every string member is null.
        /// </summary>
        private int _emailAccount;

        private string _mTo;

        private string _mToQuery;

        private string _mCC;

        private string _mCCQuery;
        private string _mSubject;
        private string _mSubjectQuery;

        private string _mBody;

        private string _enabled;

        public Email() { }
        /// <summary>
        /// Copies all nine properties through their setters; a null init throws
        /// NullReferenceException on the first read.
        /// </summary>
        public Email(Email init)
        {
            EmailAccount = init.EmailAccount;
            MTo = init.MTo;
            MToQuery = init.MToQuery;
            MCC = init.MCC;
            MCCQuery = init.MCCQuery;
            MSubject = init.MSubject;
            MSubjectQuery = init.MSubjectQuery;
            MBody = init.MBody;
            Enabled = init.Enabled;
        }
        public int EmailAccount { get => _emailAccount; set => _emailAccount = value; }
        public string MTo { get => _mTo; set => _mTo = value; }
        public string MToQuery { get => _mToQuery; set => _mToQuery = value; }
        public string MCC { get => _mCC; set => _mCC = value; }
        public string MCCQuery { get => _mCCQuery; set => _mCCQuery = value; }
        public string MSubject { get => _mSubject; set => _mSubject = value; }
        public string MSubjectQuery { get => _mSubjectQuery; set => _mSubjectQuery = value; }
        public string MBody { get => _mBody; set => _mBody = value; }
        public string Enabled { get => _enabled; set => _enabled = value; }
    }
}
