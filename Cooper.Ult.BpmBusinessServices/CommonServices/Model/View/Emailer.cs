namespace Cooper.Ult.BpmBusinessServices.CommonServices.Model.View
{
    /// <summary>
    /// A mail to send: a row of the Emailer table.
    /// </summary>
    public class Emailer
    {
        public string Operator { get; set; }

        public string MailTo { get; set; }

        public string MailCc { get; set; }

        public string MailBcc { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }
    }
}
