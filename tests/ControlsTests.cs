/*
 * Tests for the touch-screen controls that drive them without a person at the screen. Tap and
 * Raise invoke the protected On... handlers by reflection, and Paint renders onto a bitmap so
 * drawing code runs. Tests that open modal dialogs run on an STA thread through RunSta, where a
 * Windows Forms timer ticks inside the dialog's message loop and presses its keys. The password
 * test shares the Authentification.Instance account with the logout test, and the theme test
 * rewrites Themes.xml in the library folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NORROTIA.Framework;
using NORROTIA.Framework.Wrapper;
using PRIRORA.Controls;
using PRIRORA.Framework.Contacts;

namespace Tests
{
    /// <summary>
    /// The PRIRORA touch-screen controls: themes, the password gate of the tab pages, the
    /// keypads and their fields, the contacts. Run under Xvfb.
    /// </summary>
    [TestClass]
    public class ControlsTests
    {
        /// <summary>A tap on a touch button.</summary>
        private static void Tap(Control button)
        {
            // OnClick is what a click on the control would run, so the button's handlers fire
            // without a mouse.
            Raise(button, "OnClick", EventArgs.Empty);
        }

        /// <summary>Calls a control's On... method, as its window would.</summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up on Control but invoked on the instance, so an override in
            // the derived control is the one that runs. A name that Control lacks makes GetMethod
            // return null, and the Invoke then throws.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>Paints a control (OnPaint), or only its background, on a bitmap of its size.</summary>
        private static void Paint(Control control, string method)
        {
            // The bitmap takes the control's size and the clip rectangle covers it all; a control
            // with zero width or height makes the Bitmap constructor throw.
            using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Raise(control, method, new PaintEventArgs(graphics, new Rectangle(Point.Empty, control.Size)));
            }
        }

        private static void RunSta(ThreadStart body)
        {
            // An exception on another thread would not fail the test, so it is caught into this
            // variable and rethrown after the join.
            Exception failure = null;
            Thread thread = new Thread(() => { try { body(); } catch (Exception e) { failure = e; } });
            // Modal dialogs and the Windows Forms timers need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            // As a background thread, a dialog that never closes cannot keep the test process
            // alive after the timeout.
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(60000))
            {
                throw new AssertFailedException("no answer within a minute (a dialog left open?)");
            }
            if (failure != null)
            {
                throw new AssertFailedException(failure.Message, failure);
            }
        }

        [TestMethod]
        public void ThemesSaveAndLoadBackThroughThemesXml()
        {
            // Both files are deleted so Load starts from the built-in themes and has to write
            // Themes.xml again, as the next assert checks.
            string file = Path.Combine(Toolbox.GetCurrentDirectory(), "Themes.xml");
            File.Delete(file);
            File.Delete(Path.Combine(Toolbox.GetCurrentDirectory(), "SelectedTheme.html"));

            ThemeCollection themes = ThemeCollection.Load();
            Assert.IsTrue(File.Exists(file));
            themes.Themes[2].Name = "Garden";
            ((StyleRoundedButton)themes.Themes[2].GetStyle(typeof(RoundedButton), HierarchyUI.Secondary)).CornerRadiusPressed = 9;
            ((StyleMenuButton)themes.Themes[2].GetStyle(typeof(MenuButton), HierarchyUI.Primary)).GradientSettingsVerticalPressed.MaxColorDelta = 33;
            // Theme 2 is made current before saving, so the reloaded GetStyle calls read from the
            // edited theme.
            themes.CurrentThemeIndex = 2;
            themes.Save();

            ThemeCollection loaded = ThemeCollection.Load();
            // Four themes are expected: the defaults, with no copy added by the save.
            Assert.AreEqual(4, loaded.Themes.Count);
            Assert.AreEqual(2, loaded.CurrentThemeIndex);
            Assert.AreEqual("Garden", loaded.CurrentTheme.Name);
            Assert.AreEqual(9, ((StyleRoundedButton)loaded.GetStyle(typeof(RoundedButton), HierarchyUI.Secondary)).CornerRadiusPressed);
            Assert.AreEqual(33, ((StyleMenuButton)loaded.GetStyle(typeof(MenuButton), HierarchyUI.Primary)).GradientSettingsVerticalPressed.MaxColorDelta);
            // The last two checks pin which style class each control type and hierarchy level maps
            // to after a reload.
            Assert.IsInstanceOfType(loaded.GetStyle(typeof(CheckboxIcon), HierarchyUI.Primary), typeof(StyleCheckBox));
            Assert.IsInstanceOfType(loaded.GetStyle(typeof(EditableLabel), HierarchyUI.Container), typeof(StyleLinkableLabel));
        }

        /// <summary>
        /// Answers the password dialogs as they open: each code is typed and entered, and the
        /// IncorrectPasswordForm that may follow is closed.
        /// </summary>
        private static System.Windows.Forms.Timer AnswerPasswords(Queue<string> codes, List<string> seen)
        {
            // A Windows Forms timer ticks on the thread's message loop, so it keeps firing while a
            // modal password dialog runs its own loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // ToList takes a snapshot, because closing a form during the loop changes
                // Application.OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    ABS_KeypadPassword keypad = form.Controls.OfType<ABS_KeypadPassword>().FirstOrDefault();
                    // Each keypad that opens takes the next code from the queue; once the queue is
                    // empty, further keypads are left alone.
                    if (keypad != null && codes.Count > 0)
                    {
                        seen.Add("keypad");
                        foreach (char digit in codes.Dequeue())
                        {
                            // Digit buttons are named "button" plus the digit, so each character
                            // of the code must be 0–9.
                            Tap(keypad.Controls["button" + digit]);
                        }
                        Tap(keypad.Controls["enterButton"]);
                    }
                    else if (form is IncorrectPasswordForm)
                    {
                        seen.Add("incorrect");
                        form.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [TestMethod]
        public void PasswordPageOpensOnlyForTheRightPassword()
        {
            RunSta(() =>
            {
                // The account is reset first because it is a shared singleton and an earlier test
                // may have logged in.
                Authentification.Instance.Account = AccountType.None;
                TabControlExtended tabs = new TabControlExtended();
                tabs.AddPage(new TabPageExtended("RUN") { LogoutOnEnter = true });
                tabs.AddPage(new TabPageExtended("SETUP") { PasswordRequired = true });
                tabs.AddPage(new TabPageExtended("LOGGER") { IsEngineerOnly = true });
                List<string> seen = new List<string>();
                // The four codes are used in order: 1234 is refused, 0001 opens the password page,
                // 0001 is refused for the engineer page, and 2010 opens it. Each refusal brings up
                // an IncorrectPasswordForm, which gives the two "incorrect" entries.
                using (AnswerPasswords(new Queue<string>(new[] { "1234", "0001", "0001", "2010" }), seen))
                {
                    // After the wrong code the change of page is refused, so the index stays 0 and
                    // no one is logged in.
                    tabs.CurrentPageIndex = 1;
                    Assert.AreEqual(0, tabs.CurrentPageIndex);
                    Assert.AreEqual(AccountType.None, Authentification.Instance.Account);

                    tabs.CurrentPageIndex = 1;
                    Assert.AreEqual(1, tabs.CurrentPageIndex);
                    Assert.AreEqual(AccountType.User, Authentification.Instance.Account);

                    // The user password does not open an engineer page; the engineer's does.
                    tabs.CurrentPageIndex = 2;
                    Assert.AreEqual(1, tabs.CurrentPageIndex);
                    tabs.CurrentPageIndex = 2;
                    Assert.AreEqual(2, tabs.CurrentPageIndex);
                    Assert.AreEqual(AccountType.Engineer, Authentification.Instance.Account);

                    // Page 0 has LogoutOnEnter, so going back to it drops the engineer account.
                    tabs.CurrentPageIndex = 0;
                    Assert.AreEqual(AccountType.None, Authentification.Instance.Account);
                }
                // Checked after the using block has disposed the timer, so no late tick can add an
                // entry.
                CollectionAssert.AreEqual(new[] { "keypad", "incorrect", "keypad", "keypad", "incorrect", "keypad" }, seen);
                tabs.Dispose();
            });
        }

        [TestMethod]
        [Timeout(60000)]
        public void AFillerTakenOutOfTheMenuStillPaints()
        {
            using (TabControlExtended tabs = new TabControlExtended())
            {
                tabs.AddPage(new TabPageExtended("RUN"));
                // The blank MenuButton fills the menu below the page buttons.
                MenuButton filler = tabs.Controls["pnMenu"].Controls.OfType<MenuButton>().First(b => b.IsBlank);
                // Centring takes the filler out of the menu; Mono still sends it its pending paint.
                tabs.Alignment = PRIRORA.Controls.TabAlignment.Center;
                Assert.IsNull(filler.Parent);
                // Must not throw, even though the filler no longer has a parent.
                Paint(filler, "OnPaintBackground");
            }
        }

        [TestMethod]
        public void AMenuShowsEveryButtonOnceInView()
        {
            using (Form form = new Form())
            {
                TabControlExtended tabs = new TabControlExtended { Dock = DockStyle.Fill };
                form.Controls.Add(tabs);
                tabs.AddPage(new TabPageExtended("TEXT"));
                TabPageExtended graph = new TabPageExtended("VIEWING GRAPH");
                tabs.AddPage(graph);
                // The form is shown so that layout runs and the buttons get their real positions.
                form.Show();
                MenuButton filler = tabs.Controls["pnMenu"].Controls.OfType<MenuButton>().First(b => b.IsBlank);
                // The filler starts exactly where the last page button ends, so no button is
                // covered or shown twice.
                Assert.AreEqual(graph.Button.Bottom, filler.Top);
            }
        }

        [TestMethod]
        public void LoggingOutHidesTheEngineerPages()
        {
            // Logging in as engineer first makes the engineer-only page visible when it is added.
            Authentification.Instance.Account = AccountType.Engineer;
            using (TabControlExtended tabs = new TabControlExtended())
            {
                tabs.AddPage(new TabPageExtended("RUN"));
                TabPageExtended logger = new TabPageExtended("LOGGER") { IsEngineerOnly = true };
                tabs.AddPage(logger);
                // Changing the shared account is expected to update the page buttons at once, with
                // no further call.
                Authentification.Instance.Account = AccountType.None;
                Assert.IsFalse(logger.Button.IsDisplayed);
            }
        }

        [TestMethod]
        [Timeout(60000)]
        public void DateFieldTakesTheDatePickedOnItsKeypad()
        {
            using (Form form = new Form())
            {
                DateKeypad keypad = new DateKeypad { Visible = false };
                LinkableLabelDate field = new LinkableLabelDate();
                form.Controls.Add(keypad);
                form.Controls.Add(field);
                field.SetKeypad(keypad);
                form.Show();
                // A mouse-up on the field opens its keypad, as a tap would.
                Raise(field, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.IsTrue(keypad.Visible);
                // The keypad is painted once, as it would be on screen, before the day grid is
                // clicked.
                Paint(keypad, "OnPaint");

                // The field starts on 2000/01/01, whose day grid starts on Monday 27 December:
                // the third day of the third row is 12 January.
                Control days = keypad.Controls["pnMonth"];
                // The grid has 7 columns and 6 rows, so width·5/14 is the centre of the third
                // column and height·5/12 the centre of the third row. From Monday 27 December the
                // third row starts on 10 January, and its third day is the 12th.
                Raise(keypad, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, days.Left + days.Width * 5 / 14, days.Top + days.Height * 5 / 12, 0));
                Tap(keypad.Controls["btEnter"]);
                Assert.AreEqual(new DateTime(2000, 1, 12), field.Value);
                Assert.IsFalse(keypad.Visible);
            }
        }

        /// <summary>A form holding a number field and its keypad, the field in edit mode.</summary>
        private static KeypadNumber EditNumber(LinkableLabelNumUnit field)
        {
            // The form is never shown or disposed; it only gives the field and the keypad a shared
            // parent for SetKeypad.
            Form form = new Form();
            KeypadNumber keypad = new KeypadNumber { Visible = false };
            form.Controls.Add(keypad);
            form.Controls.Add(field);
            field.SetKeypad(keypad);
            // Entering edit mode loads the field's current value into the keypad, which the first
            // number test checks as 20.
            field.EditMode = true;
            return keypad;
        }

        private static void Type(KeypadNumber keypad, string keys)
        {
            foreach (char key in keys)
            {
                // The dot and minus keys have their own names; digit keys are "bt" plus the digit.
                Tap(keypad.Controls[key == '.' ? "btDot" : key == '-' ? "btMinus" : "bt" + key]);
            }
        }

        [TestMethod]
        public void NumberKeypadEditsItsField()
        {
            // From the limits test, the arguments read as minimum, start value and maximum: 0, 20
            // and 100.
            LinkableLabelNumUnit field = new LinkableLabelNumUnit(0, 20, 100) { Precision = 1 };
            int changes = 0;
            field.ValueChanged += (s, e) => changes++;
            KeypadNumber keypad = EditNumber(field);
            Assert.AreEqual(20, keypad.Value);

            Type(keypad, "55.5");
            // Enter commits the value, raises ValueChanged once and ends edit mode.
            Tap(keypad.Controls["btEnter"]);

            Assert.AreEqual(55.5, field.ValueInBase);
            Assert.AreEqual(1, changes);
            Assert.IsFalse(field.EditMode);
        }

        [TestMethod]
        public void NumberKeypadHoldsTheFieldLimitsAndCancels()
        {
            LinkableLabelNumUnit field = new LinkableLabelNumUnit(-10, 20, 100) { Precision = 0 };
            KeypadNumber keypad = EditNumber(field);
            Type(keypad, "250");
            // Saved commits without the Enter key; 250 is above the maximum and is expected to
            // become 100.
            keypad.Saved();
            Assert.AreEqual(100, field.ValueInBase);

            field.EditMode = true;
            // Minus is typed before the digits; -75 is below the minimum of -10, so -10 is
            // expected.
            Type(keypad, "-");
            Type(keypad, "75");
            keypad.Saved();
            Assert.AreEqual(-10, field.ValueInBase);

            field.EditMode = true;
            Type(keypad, "42");
            // Cancel discards the typed 42, so the value stays -10 and edit mode ends.
            Tap(keypad.Controls["btCancel"]);
            Assert.AreEqual(-10, field.ValueInBase);
            Assert.IsFalse(field.EditMode);
        }

        [TestMethod]
        public void SetupHttpKeepsARealPort()
        {
            ConfigurationHttp http = new ConfigurationHttp();
            http.Port = 8080;
            // Building the setup page on this configuration must leave a valid port as it is.
            using (new SetupHttp(http))
            {
                Assert.AreEqual(8080, http.Port);
            }
        }

        [TestMethod]
        public void ContactBookAddsEditsAndRemovesContacts()
        {
            // Ids are handed out from the seed onward: the two listed contacts are created first,
            // so the one added by the button gets 7.
            ContactDetails.InitializeId(5);
            List<ContactDetails> contacts = new List<ContactDetails> { new ContactDetails("Ann", "0123"), new ContactDetails("Bob", "0456") };
            using (ContactBook book = new ContactBook(contacts))
            {
                Tap(book.Controls["btAdd"]);
                Assert.AreEqual(3, contacts.Count);
                Assert.AreEqual(7, contacts[2].Id);

                // The new contact is in the editor: its name field is edited through the keypad.
                Control editor = book.Controls["editContact1"];
                EditableLabel name = (EditableLabel)editor.Controls["lbNameValue"];
                KeypadText keypad = (KeypadText)book.Controls["keypadText"];
                // SetButtonText links the keypad to the new contact's name field, and Saved then
                // writes the keypad text back through that link.
                keypad.SetButtonText(name);
                keypad.Text = "Carl";
                keypad.Saved();
                Assert.AreEqual("Carl", contacts[2].Name);
                ListBox list = (ListBox)book.Controls["displayContactList1"].Controls["listBox1"];
                // The list shows each entry as its name followed by its id in brackets.
                Assert.AreEqual("Carl(7)", list.Items[2]);

                list.SelectedIndex = 0;
                // Remove deletes the selected entry, index 0, from the caller's list; the list is
                // shared, not copied.
                Tap(book.Controls["btRemove"]);
                CollectionAssert.AreEqual(new[] { "Bob", "Carl" }, contacts.Select(c => c.Name).ToArray());
            }
        }

        [TestMethod]
        [Timeout(10000)]
        public void TextInAnAreaNarrowerThanOneLetterStillDraws()
        {
            using (CustomLabel label = new CustomLabel { MultiLine = true, Width = 3, Height = 40, Text = "WWW ab" })
            using (Bitmap bitmap = new Bitmap(50, 50))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // None of these draw calls may loop or throw when not even one letter fits the
                // width; the 10 s timeout fails the test if one hangs.
                label.Draw(graphics);
                foreach (int width in new[] { 1, 6 })
                {
                    DrawingExtended.DrawCenteredText(graphics, "WWW ab", new RectangleF(0, 0, width, 40), Color.Black, new Font("Tahoma", 10f), false);
                }
            }
        }

        [TestMethod]
        public void ASpanPastTheGridEdgeStopsAtTheEdge()
        {
            // The cells are built over a 2×2 array, and each Cell gets the array by ref so it can
            // see its neighbours.
            Cell[][] cells = { new Cell[2], new Cell[2] };
            for (int row = 0; row < 2; row++)
            {
                for (int column = 0; column < 2; column++)
                {
                    cells[row][column] = new Cell(ref cells, row, column, new Size(20, 20), new SizeF(0.5f, 0.5f));
                }
            }
            // Both spans reach past the 2×2 grid; setting them must not throw, and the column span
            // keeps the value it was given.
            cells[0][1].ColumnSpan = 3;
            cells[1][0].RowSpan = 3;
            Assert.AreEqual(3, cells[0][1].ColumnSpan);
        }

        [TestMethod]
        public void CancellingAPasswordEditKeepsThePassword()
        {
            using (Form form = new Form())
            {
                KeypadText keypad = new KeypadText { Visible = false };
                EditableLabel field = new EditableLabel { IsPassword = true };
                form.Controls.Add(keypad);
                form.Controls.Add(field);
                field.Text = "1234";
                keypad.SetButtonText(field);
                // Cancel on a password field must leave the text it had before.
                Tap(keypad.Controls["btCancel"]);
                Assert.AreEqual("1234", field.Text);
            }
        }

        [TestMethod]
        public void TextKeypadStopsAtTheFieldsMaxLength()
        {
            using (Form form = new Form())
            {
                KeypadText keypad = new KeypadText { Visible = false };
                EditableLabel field = new EditableLabel { MaxLength = 3 };
                form.Controls.Add(keypad);
                form.Controls.Add(field);
                keypad.SetButtonText(field);
                // IsNumerical is set after the field is linked, and the length limit must still
                // apply.
                keypad.IsNumerical = true;
                for (int i = 0; i < 5; i++)
                {
                    Control key = keypad.Controls["bt1"];
                    // Taps only when the key is enabled, so the test passes whether the keypad
                    // disables the key at the limit or ignores extra presses.
                    if (key.Enabled)
                    {
                        Tap(key);
                    }
                }
                Assert.AreEqual("111", keypad.Text);
            }
        }

        [TestMethod]
        public void AnEnumFieldWithoutDataOpensAndClosesItsKeypad()
        {
            using (Form form = new Form())
            {
                KeypadListUpDown keypad = new KeypadListUpDown { Visible = false };
                LinkableLabelEnum field = new LinkableLabelEnum();
                form.Controls.Add(keypad);
                form.Controls.Add(field);
                field.SetKeypad(keypad);
                form.Show();
                Raise(field, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Tap(keypad.Controls["btDown"]);
                Tap(keypad.Controls["btEnter"]);
                // With no data bound, moving down and entering must leave the field's data null
                // and close the keypad without throwing.
                Assert.IsNull(field.GetData());
                Assert.IsFalse(keypad.Visible);
            }
        }

        [TestMethod]
        [Timeout(60000)]
        public void MainsClockStopsWhenItsWindowCloses()
        {
            Main main = new Main();
            main.Show();
            // The clock thread sits in a private field, read by reflection so its state can be
            // checked after the window closes.
            Thread clock = (Thread)typeof(Main).GetField("threadInstance", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            main.Close();
            // Gives the thread a little over a second to notice the close and end.
            Thread.Sleep(1200);
            Assert.IsFalse(clock.IsAlive);
        }

        [TestMethod]
        public void APageWithFlagsKeepsItsTitleAndIcon()
        {
            // The three flags must not disturb the title or the icon.
            TabPageExtended page = new TabPageExtended("SETUP", IconCharset.Gear, false, true, false);
            Assert.AreEqual("SETUP", page.Button.Text);
            Assert.AreEqual(IconCharset.Gear, page.Icon);
        }

        [TestMethod]
        public void APageAddedUnderOverflowGetsTheLastButton()
        {
            // A 300×300 form is too short for 12 page buttons, so the menu overflows.
            using (Form form = new Form { Width = 300, Height = 300 })
            {
                TabControlExtended tabs = new TabControlExtended { Dock = DockStyle.Fill };
                form.Controls.Add(tabs);
                form.Show();
                for (int i = 0; i < 12; i++)
                {
                    tabs.AddPage(new TabPageExtended("P" + i));
                }
                // The resize lays out the overflow before the last page is added.
                tabs.InvokeResize();
                TabPageExtended last = new TabPageExtended("LAST");
                tabs.AddPage(last);
                // The private button list lives on the base TabControl class, so the field is
                // looked up on that type.
                List<MenuButton> buttons = (List<MenuButton>)typeof(PRIRORA.Controls.TabControl).GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tabs);
                Assert.AreSame(last.Button, buttons[buttons.Count - 1]);
            }
        }

        [TestMethod]
        public void CancellingTheEnumPickerGivesBackTheOriginalItem()
        {
            RunSta(() =>
            {
                KeypadListVertical keypad = new KeypadListVertical();
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        // Stopped on the first tick, so the keys are pressed only once.
                        timer.Stop();
                        Tap(keypad.Controls["downButton"]);
                        Tap(keypad.Controls["cancelButton"]);
                    };
                    timer.Start();
                    // ShowDialog blocks in its modal loop while the timer presses down and then
                    // cancel, so the original Monday must come back.
                    Assert.AreEqual(DayOfWeek.Monday, keypad.ShowDialog(DayOfWeek.Monday, DayOfWeek.Monday));
                }
            });
        }
    }
}
