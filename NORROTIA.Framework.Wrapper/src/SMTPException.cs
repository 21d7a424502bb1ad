/*
 * Exception type for SMTP errors; its three constructors only forward to the matching Exception
 * constructors.
 */
using System;
namespace NORROTIA.Framework.Wrapper
{
    public class SmtpException : Exception
    {
        public SmtpException()
            : base()
        {
        }

        public SmtpException(string message)
            : base(message)
        {
        }

        public SmtpException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

}
