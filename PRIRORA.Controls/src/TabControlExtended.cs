using System;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    /// <summary>
    /// A TabControl that honours the access flags of its TabPageExtended pages: a page with
    /// PasswordRequired opens after the user or engineer password, an IsEngineerOnly page only
    /// for the engineer, whose pages are shown in the menu while the engineer is logged in, and a
    /// LogoutOnEnter page logs the account out.
    /// </summary>
    public class TabControlExtended : TabControl
    {
        /// <summary>
        /// Created on the first password asked.
        /// </summary>
        private IKeypadPassword passwordKeypad;

        public TabControlExtended()
        {
            Authentification.Instance.EngineerModeChanged += OnEngineerModeChanged;
        }

        /// <summary>
        /// Opens the page when the account allows it, asking for a password if needed. A wrong
        /// password shows IncorrectPasswordForm; on a refusal the current page stays.
        /// </summary>
        protected override void ShowPage(int index)
        {
            TabPageExtended page = pages.Count > 0 ? pages[index] as TabPageExtended : null;
            if (page != null)
            {
                AccountType needed = page.IsEngineerOnly ? AccountType.Engineer :
                                     page.PasswordRequired ? AccountType.User : AccountType.None;
                if (Authentification.Instance.Account < needed && !LogIn(needed))
                {
                    return;
                }
                if (page.LogoutOnEnter)
                {
                    Authentification.Instance.Account = AccountType.None;
                }
            }
            base.ShowPage(index);
        }

        /// <summary>
        /// Asks for a password and logs its account in when it is at least the one needed.
        /// </summary>
        private bool LogIn(AccountType needed)
        {
            if (passwordKeypad == null)
            {
                passwordKeypad = new KeypadPasswordVertical();
            }
            if (passwordKeypad.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            AccountType account = passwordKeypad.GetAnswer(Authentification.Instance.UserPassword, Authentification.Instance.EngineerPassword);
            if (account < needed)
            {
                using (IncorrectPasswordForm incorrectPasswordForm = new IncorrectPasswordForm())
                {
                    incorrectPasswordForm.ShowDialog();
                }
                return false;
            }
            Authentification.Instance.Account = account;
            return true;
        }

        /// <summary>
        /// Engineer pages are laid out in the menu only while the engineer is logged in.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            ShowEngineerPages(Authentification.Instance.Account == AccountType.Engineer);
            base.OnResize(e);
        }

        /// <summary>
        /// Coming into view, the menu is laid out again: a sub-menu gets no layout from its page
        /// (TabPage.InvokeResize is empty), and the engineer pages may have to be shown or hidden.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                InvokeResize(new EventArgs());
            }
        }

        /// <summary>
        /// Shows or hides the buttons of the engineer pages.
        /// </summary>
        private void ShowEngineerPages(bool show)
        {
            foreach (TabPage page in pages)
            {
                TabPageExtended pageExtended = page as TabPageExtended;
                if (pageExtended != null && pageExtended.IsEngineerOnly && pageExtended.Button.IsDisplayed != show)
                {
                    pageExtended.Button.IsDisplayed = show;
                }
            }
        }

        /// <summary>
        /// Leaving the engineer mode away from an engineer page goes back to the first page.
        /// </summary>
        private void OnEngineerModeChanged(bool show)
        {
            ShowEngineerPages(show);
            TabPageExtended current = pages.Count > 0 ? CurrentPage as TabPageExtended : null;
            if (!show && current != null && current.IsEngineerOnly)
            {
                base.ShowPage(0);
            }
            InvokeResize(new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            Authentification.Instance.EngineerModeChanged -= OnEngineerModeChanged;
            if (disposing && passwordKeypad != null)
            {
                ((Control)passwordKeypad).Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
