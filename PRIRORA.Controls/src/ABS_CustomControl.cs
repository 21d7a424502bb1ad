/*
 * A WinForms base control that keeps its own text, padding, back colour and fore colour in fields,
 * follows the shared ThemeCollection for font and background colour, and paints its background so
 * it can look see-through over its ancestors. OnPaintBackground finds the first non-transparent
 * ancestor once. If that ancestor is not this type, or is flat, the background is cleared to its
 * colour; otherwise the ancestor repaints its own background shifted by this control's Location.
 * UsesTheme and ToBeRefresh add handlers to ThemeCollection.Instance events, and Dispose removes
 * them. InvokeResize and DisableTheme recurse through child controls, but only into children of
 * this same type.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using PRIRORA.Controls;
using PRIRORA.Framework.Contacts;
using NORROTIA.Framework.TouchScreenControl;
using NORROTIA.Framework.Wrapper.Helpers;
#endregion

namespace PRIRORA.Controls
{
    public class ABS_CustomControl : UserControl, IPaintControl
    {
        #region Designer


        #region Designer Code


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            // The shared ThemeCollection.Instance holds delegates pointing at this control, so
            // both handlers are removed here; setting ToBeRefresh to false detaches the Refresh
            // handler.
            if (disposing)
            {
                ThemeCollection.Instance.ThemeChanged -= new ThemeCollection.ThemeChangedEventHandler(ChangeColor);
                ToBeRefresh = false;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        IContainer components;


        void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "CustomControl";
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
        #endregion

        protected string text = String.Empty;
        public bool IsFlat
        {
            get { return isFlat; }
            set { isFlat = value; }
        }

        public AccountType Account
        {
            get { return account; }
            set {
                // Returning early means OnAccountChange runs only when the value actually differs.
                if (account==value) return;

                account = value;
                
                OnAccountChange();                     


            }
        }

        protected bool lockResize = true;

        #region Constructors

        public ABS_CustomControl()
        {
            InitializeComponent();

            
        }
        #endregion

        public HierarchyUI HierarchyUI
        {
            get { return hierarchyUI; }
            set
            {
                hierarchyUI = value;

                // A new HierarchyUI re-applies theme colours only while the control follows the
                // theme.
                if (UsesTheme)
                {
                    ChangeColor();
                }
            }
        }


        #region Base Properties

        /// <summary>
        /// This declares its own Text backed by the text field rather than overriding the base
        /// property; each set repaints at once through Refresh.
        /// </summary>
        public virtual string Text
        {
            get { return text; }
            set
            {
                text = value;
                Refresh();
            }
        }


        public string TextDesignerOnly
        {
            get { return Text; }
            set {
                // Goes through Text, so any override of Text in a derived class also applies here.
                Text = value;
            }
        }


        Padding padding = new Padding(0);
        public Padding Padding
        {
            get
            {
                return padding;
            }
            set
            {
                padding = value;
            }
        }

        public override Font Font
        {
            get { return base.Font; }

            set
            {
                // Because ratio is 1, newSize equals value.Size except that sizes below 1 are
                // raised to 1, for example 0.5 becomes 1. The clamped size is used only on the
                // Windows CE branch; elsewhere the given font is applied unchanged.
                float ratio = 1;


                try
                {

                    float newSize = value.Size * ratio;
                    newSize = newSize < 1 ? 1 : newSize;
                    if (Tools.IsWindowsCe())
                    {

                        base.Font = new Font(value.Name, newSize, value.Style);

                    }
                    else
                    {
                        base.Font = value;
                    }
                }
                catch (Exception fe)
                {
                    // On failure the details are shown in message boxes and base.Font keeps its
                    // previous value.
                    MessageBox.Show(value.Name + ", " + value.Size + ", " + value.Size * ratio + ", " + value.Style);
                    MessageBox.Show(fe.Message);
                    MessageBox.Show("ABS_CustomControl.SetFont\r\n" + fe.StackTrace);

                }
            }
        }

        public bool UsesTheme
        {
            get
            {
                return usesTheme;

            }
            set
            {
                usesTheme = value;
                if (usesTheme)
                {
                    // Removing before adding means repeated sets of true leave a single
                    // subscription, because removing a handler that is not attached does nothing.
                    // ChangeColor then applies the current theme straight away.
                    ThemeCollection.Instance.ThemeChanged -= new ThemeCollection.ThemeChangedEventHandler(ChangeColor);
                    ThemeCollection.Instance.ThemeChanged += new ThemeCollection.ThemeChangedEventHandler(ChangeColor);
                    ChangeColor();
                }
                else
                {
                    ThemeCollection.Instance.ThemeChanged -= new ThemeCollection.ThemeChangedEventHandler(ChangeColor);
                }
            }
        }



        Color backColor = Color.Gray;
        /// <summary>
        /// The colour is kept in a field whose default is Gray; the setter neither calls the base
        /// setter nor repaints.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {



                backColor = value;
            }
        }

        Color foreColor = Color.White;
        public override Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                foreColor = value;
            }
        }




        #endregion

        #region IPaintControl Members

        bool usesTheme = false;
        HierarchyUI hierarchyUI;
        bool isFlat = true;
        Control firstNTransparentParent = null;
        bool toBeRefresh;


        public virtual bool ToBeRefresh
        {
            get { return toBeRefresh; }
            set
            {
                toBeRefresh = value;
                // Uses the same remove-then-add pattern, so at most one Invalidate handler is
                // attached to the theme Refresh event.
                ThemeCollection.Instance.Refresh -= new ThemeCollection.ThemeChangedEventHandler(this.Invalidate);
                if (value)
                {
                    ThemeCollection.Instance.Refresh += new ThemeCollection.ThemeChangedEventHandler(this.Invalidate);
                }
            }
        }


        /// <summary>
        /// Move Background to new Location
        /// </summary>
        /// <param name="e"></param>
        public virtual void InvokePaintBackground(PaintEventArgs e, Point location)
        {



            // Shifts the clip rectangle by the given location. A child at (10,20) with clip
            // (0,0,50,30) gives (10,20,50,30), the area of this control's background that lies
            // under the child.
            Rectangle rec = new Rectangle(location.X + e.ClipRectangle.Left, location.Y + e.ClipRectangle.Top, e.ClipRectangle.Width, e.ClipRectangle.Height);

            PaintEventArgs paintE = new PaintEventArgs(e.Graphics, rec);



            OnPaintBackground(paintE);
        }

        /// <summary>
        /// Resizes Control from outside and invokes Controls Resize only one time
        /// </summary>
        public virtual void InvokeResize()
        {
            InvokeResize(new EventArgs());
        }


        /// <summary>
        /// Resizes Control from outside and invokes Controls Resize only one time
        /// </summary>
        public virtual void InvokeResize(EventArgs e)
        {
            // Clears the protected lockResize flag before raising OnResize; nothing in this class
            // sets it back to true.
            lockResize = false;
            OnResize(e);
            foreach (Control c in this.Controls)
            {
                // Recursion reaches only children of this type and their descendants; other
                // control types and everything below them are skipped.
                if (c is ABS_CustomControl) ((ABS_CustomControl)c).InvokeResize(e);
            }
        }

        protected delegate void DgVoid();
        protected delegate void DgIS(EventArgs e);

        public void DisableTheme()
        {
            UsesTheme = false;
            foreach (Control c in this.Controls)
            {
                if (c is ABS_CustomControl) ((ABS_CustomControl)c).DisableTheme();

            }
        }


        public virtual void ChangeColor()
        {
            try
            {
                // Only the font family changes to the theme's; size and style are kept. A
                // NotSupportedException is reported, and the colour step still runs.
                Font = new Font(ThemeCollection.Instance.CurrentTheme.FontName, Font.Size, Font.Style);
            }
            catch (NotSupportedException fe)
            {
                MessageBox.Show("ABS_CustomControl.ChangeColor\r\n" + fe.StackTrace);
            }
            try
            {
                // A back colour with alpha 0 is left as it is, so transparent controls are not
                // given the theme colour.
                if (BackColor.A != 0) BackColor = ThemeCollection.Instance.CurrentTheme.BackColorPrimary.ToColor();
            }
            catch (NotSupportedException)
            {
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {

            // The ancestor is looked up on the first paint and then reused from the field on later
            // paints.
            if (firstNTransparentParent == null) firstNTransparentParent = this.GetFirstNonTransparentParent();

            if (firstNTransparentParent as ABS_CustomControl == null)
            {
                e.Graphics.Clear(firstNTransparentParent.BackColor);
                return;
            }


            ABS_CustomControl parent = firstNTransparentParent as ABS_CustomControl;

            // This reads the private isFlat of the ancestor instance, which C# allows because both
            // are of this class.
            if (parent.isFlat)
            {
                e.Graphics.Clear(firstNTransparentParent.BackColor);
                return;
            }


            // The ancestor paints its own background onto this control's Graphics, offset by this
            // control's Location.
            parent.InvokePaintBackground(e, Location);


        }
        #endregion

        AccountType account;
        /// <summary>
        /// Empty hook for derived classes, called only from the Account setter after the value has
        /// changed.
        /// </summary>
        protected virtual void OnAccountChange()
        {
            
        }
    }
}
