using System.Collections;
using System.Net.Sockets;

namespace NORROTIA.Framework.Wrapper
{
	/// <summary>
	/// Thin wrapper over Smtp; each Send builds one Email and reports success only when the result
	/// is OK.
	/// </summary>
	public class WrapperEmail
	{
		private Smtp smtp;

		public WrapperEmail(string server, string login, string password)
		{
			smtp = new Smtp(server, login, password);
		}

		/// <summary>Send an email</summary>
		/// <param name="from">Sender's email address</param>
		/// <param name="to">Email Addresses to send mail to</param>
		/// <param name="cc">Email Addresses Carbon Copy to</param>
		/// <param name="bcc">Email Addresses Blind Carbon Copy to</param>
		/// <param name="subject">Subject</param>
		/// <param name="body">Body</param>
		/// <returns>true if sent properly / false if fail</returns>
		public bool Send(string from, ArrayList to, ArrayList cc, ArrayList bcc, string subject, string body)
		{
			bool returnValue = false;
			// The final false is passed as it stands to the Email constructor.
			Email email = new Email(from, to, cc, bcc, subject, body, false);
			returnValue = smtp.Send(email) == Smtp.ErrorCode.OK;
			return returnValue;
		}

		/// <summary>Send an email</summary>
		/// <param name="from">Sender's email address</param>
		/// <param name="to">Email addresses to send mail to</param>
		/// <param name="subject">Subject</param>
		/// <param name="body">Body</param>
		/// <returns>true if sent properly / false if fail</returns>
		public bool Send(string from, ArrayList to, string subject, string body)
		{
			// Empty lists stand for no CC or BCC recipients.
			return Send(from, to, new ArrayList(), new ArrayList(), subject, body);
		}

		/// <summary>Send an email</summary>
		/// <param name="from">Sender's email address</param>
		/// <param name="to">Email addresses to send mail to</param>
		/// <param name="cc">Email addresses Carbon Copy to</param>
		/// <param name="subject">Subject</param>
		/// <param name="body">message</param>
		/// <returns>true if sent properly / false if fail</returns>
		public bool Send(string from, ArrayList to, ArrayList cc, string subject, string body)
		{
			return Send(from, to, cc, new ArrayList(), subject, body);
		}
	}
}
