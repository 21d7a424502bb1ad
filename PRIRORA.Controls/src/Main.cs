/*
 * Builds the main window around a docked two-level tab control. Each top page comes from
 * Common.MainMenus and holds its own sub tab control, with one page and one rounded button per
 * submenu. Three combo boxes set the theme, the tab side and the tab alignment; side and alignment
 * changes are copied to the main control and to every sub control kept in subTabControls. Theme
 * state lives in the shared ThemeCollection.Instance, which is saved at startup and on close. A
 * background thread writes the time into customLabel1 twice a second until the form is disposed.
 */
using System;
using System.Collections.Generic;
using NORROTIA.Framework.Wrapper;
using PRIRORA.Framework.Contacts;

namespace PRIRORA.Controls
{
	/// <summary>
	/// WARNING: override system functions
	/// </summary>
	public partial class Main : CustomForm
	{
		/// <summary>
		/// subTabControls contain all the TabControl from the submenus.
		/// </summary>
		private List<TabControlExtended> subTabControls = new List<TabControlExtended>();

		/// <summary>
		/// KeypadList control.
		/// </summary>
		private IKeypadList keypadList = new KeypadListVertical();

		private TabControlExtended tabControl;

		// WARNINg: override system functions
		public Main()
		{
			InitializeComponent();

			// Default system colors need to be saved and passed as the first theme (call by reference won't work).
			// Now the Save() is doing it for us.
			ThemeCollection.Instance.Save();
			ThemeCollection.Instance.InvokeThemeChanged();

			float[] tabAlignmentTemplate = new float[5];

			for (int i = 0; i < tabAlignmentTemplate.Length; i++)
			{
				tabAlignmentTemplate[i] = 1.0f;
			}

			tabAlignmentTemplate[0] = 0.5f;

			tabAlignmentTemplate[1] = 0.5f;


			tabControl = new TabControlExtended();
			tabControl.UsesTheme = true;
			this.Controls.Add(tabControl);
			tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			// Sending the docked control to the back keeps the designer-placed combo boxes, button
			// and label drawn above it.
			tabControl.SendToBack();
			// TabControl.
			comboBox1.DataSource = ThemeCollection.Instance.Themes;
			comboBox1.DisplayMember = "name";
			comboBox1.SelectedIndexChanged += OnSelectedIndexChanged_comboBox1;
			// The handler is attached before SelectedIndex is set, so this assignment can already
			// push the index back into CurrentThemeIndex.
			comboBox1.SelectedIndex = ThemeCollection.Instance.CurrentThemeIndex;

			comboBox2.Items.Add(Side.Top);
			comboBox2.Items.Add(Side.Left);
			comboBox2.Items.Add(Side.Bottom);
			comboBox2.Items.Add(Side.Right);
			comboBox2.SelectedItem = tabControl.Position;
			// Here the handler is attached after the initial selection, so filling the box does
			// not reassign tabControl.Position.
			comboBox2.SelectedIndexChanged += OnSelectedIndexChanged_comboBox2;

			comboBox3.Items.Add(TabAlignment.LeftOrTop);
			comboBox3.Items.Add(TabAlignment.Center);
			comboBox3.Items.Add(TabAlignment.RightOrBottom);
			comboBox3.SelectedItem = tabControl.Alignment;
			comboBox3.SelectedIndexChanged += OnSelectedIndexChanged_comboBox3;

			foreach (string mainMenu in Common.MainMenus)
			{
				TabPageExtended tabPage_main = new TabPageExtended(mainMenu.ToUpper());
				tabPage_main.UsesTheme = true;
				tabControl.AddPage(tabPage_main);
				IconCharset tabPageIcon;
				Common.IconTitleMapping.TryGetValue(mainMenu.ToUpper(), out tabPageIcon);
				tabPage_main.Button.Icon = tabPageIcon;

				TabControlExtended tabControl_sub = new TabControlExtended();
				tabControl_sub.UsesTheme = true;
				tabPage_main.Controls.Add(tabControl_sub);
				tabControl_sub.Dock = System.Windows.Forms.DockStyle.Fill;
				tabControl_sub.BringToFront();
				// Kept so the combo box handlers can reach every sub control.
				this.subTabControls.Add(tabControl_sub);

				string[] subMenus = new string[15];

				switch (mainMenu)
				{
					case "Run":
						tabPage_main.LogoutOnEnter = true;
						subMenus = Common.RunMenus;
						break;

					case "Setup":
						tabPage_main.PasswordRequired = true;
						subMenus = Common.SetupMenus;
						break;

					case "Logger":
						tabPage_main.IsEngineerOnly = true;
						subMenus = Common.LoggerMenus;
						break;

					default:
						break;
				}

				foreach (string subMenu in subMenus)
				{
					TabPageExtended tabPage_sub = new TabPageExtended(subMenu.ToUpper());
					tabPage_sub.UsesTheme = true;
					tabControl_sub.AddPage(tabPage_sub);

					Common.IconTitleMapping.TryGetValue(subMenu.ToUpper(), out tabPageIcon);
					tabPage_sub.Button.Icon = tabPageIcon;

					RoundedButton roundedButton = new RoundedButton(subMenu.ToUpper());
					roundedButton.UsesTheme = true;
					roundedButton.Location = new System.Drawing.Point(200, 200);
					// Doubles the button's default size, for example 100x30 becomes 200x60.
					roundedButton.Size = new System.Drawing.Size(roundedButton.Size.Width * 2, roundedButton.Size.Height * 2);
					roundedButton.Icon = tabPageIcon;
					roundedButton.IconFrameStyle = FrameStyle.None;
					tabPage_sub.Controls.Add(roundedButton);

					// The comparison uses the original casing, while the page titles are
					// uppercased.
					if (subMenu == "Engineer")
					{
						tabPage_sub.IsEngineerOnly = true;
					}
				}

				tabControl_sub.SelectedIndexChanged += OnSelectedIndexChanged_tabControl;
			}

			this.InvokeResize(new EventArgs());

			// Raised a second time now that all tab pages and buttons exist.
			ThemeCollection.Instance.InvokeThemeChanged();

			// Attached only after every page is added, so building the pages does not invoke the
			// handler.
			tabControl.SelectedIndexChanged += OnSelectedIndexChanged_tabControl;

			this.StartThread();

		}


		#region Events

		private void OnSelectedIndexChanged_tabControl(object sender)
		{


		}

		private void OnSelectedIndexChanged_comboBox1(object sender, EventArgs e)
		{
			ThemeCollection.Instance.CurrentThemeIndex = this.comboBox1.SelectedIndex;

		}

		private void OnSelectedIndexChanged_comboBox2(object sender, EventArgs e)
		{
			// The index is cast straight to Side, so the order of the items added in the
			// constructor must match Side's numeric values; index 1 must be Side.Left.
			this.tabControl.Position = (Side)this.comboBox2.SelectedIndex;

			foreach (TabControlExtended tabControl_sub in this.subTabControls)
			{
				tabControl_sub.Position = (Side)this.comboBox2.SelectedIndex;
			}
		}

		private void OnSelectedIndexChanged_comboBox3(object sender, EventArgs e)
		{
			// Index 0, 1 and 2 map to -1, -2 and -3, so TabAlignment's LeftOrTop, Center and
			// RightOrBottom must hold exactly those values.
			this.tabControl.Alignment = (TabAlignment)(-1 * (this.comboBox3.SelectedIndex + 1));

			foreach (TabControlExtended tabControl_sub in this.subTabControls)
			{
				tabControl_sub.Alignment = (TabAlignment)(-1 * (this.comboBox3.SelectedIndex + 1));
			}
		}


		protected override void OnClosed(EventArgs e)
		{
			// Stores the current theme state before the form goes away.
			ThemeCollection.Instance.Save();


			base.OnClosed(e);

		}

		private void OnClick_roundedButton1(object sender, EventArgs e)
		{
			var items = new Dictionary<int, string> {{1, "a"}, {2, "b"}, {3, "c"}, {4, "d"}};
			this.keypadList.ShowDialog(items);
		}

		#endregion

		private System.Threading.Thread threadInstance;

		private void StartThread()
		{
			// create thread
			this.threadInstance = new System.Threading.Thread(this.ThreadMethod);
			// A background thread does not keep the process alive; the loop itself ends once the
			// form is disposed.
			this.threadInstance.IsBackground = true;
			this.threadInstance.Start();
		}
		private void ThreadMethod()
		{
			// Polls every 500 ms; the loop ends on the first pass after the form is disposed.
			while (!this.IsDisposed)
			{


				if (this.IsHandleCreated)
				{
					try
					{
						// BeginInvoke posts the update to the UI thread without waiting for it to
						// run.
						this.BeginInvoke(new Action(() =>
						{
							// The queued delegate can run after the label has been disposed, so it
							// checks first.
							if (!customLabel1.IsDisposed)
							{
								customLabel1.Text = DateTime.Now.ToLongTimeString();
							}
						}));
					}
					catch (InvalidOperationException)
					{
						// The window handle went away between the check and the call.
					}
				}
				System.Threading.Thread.Sleep(500);
			}
		}

	}
}
