/*
 * Implements a tab control built from two designer panels: pnMenu holds a strip of MenuButton tabs
 * and pnPage holds the TabPage controls, one visible at a time. AddPage docks each page in pnPage
 * and creates its tab through AddButton, CreateMenuButton and PlaceButton. Blank filler buttons
 * are kept around the tabs according to Alignment. Layout runs only inside InvokeResize, which
 * lifts lockResize so OnResize can size the panels for Position and place every button. When the
 * tabs are longer than the control, OnResize adds arrow buttons that scroll the strip through
 * MoveLeft and MoveRight. Clicking a tab goes through CurrentPageIndex to ShowPage, which swaps
 * the visible page and raises SelectedIndexChanged.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace PRIRORA.Controls
{
    /// <summary>
    /// A full featured, versatile TabControl.
    /// </summary>
    public class TabControl : ABS_CustomControl
    {
        #region Membres

        /// <summary>
        /// Default button size.
        /// </summary>
        protected static readonly Size DefaultButtonSize = new Size(90, 50);
        /// <summary>
        /// Number of buttons displayed.
        /// </summary>
        protected int nbButtonDisplayed = 9;

        /// <summary>
        /// Number of button slots the strip is scrolled by MoveRight and MoveLeft; OnResize and
        /// MoveButtons reset it to 0.
        /// </summary>
        protected int firstIndexDisplayed;
        /// <summary>
        /// Index into pages of the visible page; only ShowPage writes it.
        /// </summary>
        protected int currentPageIndex;
        /// <summary>
        /// List of pages in this TabControl.
        /// </summary>
        protected List<TabPage> pages = new List<TabPage>();
        /// <summary>
        /// List of buttons in this TabControl.
        /// </summary>
        protected List<MenuButton> buttons = new List<MenuButton>();
        /// <summary>
        /// The arrows are children of pnMenu but are not in buttons. They exist only while the tabs
        /// overflow and are null otherwise.
        /// </summary>
        protected MenuButton leftArrowButton;
        protected MenuButton rightArrowButton;
        protected Side position = Side.Left;
        /// <summary>
        /// Stays (0, 0) until the first layout in OnResize, so buttons created before then start
        /// with zero size.
        /// </summary>
        protected Size buttonSize = new Size(0, 0);
        protected TabAlignment alignment = TabAlignment.LeftOrTop;

        private bool menuHidden;
        protected int totalLengthButtons;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="TabControl"/>.
        /// </summary>
        public TabControl()
        {
            // Set before InitializeComponent, so the resize raised when the designer code sets
            // Size returns early from OnResize and no layout runs; layout later runs through
            // InvokeResize.
            this.lockResize = true;

            InitializeComponent();
            // Re-applying the default Left position calls InvokeResize, which gives the panels
            // their first layout.
            this.Position = position;

            Visible = true;
        }

        #endregion

        #region Events

        public delegate void SelectedIndexChangedEventHandler(object sender);

        /// <summary>
        /// Backing delegate that ShowPage invokes; it is null while no handler is attached.
        /// </summary>
        private SelectedIndexChangedEventHandler selectedIndexChangedEventHandler;
        /// <summary>
        /// Occurs when the selected index is changed.
        /// </summary>
        public event SelectedIndexChangedEventHandler SelectedIndexChanged
        {
            add { selectedIndexChangedEventHandler += value; }
            remove { selectedIndexChangedEventHandler -= value; }
        }

        #endregion

        #region Properties

        private bool showBlankButton = true;
        /// <summary>
        /// Shows or hides every blank button, alignment fillers included, without re-running
        /// layout.
        /// </summary>
        public bool ShowBlankButton
        {
            get { return showBlankButton; }
            set
            {
                showBlankButton = value;
                foreach (var button in buttons)
                {
                    if (button.IsBlank)
                    {
                        button.Visible = value;
                    }
                }
            }
        }

        /// <summary>
        /// Changing the value re-runs layout. When hidden, pnMenu is made invisible and pnPage
        /// takes the whole control.
        /// </summary>
        public bool MenuHidden
        {
            get { return menuHidden; }
            set
            {
                menuHidden = value;
                InvokeResize(new EventArgs());
            }
        }

        /// <summary>
        /// Gets or sets the currently displayed page index.
        /// </summary>
        public int CurrentPageIndex
        {
            // Every assignment goes through ShowPage, even for the current index, and nothing
            // happens while there are no pages.
            get { return currentPageIndex; }
            set
            {
                ShowPage(value);
            }
        }

        /// <summary>
        /// Gets the currently displayed page.
        /// </summary>
        public TabPage CurrentPage
        {
            // Throws from the list indexer while no page has been added.
            get { return pages[CurrentPageIndex]; }
        }

        /// <summary>
        /// Gets or sets the current menu position.
        /// </summary>
        public Side Position
        {
            get { return position; }
            set
            {
                position = value;

                // Existing buttons get the orientation that matches the new side; buttons created
                // later get it in CreateMenuButton.
                if (value == Side.Top || value == Side.Bottom)
                {
                    foreach (var button in buttons)
                    {
                        button.Orientation = Orientation.Horizontal;
                        button.Invalidate();
                    }
                }
                else if (value == Side.Left || value == Side.Right)
                {
                    foreach (var button in buttons)
                    {
                        button.Orientation = Orientation.Vertical;
                        button.Invalidate();
                    }
                }
                InvokeResize(new EventArgs());
                Invalidate();
            }
        }

        /// <summary>
        /// The setter does not re-run layout, so the new count is used at the next InvokeResize.
        /// The value counts slots along the menu, both arrows included when the tabs overflow. Zero
        /// makes the integer division in OnResize throw.
        /// </summary>
        public int NbButtonDisplayed
        {
            get { return nbButtonDisplayed; }
            set { nbButtonDisplayed = value; }
        }

        public TabAlignment Alignment
        {
            get { return alignment; }
            set
            {
                alignment = value;
                // Fillers are removed and re-created on the sides the new alignment uses before
                // the layout runs.
                AddBlankAccordingToAlignment();
                InvokeResize(new EventArgs());
                Invalidate();
            }
        }

        public override bool ToBeRefresh
        {
            get
            {
                return base.ToBeRefresh;
            }
            set
            {
                // The assigned value is not stored; each button is flagged for refresh whatever
                // the value.
                foreach (var button in buttons)
                {
                    button.ToBeRefresh = true;
                }
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// OnClick event for the menu buttons.
        /// </summary>
        /// <param name="sender">The MenuButton that was clicked.</param>
        protected virtual void OnClickMenuButton(object sender, EventArgs e)
        {
            // A tab's Tag holds its page index, set in AddButton. Clicking the tab that is already
            // current does nothing.
            int newIndex = (int)(((MenuButton)sender).Tag);
            if (newIndex != CurrentPageIndex)
            {
                this.CurrentPageIndex = newIndex;
            }
        }

        private void OnClickRightArrowButton(object sender, EventArgs e)
        {
            MoveRight();
        }

        private void OnClickLeftArrowButton(object sender, EventArgs e)
        {
            MoveLeft();
        }

        #endregion

        #region Methods

        protected override void OnResize(EventArgs e)
        {
            // Resizes raised outside InvokeResize stop here, because lockResize is true except
            // while InvokeResize runs.
            if (lockResize)
                return;

            base.OnResize(e);

            if (!MenuHidden)
            {
                // Menu to be displayed
                pnMenu.Visible = true;

                #region Positionning components
                //gets the size of the menu buttons depending on the menu orientation and 
                //the number of buttons displayed
                if (position == Side.Top || position == Side.Bottom)
                {
                    // The integer division happens before the float multiply: a width of 800 with
                    // 9 slots gives buttons 88 wide and 50 high.
                    buttonSize = new Size(Convert.ToInt32(this.Size.Width / nbButtonDisplayed * 1.0f), DefaultButtonSize.Height);
                }
                else
                {
                    buttonSize = new Size(DefaultButtonSize.Width, Convert.ToInt32(this.Size.Height / nbButtonDisplayed * 1.0f));
                }

                // The menu panel sits on the chosen side with buttonSize thickness, and pnPage
                // takes the rest. With Top on an 800 x 460 control, pnMenu is 800 x 50 at (0, 0)
                // and pnPage is 800 x 410 at (0, 50).
                switch (position)
                {
                    case Side.Top:
                        //sets the position of the menu pane
                        pnMenu.Location = new Point(0, 0);
                        pnMenu.Size = new Size(this.Size.Width, buttonSize.Height);
                        //sets the position of the display pane
                        pnPage.Location = new Point(0, pnMenu.Location.Y + pnMenu.Height);
                        pnPage.Size = new Size(this.Size.Width, this.Size.Height - pnMenu.Height);
                        break;
                    case Side.Left:
                        pnMenu.Location = new Point(0, 0);
                        pnMenu.Size = new Size(buttonSize.Width, this.Size.Height);
                        pnPage.Location = new Point(pnMenu.Location.X + pnMenu.Size.Width, 0);
                        pnPage.Size = new Size(this.Size.Width - pnMenu.Width, this.Size.Height);
                        break;
                    case Side.Bottom:
                        pnMenu.Location = new Point(0, this.Size.Height - buttonSize.Height);
                        pnMenu.Size = new Size(this.Size.Width, buttonSize.Height);
                        pnPage.Location = new Point(0, 0);
                        pnPage.Size = new Size(this.Size.Width, pnMenu.Location.Y);
                        break;
                    case Side.Right:
                        pnMenu.Location = new Point(this.Size.Width - buttonSize.Width, 0);
                        pnMenu.Size = new Size(buttonSize.Width, this.Size.Height);
                        pnPage.Location = new Point(0, 0);
                        pnPage.Size = new Size(pnMenu.Location.X, this.Size.Height);
                        break;
                }
            }
            else
            {
                pnMenu.Visible = false;

                pnPage.Location = new Point(0, 0);
                pnPage.Size = this.Size;
            }

            #endregion
            //display the currently selected page
            if (0 < CurrentPageIndex && CurrentPageIndex < pages.Count)
            {
                pages[CurrentPageIndex].Size = pnPage.Size;
            }

            // With the menu hidden, no button is placed and the arrows are left as they are.
            if (MenuHidden)
            {
                return;
            }

            // Sums the strip length of displayed buttons with a nonnegative Tag: each tab adds one
            // buttonSize along the axis and each fixed blank adds its Tag. Fillers, which have a
            // negative Tag, are left out because they stretch into whatever length remains.
            int totalLengthButtons = 0;
            bool horizontal = (position == Side.Bottom || position == Side.Top);
            foreach (MenuButton button in buttons)
            {
                if (button.IsDisplayed && (int)button.Tag >= 0)
                {
                    if (button.IsBlank)
                    {
                        totalLengthButtons += (int)button.Tag;
                    }
                    else
                    {
                        totalLengthButtons += (horizontal ? buttonSize.Width : buttonSize.Height);
                    }
                }
            }

            // Example: 12 tabs 88 long make 1056, more than a width of 800, so the strip
            // overflows.
            bool overflow = (horizontal && totalLengthButtons > this.Size.Width) || (!horizontal && totalLengthButtons > this.Size.Height);

            #region Setting buttons
            int currentWidthOrHeight = 0;

            if (overflow)
            {
                // On overflow, the first tab starts after the space the left arrow takes in
                // AddNavigationButtons. For width 800, 9 slots and 88-wide buttons: LeftOrTop
                // starts at 88, RightOrBottom at 800 - 88 * 8 = 96, and Center at 88 + (800 - 792)
                // / 2 = 92.
                switch (alignment)
                {
                    case TabAlignment.LeftOrTop:
                        currentWidthOrHeight = horizontal ? buttonSize.Width : buttonSize.Height;
                        break;
                    case TabAlignment.RightOrBottom:
                        currentWidthOrHeight = horizontal ? this.Size.Width - buttonSize.Width * (nbButtonDisplayed - 1) :
                                                            this.Size.Height - buttonSize.Height * (nbButtonDisplayed - 1);
                        break;
                    case TabAlignment.Center:
                        currentWidthOrHeight = horizontal ? buttonSize.Width + (this.Size.Width - buttonSize.Width * nbButtonDisplayed) / 2 :
                                                            buttonSize.Height + (this.Size.Height - buttonSize.Height * nbButtonDisplayed) / 2;
                        break;
                }
            }

            // no overflow: the navigation buttons are no longer needed
            if (!overflow && leftArrowButton != null && rightArrowButton != null)
            {
                // Once the tabs fit again the arrows are dropped. The fillers that
                // AddNavigationButtons removed are rebuilt, and a nested InvokeResize lays out the
                // strip with them.
                pnMenu.Controls.Remove(leftArrowButton);
                pnMenu.Controls.Remove(rightArrowButton);
                leftArrowButton = null;
                rightArrowButton = null;

                AddBlankAccordingToAlignment();
                InvokeResize(new EventArgs());
            }

            //Place all the buttons

            for (int i = 0; i < buttons.Count; i++)
            {
                // Each displayed button goes at the running offset, which then grows by that
                // button's length along the axis.
                if (buttons[i].IsDisplayed)
                {
                    if (horizontal)
                    {
                        //Placement
                        buttons[i].Location = new Point(currentWidthOrHeight, 0);

                        //Resize
                        if (buttons[i].IsBlank)
                        {
                            int width = (int)buttons[i].Tag;
                            if (width < 0)
                            {
                                // A filler takes the free length. With Center, two fillers share
                                // it: the one at index 0 rounds down and the other rounds up, so
                                // 537 free pixels give 268 and 269.
                                if (alignment == TabAlignment.Center)
                                {
                                    int availableWidth = (i != 0) ? (this.Size.Width - totalLengthButtons + 1) / 2 : (this.Size.Width - totalLengthButtons) / 2;
                                    buttons[i].Size = new Size(availableWidth, buttonSize.Height);
                                }
                                else
                                {
                                    buttons[i].Size = new Size(this.Size.Width - totalLengthButtons, buttonSize.Height);
                                }
                            }
                            else
                            {
                                // A fixed blank keeps the length stored in its Tag.
                                buttons[i].Size = new Size(width, buttonSize.Height);
                            }
                        }
                        else
                        {
                            buttons[i].Size = buttonSize;
                        }
                        currentWidthOrHeight += buttons[i].Size.Width;
                    }
                    else
                    {
                        //Position
                        buttons[i].Location = new Point(0, currentWidthOrHeight);

                        //Size
                        if (buttons[i].IsBlank)
                        {
                            int height = (int)buttons[i].Tag;
                            if (height < 0)
                            {
                                // Same filler split as the horizontal case, applied to heights.
                                if (alignment == TabAlignment.Center)
                                {
                                    int availableHeight = (i != 0) ? (this.Size.Height - totalLengthButtons + 1) / 2 : (this.Size.Height - totalLengthButtons) / 2;
                                    buttons[i].Size = new Size(buttonSize.Width, availableHeight);
                                }
                                else
                                {
                                    buttons[i].Size = new Size(buttonSize.Width, this.Size.Height - totalLengthButtons);
                                }
                            }
                            else
                            {
                                buttons[i].Size = new Size(buttonSize.Width, height);
                            }
                        }
                        else
                        {
                            buttons[i].Size = buttonSize;
                        }
                        currentWidthOrHeight += buttons[i].Size.Height;
                    }
                }
            }

            // Every layout starts unscrolled.
            firstIndexDisplayed = 0;

            if (overflow)
            {
                // Arrows are created on the first overflow. On later layouts the old arrows are
                // taken out of pnMenu and replaced by new ones sized for the current dimensions.
                if (leftArrowButton == null && rightArrowButton == null)
                {
                    AddNavigationButtons();
                }
                else
                {
                    pnMenu.Controls.Remove(leftArrowButton);
                    pnMenu.Controls.Remove(rightArrowButton);

                    AddNavigationButtons();
                }
            }

            #endregion
        }

        /// <summary>
        /// Repeats the button placement of OnResize without touching the panels, the tab sizes or
        /// the arrows. It moves buttons, resizes blanks and resets the scroll to 0. When the strip
        /// overflows and arrows exist, it marks the left arrow as at its end and clears the right
        /// one.
        /// </summary>
        protected void MoveButtons()
        {
            int totalLengthButtons = 0;
            bool horizontal = (position == Side.Bottom || position == Side.Top);
            foreach (MenuButton button in buttons)
            {
                if (button.IsDisplayed && (int)button.Tag >= 0)
                {
                    if (button.IsBlank)
                    {
                        totalLengthButtons += (int)button.Tag;
                    }
                    else
                    {
                        totalLengthButtons += (horizontal ? buttonSize.Width : buttonSize.Height);
                    }
                }
            }

            bool overflow = (horizontal && totalLengthButtons > this.Size.Width) || (!horizontal && totalLengthButtons > this.Size.Height);

            #region Setting buttons
            int currentWidthOrHeight = 0;

            if (overflow)
            {
                switch (alignment)
                {
                    case TabAlignment.LeftOrTop:
                        currentWidthOrHeight = horizontal ? buttonSize.Width : buttonSize.Height;
                        break;
                    case TabAlignment.RightOrBottom:
                        currentWidthOrHeight = horizontal ? this.Size.Width - buttonSize.Width * (nbButtonDisplayed - 1) :
                                                            this.Size.Height - buttonSize.Height * (nbButtonDisplayed - 1);
                        break;
                    case TabAlignment.Center:
                        currentWidthOrHeight = horizontal ? buttonSize.Width + (this.Size.Width - buttonSize.Width * nbButtonDisplayed) / 2 :
                                                            buttonSize.Height + (this.Size.Height - buttonSize.Height * nbButtonDisplayed) / 2;
                        break;
                }
            }

            //Place all the buttons
            for (int i = 0; i < buttons.Count; i++)
            {
                if (buttons[i].IsDisplayed)
                {
                    if (horizontal)
                    {
                        //Placement
                        buttons[i].Location = new Point(currentWidthOrHeight, 0);

                        //Resize
                        if (buttons[i].IsBlank)
                        {
                            int width = (int)buttons[i].Tag;
                            if (width < 0)
                            {
                                if (alignment == TabAlignment.Center)
                                {
                                    int availableWidth = (i != 0) ? (this.Size.Width - totalLengthButtons + 1) / 2 : (this.Size.Width - totalLengthButtons) / 2;
                                    buttons[i].Size = new Size(availableWidth, buttonSize.Height);
                                }
                                else
                                {
                                    buttons[i].Size = new Size(this.Size.Width - totalLengthButtons, buttonSize.Height);
                                }
                            }
                            else
                            {
                                buttons[i].Size = new Size(width, buttonSize.Height);
                            }
                        }
                        currentWidthOrHeight += buttons[i].Size.Width;
                    }
                    else
                    {
                        //Position
                        buttons[i].Location = new Point(0, currentWidthOrHeight);

                        //Size
                        if (buttons[i].IsBlank)
                        {
                            int height = (int)buttons[i].Tag;
                            if (height < 0)
                            {
                                if (alignment == TabAlignment.Center)
                                {
                                    int availableHeight = (i != 0) ? (this.Size.Height - totalLengthButtons + 1) / 2 : (this.Size.Height - totalLengthButtons) / 2;
                                    buttons[i].Size = new Size(buttonSize.Width, availableHeight);
                                }
                                else
                                {
                                    buttons[i].Size = new Size(buttonSize.Width, this.Size.Height - totalLengthButtons);
                                }
                            }
                            else
                            {
                                buttons[i].Size = new Size(buttonSize.Width, height);
                            }
                        }
                        currentWidthOrHeight += buttons[i].Size.Height;
                    }
                }
            }

            firstIndexDisplayed = 0;

            if (overflow && leftArrowButton != null && rightArrowButton != null)
            {
                leftArrowButton.IsSelected = true;
                rightArrowButton.IsSelected = false;
            }
            #endregion
        }

        /// <summary>
        /// Lifts lockResize so OnResize can run, passes the event on to every page and button, then
        /// locks again.
        /// </summary>
        public override void InvokeResize(EventArgs e)
        {
            lockResize = false;
            this.OnResize(e);
            foreach (TabPage page in pages)
            {
                page.InvokeResize(e);
            }
            foreach (MenuButton button in buttons)
            {
                button.InvokeResize(e);
            }
            lockResize = true;
        }

        public void AddPage(string pageTitle)
        {
            AddPage(new TabPage(pageTitle));
        }

        /// <summary>
        /// Adds a new page to the control.
        /// </summary>
        /// <param name="page">The page to be added.</param>
        public virtual void AddPage(TabPage page)
        {
            pages.Add(page);

            page.Parent = pnPage;
            pnPage.Controls.Add(page);
            page.Dock = DockStyle.Fill;

            // A page added twice gets the index of its first occurrence from IndexOf.
            AddButton(pages.IndexOf(page));

            // The first page becomes current. ShowPage reads the current page's Button, and
            // AddButton has already set it just above.
            if (pages.Count == 1)
            {
                this.CurrentPageIndex = 0;
                CurrentPage.Button.IsSelected = true;
            }
        }

        /// <summary>
        /// Adds a menu button for the pages
        /// </summary>
        protected void AddButton(int pageIndex)
        {
            // The new button gets the point after the last non-filler button and the current
            // buttonSize; OnResize later replaces both.
            MenuButton button = CreateMenuButton();

            string title = String.Empty;
            IconCharset icon = IconCharset.Gear;
            if (pageIndex != -1)
            {
                title = pages[pageIndex].Title;
                icon = pages[pageIndex].Icon;
            }

            button.Text = title;
            button.Icon = icon;
            button.Click += OnClickMenuButton;

            // The Tag carries the page index. OnClickMenuButton reads it, and layout uses its sign
            // to tell tabs (nonnegative) from fillers.
            button.Tag = pageIndex;
            pnMenu.Controls.Add(button);

            button.Parent = pnMenu;
            pages[pageIndex].Button = button;

            // The first tab gets fillers around it: one before it for RightOrBottom or Center, and
            // one after it for LeftOrTop or Center. The alignment value cast to int becomes each
            // filler's size and Tag.
            if (buttons.Count == 0)
            {
                if (this.alignment == TabAlignment.RightOrBottom || this.alignment == TabAlignment.Center)
                    AddBlank((int)this.alignment);

                buttons.Add(button);

                if (this.alignment == TabAlignment.LeftOrTop || this.alignment == TabAlignment.Center)
                    AddBlank((int)this.alignment);
            }
            else if (buttons.Count > 0)
            {
                // Later tabs go in front of a trailing filler so that filler stays last. Otherwise
                // they are appended, which keeps a leading filler first.
                if ((this.alignment == TabAlignment.LeftOrTop || this.alignment == TabAlignment.Center) && (int)buttons[buttons.Count - 1].Tag < 0)
                    buttons.Insert(buttons.Count - 1, button);
                else
                    buttons.Add(button);
            }
        }

        /// <summary>
        /// Adds a blank button to the menu.
        /// </summary>
        /// <param name="blankSize">The size of the button.</param>
        public void AddBlank(int blankSize, int index)
        {
            MenuButton blankButton = CreateMenuButton();

            // Blank buttons are disabled, without text or icon, and flagged IsBlank. The Tag keeps
            // blankSize, and a negative value marks a filler that layout stretches.
            blankButton.Size = ResizeBlank(blankButton, blankSize);
            blankButton.HasShadow = false;
            blankButton.UsesTheme = true;
            blankButton.Icon = IconCharset.None;
            blankButton.Text = String.Empty;
            blankButton.IsBlank = true;
            blankButton.IconFrameStyle = FrameStyle.None;
            blankButton.Enabled = false;

            blankButton.Tag = blankSize;

            pnMenu.Controls.Add(blankButton);
            blankButton.Parent = pnMenu;

            // A negative index appends; index 0 places a leading filler.
            if (index < 0)
            {
                buttons.Add(blankButton);
            }
            else
            {
                buttons.Insert(index, blankButton);
            }
        }
        public void AddBlank(int blankSize)
        {
            AddBlank(blankSize, -1);
        }

        /// <summary>
        /// A positive blankSize sets the length along the menu axis, with buttonSize as thickness.
        /// Zero or a negative value falls back to buttonSize, and OnResize later sets a filler's
        /// real length. The size is set on the button and also returned.
        /// </summary>
        protected Size ResizeBlank(MenuButton blankButton, int blankSize)
        {
            if (blankSize > 0)
            {
                if (position == Side.Top || position == Side.Bottom)
                {
                    blankButton.Size = new System.Drawing.Size(blankSize, buttonSize.Height);
                }
                else
                {
                    blankButton.Size = new System.Drawing.Size(buttonSize.Width, blankSize);
                }
            }
            else
            {
                blankButton.Size = buttonSize;
            }
            return blankButton.Size;
        }

        protected MenuButton CreateMenuButton()
        {
            MenuButton button = new MenuButton();

            button.Location = PlaceButton();
            button.Size = buttonSize;

            button.UsesTheme = true;

            if (position == Side.Top || position == Side.Bottom)
            {
                button.Orientation = Orientation.Horizontal;
            }
            else if (position == Side.Left || position == Side.Right)
            {
                button.Orientation = Orientation.Vertical;
            }
            return button;
        }

        /// <summary>
        /// Returns the point just after the last button, along X for Top or Bottom and along Y
        /// otherwise. One trailing button with empty text and IconCharset.None is skipped. Example:
        /// a last tab at X 176 that is 88 wide gives (264, 0).
        /// </summary>
        protected Point PlaceButton()
        {
            int locationX = 0;
            int locationY = 0;

            int indexNextButton = buttons.Count - 1;
            if (indexNextButton >= 0 && buttons[indexNextButton].Text == String.Empty && buttons[indexNextButton].Icon == IconCharset.None)
            {
                indexNextButton--;
            }

            if (indexNextButton >= 0)
            {
                if (position == Side.Top || position == Side.Bottom)
                {
                    locationX = buttons[indexNextButton].Location.X + buttons[indexNextButton].Size.Width;
                }
                else
                {
                    locationY = buttons[indexNextButton].Location.Y + buttons[indexNextButton].Size.Height;
                }
            }
            return new Point(locationX, locationY);
        }

        protected virtual void ShowPage(int index)
        {
            // With no pages nothing happens. The index must be within pages; otherwise the list
            // indexer throws after the previous page has already been hidden.
            if (pages.Count > 0)
            {
                // Setting back the previous page
                CurrentPage.Button.IsSelected = false;
                CurrentPage.Button.Invalidate();
                CurrentPage.Visible = false;

                // Displaying the new page. Order is important!
                pages[index].Button.IsSelected = true;
                pages[index].Button.Invalidate();
                currentPageIndex = index;
                pages[index].Visible = true;
                pages[index].BringToFront();

                // raising the SelectedIndexChanged event
                if (selectedIndexChangedEventHandler != null)
                {
                    // Raised after the new page is visible, with this control as the only
                    // argument.
                    selectedIndexChangedEventHandler(this);
                }
            }
        }

        /// <summary>
        /// Rebuilds the alignment fillers. Fillers at either end are removed, then one is appended
        /// for LeftOrTop or Center and one inserted at the front for RightOrBottom or Center. With
        /// no buttons nothing is added, since AddButton creates the fillers with the first tab.
        /// </summary>
        protected void AddBlankAccordingToAlignment()
        {
            if (buttons.Count > 0)
            {
                RemoveAlignmentButton();

                if (this.alignment == TabAlignment.LeftOrTop || this.alignment == TabAlignment.Center)
                    AddBlank((int)this.alignment);

                if (this.alignment == TabAlignment.RightOrBottom || this.alignment == TabAlignment.Center)
                    AddBlank((int)this.alignment, 0);
            }
        }

        protected void RemoveAlignmentButton()
        {
            // Only the last and first entries are checked, and both reads expect the list to be
            // nonempty.
            if ((int)buttons[buttons.Count - 1].Tag < 0)
            {
                pnMenu.Controls.Remove(buttons[buttons.Count - 1]);
                buttons.RemoveAt(buttons.Count - 1);
            }

            if ((int)buttons[0].Tag < 0)
            {
                pnMenu.Controls.Remove(buttons[0]);
                buttons.RemoveAt(0);
            }
        }

        protected void AddNavigationButtons()
        {
            // Fillers are removed first so the arrows take the ends of the strip.
            RemoveAlignmentButton();

            leftArrowButton = new MenuButton(String.Empty);
            rightArrowButton = new MenuButton(String.Empty);

            leftArrowButton.LabelForeColor = Color.Transparent;
            rightArrowButton.LabelForeColor = Color.Transparent;

            leftArrowButton.UsesTheme = true;
            rightArrowButton.UsesTheme = true;

            leftArrowButton.IconFrameStyle = FrameStyle.None;
            rightArrowButton.IconFrameStyle = FrameStyle.None;

            // Scale up the navigation buttons' icon
            leftArrowButton.IconRatio = new SizeF(1f, 1f);
            rightArrowButton.IconRatio = new SizeF(1f, 1f);

            leftArrowButton.Click += new EventHandler(OnClickLeftArrowButton);
            rightArrowButton.Click += new EventHandler(OnClickRightArrowButton);

            leftArrowButton.InvokeResize(new EventArgs());
            rightArrowButton.InvokeResize(new EventArgs());

            pnMenu.Controls.Add(leftArrowButton);
            pnMenu.Controls.Add(rightArrowButton);

            // Brought to the front so the arrows are drawn above tabs scrolled beneath them.
            leftArrowButton.BringToFront();
            rightArrowButton.BringToFront();

            leftArrowButton.Location = new Point(0, 0);
            // IsSelected on an arrow marks the end the strip has reached, and a new strip starts
            // at its beginning.
            leftArrowButton.IsSelected = true;

            if (position == Side.Top || position == Side.Bottom)
            {
                // Arrow sizes match the start offset chosen in OnResize, so nbButtonDisplayed - 2
                // tabs fit between them. For width 800 and 88-wide buttons, LeftOrTop gives 88 and
                // 96, and Center gives 92 and 92 (92 + 7 * 88 + 92 = 800).
                switch (alignment)
                {
                    case TabAlignment.LeftOrTop:
                        leftArrowButton.Size = buttonSize;
                        rightArrowButton.Size = new Size(this.Size.Width - buttonSize.Width * (nbButtonDisplayed - 1), buttonSize.Height);
                        break;
                    case TabAlignment.RightOrBottom:
                        leftArrowButton.Size = new Size(this.Size.Width - buttonSize.Width * (nbButtonDisplayed - 1), buttonSize.Height);
                        rightArrowButton.Size = buttonSize;
                        break;
                    case TabAlignment.Center:
                        leftArrowButton.Size = new Size(buttonSize.Width + (this.Size.Width - buttonSize.Width * nbButtonDisplayed) / 2, buttonSize.Height);
                        rightArrowButton.Size = new Size(buttonSize.Width + (this.Size.Width - buttonSize.Width * nbButtonDisplayed + 1) / 2, buttonSize.Height);
                        break;
                }

                leftArrowButton.Orientation = Orientation.Horizontal;
                rightArrowButton.Orientation = Orientation.Horizontal;
                leftArrowButton.Icon = IconCharset.ArrowLeft;
                rightArrowButton.Icon = IconCharset.ArrowRight;

                // The right arrow is pinned to the far end of the control.
                rightArrowButton.Location = new Point(this.Size.Width - rightArrowButton.Width, 0);
            }
            else
            {
                // Same sizing as above, measured in heights, with up and down arrow icons.
                switch (alignment)
                {
                    case TabAlignment.LeftOrTop:
                        leftArrowButton.Size = buttonSize;
                        rightArrowButton.Size = new Size(buttonSize.Width, this.Size.Height - buttonSize.Height * (nbButtonDisplayed - 1));
                        break;
                    case TabAlignment.RightOrBottom:
                        leftArrowButton.Size = new Size(buttonSize.Width, this.Size.Height - buttonSize.Height * (nbButtonDisplayed - 1));
                        rightArrowButton.Size = buttonSize;
                        break;
                    case TabAlignment.Center:
                        leftArrowButton.Size = new Size(buttonSize.Width, buttonSize.Height + (this.Size.Height - buttonSize.Height * nbButtonDisplayed) / 2);
                        rightArrowButton.Size = new Size(buttonSize.Width, buttonSize.Height + (this.Size.Height - buttonSize.Height * nbButtonDisplayed + 1) / 2);
                        break;
                }

                leftArrowButton.Orientation = Orientation.Vertical;
                rightArrowButton.Orientation = Orientation.Vertical;
                leftArrowButton.Icon = IconCharset.ArrowUp;
                rightArrowButton.Icon = IconCharset.ArrowDown;

                rightArrowButton.Location = new Point(0, this.Size.Height - rightArrowButton.Height);
            }
        }

        protected void MoveRight()
        {
            // Scrolling moves by nbButtonDisplayed - 2 slots, the tabs visible between the arrows,
            // and stops at maxIndex. Entries in buttons, blanks included, are counted. With 12
            // entries and 9 slots, maxIndex is 5, so the first click jumps from 0 to 5 and shifts
            // every button by 88 * -5 = -440 when horizontal.
            int maxIndex = buttons.Count - (nbButtonDisplayed - 2);
            if (firstIndexDisplayed < maxIndex)
            {
                int oldFirstIndex = firstIndexDisplayed;
                firstIndexDisplayed = (firstIndexDisplayed + (nbButtonDisplayed - 2) > maxIndex) ? maxIndex : (firstIndexDisplayed + (nbButtonDisplayed - 2));

                foreach (var button in buttons)
                {
                    if (position == Side.Top || position == Side.Bottom)
                    {
                        button.Location = new Point(button.Location.X + buttonSize.Width * (oldFirstIndex - firstIndexDisplayed), button.Location.Y);
                    }
                    else
                    {
                        button.Location = new Point(button.Location.X, button.Location.Y + buttonSize.Height * (oldFirstIndex - firstIndexDisplayed));
                    }
                }

                // Reaching maxIndex marks the right arrow as at its end. The left arrow loses its
                // mark because the strip has left the start.
                if (firstIndexDisplayed == maxIndex)
                {
                    rightArrowButton.IsSelected = true;
                }
                if (leftArrowButton.IsSelected)
                {
                    leftArrowButton.IsSelected = false;
                    leftArrowButton.Invalidate();
                }
            }
        }

        protected void MoveLeft()
        {
            if (firstIndexDisplayed > 0)
            {
                int oldFirstIndex = firstIndexDisplayed;
                // Steps back by nbButtonDisplayed - 2 slots and never goes below 0: from 5 with 9
                // slots it returns to 0 and shifts the buttons by +440.
                firstIndexDisplayed = (firstIndexDisplayed > nbButtonDisplayed - 2) ? (firstIndexDisplayed - (nbButtonDisplayed - 2)) : 0;

                foreach (var button in buttons)
                {
                    if (position == Side.Top || position == Side.Bottom)
                    {
                        button.Location = new Point(button.Location.X + buttonSize.Width * (oldFirstIndex - firstIndexDisplayed), button.Location.Y);
                    }
                    else
                    {
                        button.Location = new Point(button.Location.X, button.Location.Y + buttonSize.Height * (oldFirstIndex - firstIndexDisplayed));
                    }
                }

                // Back at the start, the left arrow is marked and the right arrow's mark is
                // cleared.
                if (firstIndexDisplayed == 0)
                {
                    leftArrowButton.IsSelected = true;
                }
                if (rightArrowButton.IsSelected)
                {
                    rightArrowButton.IsSelected = false;
                    rightArrowButton.Invalidate();
                }
            }
        }

        public override void ChangeColor()
        {
            base.ChangeColor();
            // After the base applies the theme, both panels take this control's background. Any
            // exception from this step is caught and ignored.
            try
            {
                pnMenu.BackColor = this.BackColor;
                pnPage.BackColor = this.BackColor;
            }
            catch
            {
            }
        }

        #endregion

        #region Designer code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Created in InitializeComponent: pnPage holds the TabPages and pnMenu the buttons, and
        /// OnResize sizes and places both.
        /// </summary>
        private CustomPanel pnPage;
        private CustomPanel pnMenu;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnPage = new PRIRORA.Controls.CustomPanel();
            this.pnMenu = new PRIRORA.Controls.CustomPanel();
            this.SuspendLayout();
            // 
            // pnPage
            // 
            this.pnPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnPage.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.pnPage.Location = new System.Drawing.Point(0, 0);
            this.pnPage.Name = "pnPage";
            this.pnPage.Size = new System.Drawing.Size(800, 409);
            this.pnPage.TabIndex = 1;
            this.pnPage.TextDesignerOnly = null;
            this.pnPage.UsesTheme = true;
            // 
            // pnMenu
            // 
            this.pnMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnMenu.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.pnMenu.Location = new System.Drawing.Point(0, 410);
            this.pnMenu.Name = "pnMenu";
            this.pnMenu.Size = new System.Drawing.Size(800, 50);
            this.pnMenu.TabIndex = 3;
            this.pnMenu.TextDesignerOnly = null;
            this.pnMenu.UsesTheme = true;
            // 
            // TabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnMenu);
            this.Controls.Add(this.pnPage);
            this.Name = "TabControl";
            this.Size = new System.Drawing.Size(800, 460);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
