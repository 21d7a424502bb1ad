/*
 * Sends one email by speaking SMTP directly over TCP port 25. Send opens a new connection, then
 * writes each command and checks the three-digit code at the start of the server's reply before
 * going on. The steps run in a fixed order: greeting, HELO, AUTH LOGIN with the stored login and
 * password, MAIL FROM, one RCPT TO per To, Cc and Bcc address, DATA with headers and body, then
 * QUIT. The first unexpected code returns the matching ErrorCode at once; Write and Response move
 * the bytes, and Debug receives trace text.
 */
namespace NORROTIA.Framework.Wrapper
{
    using System;
    using System.Net.Mail;
    using System.Net.Sockets;
    using System.Text;
    
    public class Smtp
    {
        private string server;
        private string login;
        private string password;
        /// <summary>
        /// A new client is created on every Send call and is used by Write and Response.
        /// </summary>
        private TcpClient client;

        public Smtp(string server, string login, string password)
        {
            this.server = server;
            this.login = login;
            this.password = password;
        }

        /// <summary>
        /// Each command is followed by exactly one Response read, so every reply must arrive before
        /// the next command is sent. An empty reply from a closed connection makes Substring(0, 3)
        /// throw ArgumentOutOfRangeException instead of returning an ErrorCode.
        /// </summary>
        public Smtp.ErrorCode Send(Email email)
        {
            string request;
            this.client = new TcpClient();
            this.Debug("Connect");
            // 0x19 is port 25, and the server's greeting must start with 220.
            this.client.Connect(this.server, 0x19);
            this.Debug("DONE");
            string reply = this.Response();
            this.Debug("Response: " + reply + "\r\n");
            if (reply.Substring(0, 3) != "220")
            {
                return Smtp.ErrorCode.CanNotConnect;
            }
            request = "HELO sampler.vendor.example\r\n";
            this.Debug("Write: " + request);
            this.Write(request);
            this.Debug("DONE");
            reply = this.Response();
            this.Debug("Response: " + reply + "\r\n");
            if (reply.Substring(0, 3) != "250")
            {
                return Smtp.ErrorCode.ServerDoNotAcceptHelo;
            }
            // The server answers AUTH LOGIN with 334 prompts for the login and then the password,
            // and with 235 on success. Both values go out exactly as stored plus CRLF, so they
            // must already be in the base64 form this mechanism uses.
            request = "AUTH LOGIN\r\n";
            this.Debug("Write: " + request);
            this.Write(request);
            this.Debug("DONE");
            reply = this.Response();
            this.Debug("Response: " + reply + "\r\n");
            if (reply.Substring(0, 3) != "334")
            {
                return Smtp.ErrorCode.LoginOrPasswordIncorrect;
            }
            request = this.login + "\r\n";
            this.Debug("Write: " + request);
            this.Write(request);
            this.Debug("DONE");
            reply = this.Response();
            this.Debug("Response: " + reply + "\r\n");
            if (reply.Substring(0, 3) != "334")
            {
                return Smtp.ErrorCode.LoginOrPasswordIncorrect;
            }
            request = this.password + "\r\n";
            this.Debug("Write: " + request);
            this.Write(request);
            this.Debug("DONE");
            reply = this.Response();
            this.Debug("Response: " + reply + "\r\n");
            if (reply.Substring(0, 3) != "235")
            {
                return Smtp.ErrorCode.LoginOrPasswordIncorrect;
            }
            request = "MAIL FROM:<" + email.From + ">\r\n";
            this.Debug("Write: " + request);
            this.Write(request);
            this.Debug("DONE");
            reply = this.Response();
            this.Debug("Response: " + reply + "\r\n");
            if (reply.Substring(0, 3) != "250")
            {
                return Smtp.ErrorCode.ServerDoNotAcceptFromAddress;
            }
            // Every To, Cc and Bcc address gets its own RCPT TO. Bcc addresses appear only here,
            // never in the headers written after DATA.
            foreach (string to in email.To)
            {
                try
                {
                    request = "RCPT TO:<" + to + ">\r\n";
                    this.Debug("Write: " + request);
                    this.Write(request);
                    this.Debug("DONE");
                    reply = this.Response();
                    this.Debug("Response: " + reply + "\r\n");
                    if (reply.Substring(0, 3) != "250")
                    {
                        return Smtp.ErrorCode.ServerDoNotAcceptToAddress;
                    }
                }
                catch (SmtpException)
                {
                    return Smtp.ErrorCode.ServerDoNotAcceptToAddress;
                }
            }
            foreach (string cc in email.Cc)
            {
                try
                {
                    request = "RCPT TO:<" + cc + ">\r\n";
                    this.Debug("Write: " + request);
                    this.Write(request);
                    this.Debug("DONE");
                    reply = this.Response();
                    this.Debug("Response: " + reply + "\r\n");
                    if (reply.Substring(0, 3) != "250")
                    {
                        return Smtp.ErrorCode.ServerDoNotAcceptCcAddress;
                    }
                }
                catch (SmtpException)
                {
                    return Smtp.ErrorCode.ServerDoNotAcceptCcAddress;
                }
            }
            foreach (string bcc in email.Bcc)
            {
                try
                {
                    request = "RCPT TO:<" + bcc + ">\r\n";
                    this.Debug("Write: " + request);
                    this.Write(request);
                    this.Debug("DONE");
                    reply = this.Response();
                    this.Debug("Response: " + reply + "\r\n");
                    if (reply.Substring(0, 3) != "250")
                    {
                        return Smtp.ErrorCode.ServerDoNotAcceptBccAddress;
                    }
                }
                catch (SmtpException exception)
                {
                    Console.WriteLine(exception.Message);
                    return Smtp.ErrorCode.CanNotSendMessage;
                }
            }
            // A 354 reply means the server now takes message content until a line holding only a
            // dot.
            request = "DATA\r\n";
            this.Debug("Write: " + request);
            this.Write(request);
            this.Debug("DONE");
            reply = this.Response();
            this.Debug("Response: " + reply + "\r\n");
            if (reply.Substring(0, 3) != "354")
            {
                return Smtp.ErrorCode.ServerDoNotAcceptData;
            }
            // Headers are built as one string: Subject, one To line per address, one Cc line per
            // address, then From. A blank line then separates them from the body.
            request = "Subject: " + email.Subject + "\r\n";
            foreach (string to in email.To)
            {
                request = request + "To: " + to + "\r\n";
            }
            foreach (string cc in email.Cc)
            {
                request = request + "Cc: " + cc + "\r\n";
            }
            request = request + "From: " + email.From + "\r\n";
            // A non-empty BodyHtml takes priority and adds MIME headers declaring HTML in
            // iso-8859-1. Otherwise BodyText is sent with no content-type header.
            if ((email.BodyHtml != null) && (email.BodyHtml.Length > 0))
            {
                request += "MIME-Version: 1.0\r\nContent-Type: text/html;\r\n charset=\"iso-8859-1\"\r\n";
                request = request + "\r\n" + email.BodyHtml;
            }
            else
            {
                request = request + "\r\n" + email.BodyText;
            }
            // CRLF, a dot and CRLF end the data, and a 250 reply means the server accepted the
            // message.
            request += "\r\n.\r\n";
            this.Debug("Write: " + request);
            this.Write(request);
            this.Debug("DONE");
            reply = this.Response();
            this.Debug("Response: " + reply + "\r\n");
            if (reply.Substring(0, 3) != "250")
            {
                return Smtp.ErrorCode.CanNotSendMessage;
            }
            request = "QUIT\r\n";
            this.Debug("Write: " + request);
            this.Write(request);
            this.Debug("DONE");
            reply = this.Response();
            this.Debug("Response: " + reply + "\r\n");
            // QUIT accepts 221 anywhere in the reply, unlike the other steps, which test only the
            // first three characters.
            if (reply.IndexOf("221") == -1)
            {
                return Smtp.ErrorCode.NotQuitProperly;
            }
            this.client.Close();
            return Smtp.ErrorCode.OK;
        }

        /// <summary>
        /// Encodes the whole string as ASCII, where any non-ASCII character becomes '?', and writes
        /// it in a single call.
        /// </summary>
        private void Write(string message)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] buffer = new byte[0x400];
            buffer = encoding.GetBytes(message);
            NetworkStream stream = this.client.GetStream();
            stream.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// A single Read of up to 1024 bytes returns whatever has arrived so far. A count of 0
        /// means the server closed the stream, and an empty string is returned.
        /// </summary>
        private string Response()
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] buffer = new byte[0x400];
            NetworkStream stream = this.client.GetStream();
            int count = stream.Read(buffer, 0, 0x400);
            if (count == 0)
            {
                return string.Empty;
            }
            return encoding.GetString(buffer, 0, count);
        }

        /// <summary>
        /// The body is empty, so the trace calls in Send have no effect.
        /// </summary>
        private void Debug(string message)
        {
        }

        /// <summary>
        /// Send returns OK only after the QUIT reply contains 221.
        /// </summary>
        public enum ErrorCode
        {
            OK,
            CanNotConnect,
            ServerDoNotAcceptHelo,
            LoginOrPasswordIncorrect,
            ServerDoNotAcceptFromAddress,
            ServerDoNotAcceptToAddress,
            ServerDoNotAcceptCcAddress,
            ServerDoNotAcceptBccAddress,
            ServerDoNotAcceptData,
            NotQuitProperly,
            CanNotSendMessage
        }
    }
}
