/*
 * A keypad that lets the user pick one item from a list box, with up and down buttons that step
 * the selection. Each ShowDialog overload follows the same steps: bind the source (enum values, a
 * list, or a dictionary), pre-select an item, and run the base modal dialog. On Cancel it restores
 * the pre-selection, then reads the answer back from listBox.SelectedItem. The GetAnswer overloads
 * must read with the same item shape that was bound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace PRIRORA.Controls {
	public class ABS_KeypadList : ABS_Keypad, IKeypadList {
		#region VARIABLES
		private IContainer components = null;

		protected ListBox listBox;
		protected ClassicButton upButton;
		protected ClassicButton downButton;
		#endregion

		#region CONSTRUCTORS
		/// <summary>
		/// The base constructor has already created enterButton and cancelButton, so this class's
		/// InitializeComponent can only move and restyle them after base() has run.
		/// </summary>
		public ABS_KeypadList()
			: base() {
			InitializeComponent();
			dialog.Text = "Choose an item";

			listBox.SelectedIndexChanged += UpdateButtonState;

			upButton.Click += OnClick_upButton;
			upButton.DoubleClick += OnClick_upButton;
			upButton.Icon = IconCharset.LongArrowUp;
			upButton.FontIcon = new Font(upButton.FontIcon.Name, 24f, FontStyle.Bold);

			downButton.Click += OnClick_downButton;
			downButton.DoubleClick += OnClick_downButton;
			downButton.Icon = IconCharset.LongArrowDown;
			downButton.FontIcon = new Font(downButton.FontIcon.Name, 24f, FontStyle.Bold);
		}
		#endregion

		#region METHODS
		#region CHOOSE ITEM
		public T ShowDialog<T>(T enumeration) where T : struct, IComparable, IConvertible, IFormattable {
			return ShowDialog(enumeration, default(T));
		}
		public T ShowDialog<T>(T enumeration, T selectedItem)
			where T : struct, IComparable, IConvertible, IFormattable {
			InvokeResize(new EventArgs());

			// Reflection collects the public static fields of T; for an enum these are its named
			// values, which are cast back to T to become the list items.
			FieldInfo[] fieldInfos = typeof(T).GetFields(BindingFlags.Static | BindingFlags.Public);
			T[] array = new T[fieldInfos.Length];

			for (int i = 0; i < fieldInfos.Length; i++) {
				array[i] = (T)fieldInfos[i].GetValue(null);
			}
			listBox.DataSource = array;

			SetSelectedItem(selectedItem);
			// On Cancel the pre-selected item is chosen again, so the caller gets back what it
			// passed in, not wherever the user had scrolled to.
			if (ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
				SetSelectedItem(selectedItem);
			}

			return GetAnswer<T>();
		}

		public T ShowDialog<T>(List<T> list) {
			return ShowDialog(list, default(T), string.Empty, string.Empty);
		}
		public T ShowDialog<T>(List<T> list, T selectedItem) {
			return ShowDialog(list, selectedItem, string.Empty, string.Empty);
		}
		public T ShowDialog<T>(List<T> list, string displayMember, string valueMember) {
			return ShowDialog(list, default(T), displayMember, valueMember);
		}
		public T ShowDialog<T>(List<T> list, T selectedItem, string displayMember, string valueMember) {
			InvokeResize(new EventArgs());

			// With empty DisplayMember and ValueMember strings the list box shows each item's
			// ToString.
			listBox.DataSource = list;
			listBox.DisplayMember = displayMember;
			listBox.ValueMember = valueMember;

			SetSelectedItem(selectedItem);
			if (ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
				SetSelectedItem(selectedItem);
			}
			return GetAnswer<T>();
		}

		/// <summary>
		/// Unboxes the current selection; if nothing is selected and T is a value type, the cast
		/// throws.
		/// </summary>
		public T GetAnswer<T>() {
			return (T)listBox.SelectedItem;
		}

		public KeyValuePair<TKey, TValue> ShowDialog<TKey, TValue>(Dictionary<TKey, TValue> dict) {
			return ShowDialog(dict, default(KeyValuePair<TKey, TValue>), string.Empty, string.Empty);
		}
		public KeyValuePair<TKey, TValue> ShowDialog<TKey, TValue>(
			Dictionary<TKey, TValue> dict, KeyValuePair<TKey, TValue> selectedItem) {
			return ShowDialog(dict, selectedItem, string.Empty, string.Empty);
		}
		public KeyValuePair<TKey, TValue> ShowDialog<TKey, TValue>(
			Dictionary<TKey, TValue> dict, string displayMember, string valueMember) {
			return ShowDialog(dict, default(KeyValuePair<TKey, TValue>), displayMember, valueMember);
		}
		public KeyValuePair<TKey, TValue> ShowDialog<TKey, TValue>(
			Dictionary<TKey, TValue> dict, KeyValuePair<TKey, TValue> selectedItem,
			string displayMember, string valueMember) {

			InvokeResize(new EventArgs());

			listBox.DataSource = new BindingSource(dict, null);
			listBox.DisplayMember = displayMember;
			listBox.ValueMember = valueMember;

			// On Windows CE the bound items are treated as DictionaryEntry, not KeyValuePair, so
			// the pre-selection is converted to that shape here, and GetAnswer converts back.
			if (Tools.IsWindowsCe()) {
				SetSelectedItem(new System.Collections.DictionaryEntry(
					selectedItem.Key, selectedItem.Value));
			}
			else {
				SetSelectedItem(selectedItem);
			}

			if (ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
				if (Tools.IsWindowsCe()) {
					SetSelectedItem(new System.Collections.DictionaryEntry(
						selectedItem.Key, selectedItem.Value));
				}
				else {
					SetSelectedItem(selectedItem);
				}
			}
			return GetAnswer<TKey, TValue>();
		}

		public KeyValuePair<TKey, TValue> GetAnswer<TKey, TValue>() {
			KeyValuePair<TKey, TValue> answer = new KeyValuePair<TKey, TValue>();

			if (Tools.IsWindowsCe()) {
				System.Collections.DictionaryEntry entry = (System.Collections.DictionaryEntry)listBox.SelectedItem;
				answer = new KeyValuePair<TKey, TValue>((TKey)entry.Key, (TValue)entry.Value);
			}
			else {
				answer = (KeyValuePair<TKey, TValue>)listBox.SelectedItem;
			}
			return answer;
		}
		#endregion

		/// <summary>
		/// Moves one step and stops at the first item. Because the handler is wired to both Click
		/// and DoubleClick, each of those events moves one step.
		/// </summary>
		protected void OnClick_upButton(object sender, EventArgs e) {
			if (listBox.SelectedIndex > 0) {
				listBox.SelectedIndex -= 1;
			}
		}

		protected void OnClick_downButton(object sender, EventArgs e) {
			if (listBox.SelectedIndex < listBox.Items.Count - 1) {
				listBox.SelectedIndex += 1;
			}
		}

		protected void UpdateButtonState(object sender, EventArgs e) {
			// Marks whichever button sits at a list end. With 5 items and index 4, downButton is
			// marked. With no items, Count - 1 is -1, so downButton is marked even though nothing
			// is selected.
			upButton.IsSelected = (listBox.SelectedIndex == 0 ? true : false);
			downButton.IsSelected = (listBox.SelectedIndex == listBox.Items.Count - 1 ? true : false);
			upButton.Invalidate();
			downButton.Invalidate();
		}

		/// <summary>
		/// A null pre-selection selects the first item; any other value is matched against the
		/// bound items by the list box.
		/// </summary>
		protected void SetSelectedItem(object selectedItem) {
			if (selectedItem == null) {
				listBox.SelectedIndex = 0;
			}
			else {
				listBox.SelectedItem = selectedItem;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each SetChildIndex call moves a control to index 0, so after the last call the z-order
		/// from front to back is downButton, upButton, listBox, enterButton, cancelButton.
		/// </summary>
		private void InitializeComponent() {
			this.listBox = new ListBox();
			this.upButton = new ClassicButton();
			this.downButton = new ClassicButton();
			this.SuspendLayout();
			// 
			// enterButton
			// 
			this.enterButton.Font = new Font("Leelawadee", 10F, FontStyle.Bold);
			this.enterButton.Location = new Point(3, 155);
			// 
			// cancelButton
			// 
			this.cancelButton.Font = new Font("Leelawadee", 10F, FontStyle.Bold);
			this.cancelButton.Location = new Point(163, 155);
			// 
			// listBox
			// 
			this.listBox.BackColor = Color.White;
			this.listBox.ForeColor = Color.Black;
			this.listBox.Location = new Point(3, 3);
			this.listBox.Name = "listBox";
			this.listBox.Size = new Size(317, 146);
			this.listBox.TabIndex = 1;
			// 
			// upButton
			// 
			this.upButton.CornerRadius = 3;
			this.upButton.DeltaShadowLuminosity = 20;
			this.upButton.DialogResult = DialogResult.None;
			this.upButton.Font = new Font("Microsoft Sans Serif", 26F);
			this.upButton.HierarchyUI = HierarchyUI.Primary;
			this.upButton.IsFontSizeAdaptable = false;
			this.upButton.IsPressed = false;
			this.upButton.IsSelected = false;
			this.upButton.Location = new Point(3, 215);
			this.upButton.MaxDeltaGradient = 15;
			this.upButton.Name = "upButton";
			this.upButton.RatioTextArea = 0.75F;
			this.upButton.ShadowHeigth = 2;
			this.upButton.Size = new Size(72, 70);
			this.upButton.TabIndex = 3;
			this.upButton.UsesTheme = true;
			// 
			// downButton
			// 
			this.downButton.CornerRadius = 3;
			this.downButton.DeltaShadowLuminosity = 20;
			this.downButton.DialogResult = DialogResult.None;
			this.downButton.Font = new Font("Microsoft Sans Serif", 26F);
			this.downButton.HierarchyUI = HierarchyUI.Primary;
			this.downButton.IsFontSizeAdaptable = false;
			this.downButton.IsPressed = false;
			this.downButton.IsSelected = false;
			this.downButton.Location = new Point(104, 215);
			this.downButton.MaxDeltaGradient = 15;
			this.downButton.Name = "downButton";
			this.downButton.RatioTextArea = 0.75F;
			this.downButton.ShadowHeigth = 2;
			this.downButton.Size = new Size(72, 70);
			this.downButton.TabIndex = 3;
			this.downButton.UsesTheme = true;
			// 
			// ABS_KeypadList
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.downButton);
			this.Controls.Add(this.upButton);
			this.Controls.Add(this.listBox);
			this.Name = "ABS_KeypadList";
			this.Size = new Size(324, 289);
			this.Controls.SetChildIndex(this.cancelButton, 0);
			this.Controls.SetChildIndex(this.enterButton, 0);
			this.Controls.SetChildIndex(this.listBox, 0);
			this.Controls.SetChildIndex(this.upButton, 0);
			this.Controls.SetChildIndex(this.downButton, 0);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
