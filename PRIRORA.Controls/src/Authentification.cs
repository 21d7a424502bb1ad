/*
 * Keeps one process-wide record of which account type is active and of the two passwords, and
 * tells listeners when Engineer access begins or ends. The constructor is private, so the single
 * instance is created on the first read of Instance. Setting Account is the only way the event
 * fires.
 */
namespace PRIRORA.Controls
{
    public enum AccountType { None, User, Engineer }
    public class Authentification
    {
        protected static Authentification instance;

        protected Password userPassword = new Password("0001");

        protected Password engineerPassword = new Password("2010");

        protected AccountType account;

        private Authentification()
        {
        }

        public delegate void EngineerModeChangedEventHandler(bool hideOrShow);
        /// <summary>
        /// Raised with true on entering Engineer and with false on leaving it; switching only
        /// between None and User raises nothing.
        /// </summary>
        public event EngineerModeChangedEventHandler EngineerModeChanged;

        public static Authentification Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Authentification();
                }
                return instance;
            }
        }
        
        public Password UserPassword { get { return userPassword; } set { userPassword = value; } }
        
        public Password EngineerPassword { get { return engineerPassword; } set { engineerPassword = value; } }

        public AccountType Account
        {
            get { return account; }
            set
            {
                // Assigning the current value again stops here, so no event is repeated.
                if (account != value)
                {
                    // The new account is stored first, so a handler of leaving Engineer reads it.
                    AccountType previous = account;
                    account = value;

                    if (previous == AccountType.Engineer && EngineerModeChanged != null)
                    {
                        EngineerModeChanged(false);
                    }

                    if (account == AccountType.Engineer && EngineerModeChanged != null)
                    {
                        EngineerModeChanged(true);
                    }
                }
            }
        }
    }
}
