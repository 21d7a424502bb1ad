/*
 * Holds a username and password as plain mutable strings with no checks; the parameterless
 * constructor starts both as empty strings rather than null, and each property reads or writes its
 * field directly.
 */
namespace NORROTIA.Framework.Wrapper
{
    public class Credential
    {
        private string username;
        private string password;

        #region -- Constructor --
        public Credential(string username, string password)
        {
            this.username = username;
            this.password = password;
        }

        public Credential()
            : this(string.Empty, string.Empty)
        {

        }
        #endregion

        #region -- attributes --
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        #endregion
    }
}
