using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ExControls
{
    public class ExComboBox : ComboBox
    {
        /// <summary>
        /// Whether the box is meant to be read only; the form's designer sets it.
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Sorts the items by their text, ascending unless descending; the selected item stays
        /// selected.
        /// </summary>
        public void sortItems(bool descending)
        {
            object selected = SelectedItem;
            List<object> items = new List<object>();
            foreach (object item in Items) items.Add(item);
            items.Sort(delegate (object a, object b)
            {
                int order = string.Compare(GetItemText(a), GetItemText(b), StringComparison.CurrentCulture);
                return descending ? -order : order;
            });
            BeginUpdate();
            Items.Clear();
            Items.AddRange(items.ToArray());
            SelectedItem = selected;
            EndUpdate();
        }
    }

    /// <summary>
    /// A date picker that may hold no date: null shows an empty box, and Delete or Backspace
    /// empties it again.
    /// </summary>
    public class ExDateTimePicker : DateTimePicker
    {
        private bool empty;

        public ExDateTimePicker()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "dd/MM/yyyy";
        }

        public new DateTime? Value
        {
            get { return empty ? (DateTime?)null : base.Value; }
            set
            {
                if (value != null) base.Value = value.Value;
                empty = value == null;
                CustomFormat = empty ? " " : "dd/MM/yyyy";
                Invalidate();
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            Value = base.Value;
            base.OnValueChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) Value = null;
            base.OnKeyDown(e);
        }
    }
}
