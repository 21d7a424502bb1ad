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
        private TcpClient client;

        public Smtp(string server, string login, string password)
        {
            this.server = server;
            this.login = login;
            this.password = password;
        }

        public Smtp.ErrorCode Send(Email email)
        {
            string str;
            this.client = new TcpClient();
            this.Debug("Connect");
            this.client.Connect(this.server, 0x19);
            this.Debug("DONE");
            string str2 = this.Response();
            this.Debug("Response: " + str2 + "\r\n");
            if (str2.Substring(0, 3) != "220")
            {
                return Smtp.ErrorCode.CanNotConnect;
            }
            str = "HELO sampler.vendor.example\r\n";
            this.Debug("Write: " + str);
            this.Write(str);
            this.Debug("DONE");
            str2 = this.Response();
            this.Debug("Response: " + str2 + "\r\n");
            if (str2.Substring(0, 3) != "250")
            {
                return Smtp.ErrorCode.ServerDoNotAcceptHelo;
            }
            str = "AUTH LOGIN\r\n";
            this.Debug("Write: " + str);
            this.Write(str);
            this.Debug("DONE");
            str2 = this.Response();
            this.Debug("Response: " + str2 + "\r\n");
            if (str2.Substring(0, 3) != "334")
            {
                return Smtp.ErrorCode.LoginOrPasswordIncorrect;
            }
            str = this.login + "\r\n";
            this.Debug("Write: " + str);
            this.Write(str);
            this.Debug("DONE");
            str2 = this.Response();
            this.Debug("Response: " + str2 + "\r\n");
            if (str2.Substring(0, 3) != "334")
            {
                return Smtp.ErrorCode.LoginOrPasswordIncorrect;
            }
            str = this.password + "\r\n";
            this.Debug("Write: " + str);
            this.Write(str);
            this.Debug("DONE");
            str2 = this.Response();
            this.Debug("Response: " + str2 + "\r\n");
            if (str2.Substring(0, 3) != "235")
            {
                return Smtp.ErrorCode.LoginOrPasswordIncorrect;
            }
            str = "MAIL FROM:<" + email.From + ">\r\n";
            this.Debug("Write: " + str);
            this.Write(str);
            this.Debug("DONE");
            str2 = this.Response();
            this.Debug("Response: " + str2 + "\r\n");
            if (str2.Substring(0, 3) != "250")
            {
                return Smtp.ErrorCode.ServerDoNotAcceptFromAddress;
            }
            foreach (string str3 in email.To)
            {
                try
                {
                    str = "RCPT TO:<" + str3 + ">\r\n";
                    this.Debug("Write: " + str);
                    this.Write(str);
                    this.Debug("DONE");
                    str2 = this.Response();
                    this.Debug("Response: " + str2 + "\r\n");
                    if (str2.Substring(0, 3) != "250")
                    {
                        return Smtp.ErrorCode.ServerDoNotAcceptToAddress;
                    }
                }
                catch (SmtpException)
                {
                    return Smtp.ErrorCode.ServerDoNotAcceptToAddress;
                }
            }
            foreach (string str4 in email.Cc)
            {
                try
                {
                    str = "RCPT TO:<" + str4 + ">\r\n";
                    this.Debug("Write: " + str);
                    this.Write(str);
                    this.Debug("DONE");
                    str2 = this.Response();
                    this.Debug("Response: " + str2 + "\r\n");
                    if (str2.Substring(0, 3) != "250")
                    {
                        return Smtp.ErrorCode.ServerDoNotAcceptCcAddress;
                    }
                }
                catch (SmtpException)
                {
                    return Smtp.ErrorCode.ServerDoNotAcceptCcAddress;
                }
            }
            foreach (string str5 in email.Bcc)
            {
                try
                {
                    str = "RCPT TO:<" + str5 + ">\r\n";
                    this.Debug("Write: " + str);
                    this.Write(str);
                    this.Debug("DONE");
                    str2 = this.Response();
                    this.Debug("Response: " + str2 + "\r\n");
                    if (str2.Substring(0, 3) != "250")
                    {
                        return Smtp.ErrorCode.ServerDoNotAcceptBccAddress;
                    }
                }
                catch (SmtpException exception3)
                {
                    Console.WriteLine(exception3.Message);
                    return Smtp.ErrorCode.CanNotSendMessage;
                }
            }
            str = "DATA\r\n";
            this.Debug("Write: " + str);
            this.Write(str);
            this.Debug("DONE");
            str2 = this.Response();
            this.Debug("Response: " + str2 + "\r\n");
            if (str2.Substring(0, 3) != "354")
            {
                return Smtp.ErrorCode.ServerDoNotAcceptData;
            }
            str = "Subject: " + email.Subject + "\r\n";
            foreach (string str6 in email.To)
            {
                str = str + "To: " + str6 + "\r\n";
            }
            foreach (string str7 in email.Cc)
            {
                str = str + "Cc: " + str7 + "\r\n";
            }
            str = str + "From: " + email.From + "\r\n";
            if ((email.BodyHtml != null) && (email.BodyHtml.Length > 0))
            {
                str += "MIME-Version: 1.0\r\nContent-Type: text/html;\r\n charset=\"iso-8859-1\"\r\n";
                str = str + "\r\n" + email.BodyHtml;
            }
            else
            {
                str = str + "\r\n" + email.BodyText;
            }
            str += "\r\n.\r\n";
            this.Debug("Write: " + str);
            this.Write(str);
            this.Debug("DONE");
            str2 = this.Response();
            this.Debug("Response: " + str2 + "\r\n");
            if (str2.Substring(0, 3) != "250")
            {
                return Smtp.ErrorCode.CanNotSendMessage;
            }
            str = "QUIT\r\n";
            this.Debug("Write: " + str);
            this.Write(str);
            this.Debug("DONE");
            str2 = this.Response();
            this.Debug("Response: " + str2 + "\r\n");
            if (str2.IndexOf("221") == -1)
            {
                return Smtp.ErrorCode.NotQuitProperly;
            }
            this.client.Close();
            return Smtp.ErrorCode.OK;
        }

        private void Write(string message)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] buffer = new byte[0x400];
            buffer = encoding.GetBytes(message);
            NetworkStream stream = this.client.GetStream();
            stream.Write(buffer, 0, buffer.Length);
        }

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

        private void Debug(string message)
        {
        }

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
