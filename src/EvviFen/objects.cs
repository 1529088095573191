/*
 * Holds the plain data objects that the pages pass between each other through the session and turn
 * into send requests. FXObject carries one message's settings, FXRecipient one destination, Sender
 * the sending user's details, and AttachDoc one document to send with the message. Every string
 * field starts as an empty string rather than null, so callers can read any property without a
 * null check. RemoveNBSP is used to strip the "&nbsp;" placeholders that grid cells return for
 * empty values.
 */
using System;
using System.Web;

namespace EvviFen
{
    /// <summary>
    /// Message-level settings. The send code copies the notify flags and the notify e-mail from
    /// here to every recipient of the message.
    /// </summary>
    public class FXObject
    {
        private string user = string.Empty;
        private string pass = string.Empty;
        private string attachmentName = string.Empty;
        private string attachmentPath = string.Empty;
        private string msgSchedule = string.Empty;
        private string billingCode = string.Empty;
        private string msgTracking = string.Empty;
        private string msgSubject = string.Empty;
        private string msgNote = string.Empty;
        private string msgEmNotify = string.Empty;
        /// <summary>
        /// Default priority when a caller sets none; the wfApi overload that takes only a file
        /// always sends 50 as well.
        /// </summary>
        private int priority = 50;
        private bool isOnHold;
        private bool msf;
        private bool mss;


        public int Priority{
            get { return this.priority; }set { this.priority = value; }}
        public string Username{
            get{ return this.user;}set{ this.user = value; }}
        public string Password{
            get{ return this.pass;}set{ this.pass = value; }}
        public string AttachmentName{
            get { return this.attachmentName; }set { this.attachmentName = value; }}
        public string AttachmentPath{
            get { return this.attachmentPath; }set { this.attachmentPath = value; }}
        public string MessageSchedule{
            get { return this.msgSchedule; }set { this.msgSchedule = value; }}
        public string BillingCode{
            get { return this.billingCode; }set { this.billingCode = value; }}
        public string MessageTracking{
            get { return this.msgTracking; }set { this.msgTracking = value; }}
        public string MessageSubject{
            get { return this.msgSubject; }set { this.msgSubject = value; }}
        public string MessageNote{
            get { return this.msgNote; }set { this.msgNote = value; }}
        public string MessageEmailNotify{
            get { return this.msgEmNotify; }set { this.msgEmNotify = value; }}
        public bool IsOnHold{
            get { return this.isOnHold; }set { this.isOnHold = value; }}
        /// <summary>
        /// Reads and writes the mss field; NotifyOnFail below uses msf, so the two flags are not
        /// swapped.
        /// </summary>
        public bool NotifyOnSucess{
            get { return this.mss; }set { this.mss = value; }}
        public bool NotifyOnFail{
            get { return this.msf; }set { this.msf = value; }}
    }

    /// <summary>
    /// A single fax destination, built either from an address-book row or from a grid row the user
    /// checked.
    /// </summary>
    public class FXRecipient
    {
        private string recipientName = string.Empty;
        private string recipientCompany = string.Empty;
        private string recipientFax = string.Empty;
        private string recipientEmail = string.Empty;
        private string recipientNotifyEmail = string.Empty;
        /// <summary>
        /// True for an address of type 9 and false for type 2. The address-book loader sets it from
        /// the contact's address type, and SendFaxDis turns it back into the same number.
        /// </summary>
        private bool isRaw = false;
        /// <summary>
        /// Only the address-book loader sets this; recipients made with the six-argument
        /// constructor keep "0".
        /// </summary>
        private string addressID = "0";

        public string AddressID
        {
            get { return this.addressID; }
            set { this.addressID = value; }
        }
        public string RecipientName
        {
            get { return this.recipientName; }
            set { this.recipientName = value; }
        }
        public string RecipientCompany
        {
            get { return this.recipientCompany; }
            set { this.recipientCompany = value; }
        }
        public string RecipientFax
        {
            get { return this.recipientFax; }
            set { this.recipientFax = value; }
        }
        public string RecipientEmail
        {
            get { return this.recipientEmail; }
            set { this.recipientEmail = value; }
        }
        public string RecipientNotifyEmail
        {
            get { return this.recipientNotifyEmail; }
            set { this.recipientNotifyEmail = value; }
        }
        public bool IsRaw
        {
            get { return this.isRaw; }
            set { this.isRaw = value; }
        }

        /// <summary>
        /// Sets every field except AddressID, which therefore stays "0".
        /// </summary>
        public FXRecipient(string name, string company, string fax, string email, string notifyemail, bool israw)
        {
            isRaw = israw;
            this.recipientCompany = company;
            this.recipientEmail = email;
            this.recipientFax = fax;
            this.recipientNotifyEmail = notifyemail;
            this.recipientName = name;
        }
        /// <summary>
        /// Used when the fields are filled one by one from a database row.
        /// </summary>
        public FXRecipient() { }
    }
    
    public class Sender
    {
        private string senderEmail = string.Empty;
        private string senderName = string.Empty;
        private string senderCompany = string.Empty;
        private string senderPhone = string.Empty;
        private string senderFax = string.Empty;

        public string SenderName
        {
            get { return this.senderName; }
            set { this.senderName = value; }
        }
        public string SenderEmail
        {
            get { return this.senderEmail; }
            set { this.senderEmail = value; }
        }
        public string SenderFax
        {
            get { return this.senderFax; }
            set { this.senderFax = value; }
        }
        public string SenderPhone
        {
            get { return this.senderPhone; }
            set { this.senderPhone = value; }
        }
        public string SenderCompany
        {
            get { return this.senderCompany; }
            set {this.senderCompany = value;}
        }
    }

    public class AttachDoc
    {
        private string cpID = string.Empty;
        private string cpName = string.Empty;
        private string cpPath = string.Empty;
        /// <summary>
        /// Defaults to true. A merge document sent through SendFaxDis must carry a numeric
        /// CoverPageID, while a non-merge attachment such as the scanned file never has its ID
        /// read.
        /// </summary>
        private bool ismerge = true;

        public string CoverPageID
        {
            get { return this.cpID; }
            set { this.cpID = value; }
        }
        public string CoverPageName
        {
            get { return this.cpName ; }
            set { this.cpName = value; }
        }
        public string CoverPagePath
        {
            get { return this.cpPath; }
            set { this.cpPath = value; }
        }
        public bool IsMergeDoc
        {
            get { return this.ismerge; }
            set { this.ismerge = value; }
        }
    }

    /// <summary>
    /// Removes HTML non-breaking-space entities from a string.
    /// </summary>
    public static class RemoveNBSP
    {
        public static string Remove(string s)
        {
            // Case-insensitive, so "A&NBSP;B" becomes "AB", and a cell holding only "&nbsp;"
            // becomes an empty string. Regex.Replace throws ArgumentNullException for a null
            // input.
            return System.Text.RegularExpressions.Regex.Replace(s, "(&nbsp;)", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }
}
