// Stand-in for a mail server: an SMTP peer on 127.0.0.1 answering the dialogue the wrappers' Smtp
// client holds (HELO, AUTH LOGIN, MAIL, RCPT, DATA, QUIT). It prints each message it takes.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Devices
{
    /// <summary>
    /// Accepts loopback connections on the given port, each on its own background thread, and leads
    /// each one through a line-by-line SMTP dialogue, logging the decoded user name, sender,
    /// recipients and message lines.
    /// </summary>
    public class SmtpPeer
    {
        public void Run(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Program.Log("ready smtp " + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                // One thread a client, so a client that leaves without QUIT holds up no other.
                new System.Threading.Thread(() =>
                {
                    using (client)
                    {
                        try
                        {
                            Talk(client.GetStream());
                        }
                        catch (IOException)
                        {
                        }
                    }
                }) { IsBackground = true }.Start();
            }
        }

        private static void Talk(NetworkStream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            Action<string> say = line =>
            {
                byte[] bytes = Encoding.ASCII.GetBytes(line + "\r\n");
                stream.Write(bytes, 0, bytes.Length);
            };
            say("220 127.0.0.1 SMTP stand-in ready");
            string step = string.Empty;
            string command;
            while ((command = reader.ReadLine()) != null)
            {
                string verb = command.ToUpperInvariant();
                if (step == "user")
                {
                    Program.Log("user " + Decode(command));
                    step = "password";
                    say("334 UGFzc3dvcmQ6");
                }
                else if (step == "password")
                {
                    // Any password is accepted.
                    step = string.Empty;
                    say("235 Authentication succeeded");
                }
                else if (verb.StartsWith("HELO") || verb.StartsWith("EHLO"))
                {
                    // EHLO gets a single plain 250 line with no extension list, where a real
                    // server lists its extensions, such as AUTH.
                    say("250 127.0.0.1");
                }
                else if (verb == "AUTH LOGIN")
                {
                    step = "user";
                    say("334 VXNlcm5hbWU6");
                }
                else if (verb.StartsWith("MAIL FROM:"))
                {
                    Program.Log("from " + command.Substring(10).Trim());
                    say("250 OK");
                }
                else if (verb.StartsWith("RCPT TO:"))
                {
                    // A recipient without a domain is refused, as a server does.
                    string recipient = command.Substring(8).Trim();
                    if (recipient.Contains("@"))
                    {
                        Program.Log("to " + recipient);
                        say("250 OK");
                    }
                    else
                    {
                        say("550 No such recipient");
                    }
                }
                else if (verb == "DATA")
                {
                    say("354 End data with <CR><LF>.<CR><LF>");
                    string line;
                    while ((line = reader.ReadLine()) != null && line != ".")
                    {
                        Program.Log("data " + line);
                    }
                    Program.Log("message received");
                    say("250 OK queued");
                }
                else if (verb == "QUIT")
                {
                    say("221 Bye");
                    return;
                }
                else
                {
                    say("500 Command not recognized");
                }
            }
        }

        /// <summary>AUTH LOGIN sends the user name in Base64; shown as it came when it is not.</summary>
        private static string Decode(string text)
        {
            try
            {
                return Encoding.ASCII.GetString(Convert.FromBase64String(text));
            }
            catch (FormatException)
            {
                return text;
            }
        }
    }
}
