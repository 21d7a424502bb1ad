/*
 * Holds a message's sender, recipient lists, subject and one body, all read-only after
 * construction. Each constructor stores the body as HTML or as plain text according to isHtml,
 * leaving the other body null. Lists not passed in start as new empty ArrayLists, while passed
 * lists are kept as the same objects, so a caller's later changes show through To, Cc and Bcc.
 * Dispose clears and drops all three lists.
 */
using System.Collections;

namespace NORROTIA.Framework.Wrapper
{
    public class Email
    {
        private string from;
        private ArrayList to;
        private ArrayList cc;
        private ArrayList bcc;
        private string subject;
        private string bodyText;
        private string bodyHtml;

        public Email(string from, ArrayList to, string subject, string body, bool isHtml)
        {
            // The new list is replaced at once by the to argument, so To holds the caller's own
            // list, or null if null was passed.
            this.to = new ArrayList();
            cc = new ArrayList();
            bcc = new ArrayList();
            this.from = from;
            this.to = to;
            this.subject = subject;
            if (isHtml)
                bodyHtml = body;
            else
                bodyText = body;
        }

        public Email(string from, ArrayList to, ArrayList cc, string subject, string body, bool isHtml)
        {
            this.to = new ArrayList();
            this.cc = new ArrayList();
            bcc = new ArrayList();
            this.from = from;
            this.to = to;
            this.cc = cc;
            this.subject = subject;
            if (isHtml)
                bodyHtml = body;
            else
                bodyText = body;
        }

        public Email(string from, ArrayList to, ArrayList cc, ArrayList bcc, string subject, string body, bool isHtml)
        {
            this.to = new ArrayList();
            this.cc = new ArrayList();
            this.bcc = new ArrayList();
            this.from = from;
            this.to = to;
            this.cc = cc;
            this.bcc = bcc;
            this.subject = subject;
            if (isHtml)
                bodyHtml = body;
            else
                bodyText = body;
        }

        public string From
        {
            get { return from; }
        }

        public ArrayList To
        {
            get { return to; }
        }

        public ArrayList Cc
        {
            get { return cc; }
        }

        public ArrayList Bcc
        {
            get { return bcc; }
        }

        public string Subject
        {
            get { return subject; }
        }

        public string BodyText
        {
            get { return bodyText; }
        }

        public string BodyHtml
        {
            get { return bodyHtml; }
        }

        /// <summary>
        /// Clear empties the list objects themselves, so lists the caller passed in are emptied
        /// too. Afterwards To, Cc and Bcc return null, and a null list passed to a constructor
        /// makes this throw.
        /// </summary>
        public void Dispose()
        {
            to.Clear();
            to = null;
            cc.Clear();
            cc = null;
            bcc.Clear();
            bcc = null;
        }
    }
}
