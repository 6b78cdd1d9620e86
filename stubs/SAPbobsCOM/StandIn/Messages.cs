// Stand-in for SAP Business One's DI API (SAPbobsCOM): Messages (oMessages), an internal message to company users.
// Add keeps it as SAP does: the message in OALR and one inbox line (OAIB) for each recipient it sends internally to,
// found by user code in OUSR.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SAPbobsCOM
{
    public class MessagesObject : StandInObject, Messages
    {
        private readonly Company company;
        private readonly MessageRecipients recipients = new MessageRecipients();
        private readonly List<string[]> dataColumns = new List<string[]>();

        internal MessagesObject(Company company) { this.company = company; }

        public BoMsgPriorities Priority { get => Get<BoMsgPriorities>("Priority"); set => Set("Priority", value); }
        public string Subject { get => Get<string>("Subject"); set => Set("Subject", value); }
        public string MessageText { get => Get<string>("MessageText"); set => Set("MessageText", value); }
        /// <summary>
        /// Throws in this stub, while SAP gives an Attachments collection.
        /// </summary>
        public Attachments Attachments => throw new NotSupportedException("The DI stand-in's messages carry no attachments");
        public Recipients Recipients => recipients;
        public int AttachmentEntry { get => Get<int>("AttachmentEntry"); set => Set("AttachmentEntry", value); }

        public void AddDataColumn(string Title, string Text, BoObjectTypes Object, string ObjectKey) =>
            dataColumns.Add(new[] { Title, Text, ((int)Object).ToString(), ObjectKey });

        /// <summary>
        /// Only internal inbox lines are written; SendEmail, SendSMS and SendFax are ignored, while
        /// SAP's Add also sends by those channels.
        /// </summary>
        public int Add()
        {
            try
            {
                var db = company.Database;
                var to = recipients.Filled("UserCode").Where(l => !l.TryGetValue("SendInternal", out var s) || s == null || (BoYesNoEnum)s == BoYesNoEnum.tYES)
                    .Select(l => Convert.ToString(l["UserCode"])).ToList();
                var users = to.Select(code => db.Scalar("SELECT \"USERID\" FROM \"OUSR\" WHERE \"USER_CODE\" = @p0", code)).ToList();
                if (users.Any(u => u == null)) return company.SetError(-1, "Recipient is not a user of the company");
                db.Atomic(() =>
                {
                    var code = Convert.ToInt32(db.Scalar("SELECT coalesce(max(\"Code\"), 0) + 1 FROM \"OALR\""));
                    db.Execute("INSERT INTO \"OALR\" (\"Code\", \"Type\", \"Priority\", \"Subject\", \"UserText\", \"DataCols\", \"UserSign\") VALUES (@p0, 'M', @p1, @p2, @p3, @p4, @p5)",
                               code, ((int)Priority).ToString(), Subject, MessageText, dataColumns.Count, company.UserSignature);
                    foreach (var user in users)
                        db.Execute("INSERT INTO \"OAIB\" (\"AlertCode\", \"UserSign\", \"Opened\", \"RecDate\", \"WasRead\", \"Deleted\") VALUES (@p0, @p1, 'N', @p2, 'N', 'N')",
                                   code, Convert.ToInt32(user), DateTime.Now);
                });
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }
    }

    public class MessageRecipients : LineCollection, Recipients
    {
        public string UserCode { get => Get<string>("UserCode"); set => Set("UserCode", value); }
        public string NameTo { get => Get<string>("NameTo"); set => Set("NameTo", value); }
        public BoYesNoEnum SendEmail { get => Get<BoYesNoEnum>("SendEmail"); set => Set("SendEmail", value); }
        public BoYesNoEnum SendSMS { get => Get<BoYesNoEnum>("SendSMS"); set => Set("SendSMS", value); }
        public BoYesNoEnum SendFax { get => Get<BoYesNoEnum>("SendFax"); set => Set("SendFax", value); }
        public string CellularNumber { get => Get<string>("CellularNumber"); set => Set("CellularNumber", value); }
        public string EmailAddress { get => Get<string>("EmailAddress"); set => Set("EmailAddress", value); }
        public string FaxNumber { get => Get<string>("FaxNumber"); set => Set("FaxNumber", value); }
        public BoMsgRcpTypes UserType { get => Get<BoMsgRcpTypes>("UserType"); set => Set("UserType", value); }
        public BoYesNoEnum SendInternal { get => Get<BoYesNoEnum>("SendInternal"); set => Set("SendInternal", value); }
    }
}
