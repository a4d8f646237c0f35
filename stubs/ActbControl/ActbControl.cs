// Stand-in for dragonz.actb (an auto-complete WPF control): an editable AutoCompleteComboBox whose AutoCompleteManager
// lists the matches of the typed text below it and, with AutoAppend, completes the text with the first match.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using dragonz.actb.core;
using dragonz.actb.provider;

namespace dragonz.actb.provider
{
    public interface IAutoCompleteDataProvider
    {
        IEnumerable<string> GetItems(string textPattern);
    }

    /// <summary>
    /// The items of a fixed list that begin with the typed text (case ignored).
    /// </summary>
    public class SimpleStaticDataProvider : IAutoCompleteDataProvider
    {
        private readonly IEnumerable<string> _source;

        public SimpleStaticDataProvider(IEnumerable<string> source)
        {
            _source = source;
        }

        public IEnumerable<string> GetItems(string textPattern)
        {
            return _source.Where(c => c != null && c.StartsWith(textPattern, StringComparison.OrdinalIgnoreCase));
        }
    }
}

namespace dragonz.actb.core
{
    public class AutoCompleteManager
    {
        private const int MaxItems = 20;
        private TextBox _textBox;
        private readonly ListBox _listBox = new ListBox();
        private readonly Popup _popup = new Popup();
        private bool _blnTextChangedByCode;
        // The text as the user left it, without a completion added by AutoAppend.
        private string _strTyped = "";

        public AutoCompleteManager()
        {
            _popup.Child = _listBox;
            _popup.Placement = PlacementMode.Bottom;
            _popup.StaysOpen = false;
            _popup.MaxHeight = 200;
            _listBox.Focusable = false;
            _listBox.PreviewMouseLeftButtonUp += (s, e) => Choose();
        }

        public IAutoCompleteDataProvider DataProvider { get; set; }

        /// <summary>
        /// Completes the typed text with the first match, the added part selected so that typing on replaces it.
        /// </summary>
        public bool AutoAppend { get; set; }

        internal void Attach(TextBox textBox)
        {
            if (_textBox != null)
            {
                _textBox.TextChanged -= TextBox_TextChanged;
                _textBox.PreviewKeyDown -= TextBox_PreviewKeyDown;
            }
            _textBox = textBox;
            _popup.PlacementTarget = textBox;
            if (textBox != null)
            {
                textBox.TextChanged += TextBox_TextChanged;
                textBox.PreviewKeyDown += TextBox_PreviewKeyDown;
                textBox.LostKeyboardFocus += (s, e) => _popup.IsOpen = false;
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_blnTextChangedByCode)
            {
                return;
            }
            string strText = _textBox.Text;
            bool blnTyped = strText.Length > _strTyped.Length;
            _strTyped = strText;
            if (DataProvider == null || !_textBox.IsKeyboardFocusWithin)
            {
                return;
            }
            List<string> listItem = strText.Length == 0
                ? new List<string>()
                : DataProvider.GetItems(strText).Take(MaxItems).ToList();
            _listBox.ItemsSource = listItem;
            _popup.MinWidth = _textBox.ActualWidth;
            _popup.IsOpen = listItem.Count > 0 && !(listItem.Count == 1 && listItem[0] == strText);
            if (AutoAppend && blnTyped && listItem.Count > 0 && listItem[0].Length > strText.Length
                && _textBox.CaretIndex == strText.Length)
            {
                SetText(listItem[0]);
                _textBox.Select(strText.Length, listItem[0].Length - strText.Length);
            }
        }

        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!_popup.IsOpen)
            {
                return;
            }
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                int intIndex = _listBox.SelectedIndex + (e.Key == Key.Down ? 1 : -1);
                _listBox.SelectedIndex = Math.Max(-1, Math.Min(_listBox.Items.Count - 1, intIndex));
                e.Handled = true;
            }
            else if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                Choose();
            }
            else if (e.Key == Key.Escape)
            {
                _popup.IsOpen = false;
                e.Handled = true;
            }
        }

        private void Choose()
        {
            string strItem = _listBox.SelectedItem as string;
            if (strItem != null)
            {
                SetText(strItem);
                _strTyped = strItem;
                _textBox.CaretIndex = strItem.Length;
            }
            _popup.IsOpen = false;
        }

        private void SetText(string strText)
        {
            _blnTextChangedByCode = true;
            _textBox.Text = strText;
            _blnTextChangedByCode = false;
        }
    }
}

namespace dragonz.actb.control
{
    /// <summary>
    /// An editable ComboBox (its drop-down keeps the ItemsSource the caller gives) with auto-completion of the text.
    /// </summary>
    public class AutoCompleteComboBox : ComboBox
    {
        private readonly AutoCompleteManager _AutoCompleteManager = new AutoCompleteManager();

        public AutoCompleteComboBox()
        {
            IsEditable = true;
            IsTextSearchEnabled = false;
        }

        public AutoCompleteManager AutoCompleteManager
        {
            get { return _AutoCompleteManager; }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _AutoCompleteManager.Attach(GetTemplateChild("PART_EditableTextBox") as TextBox);
        }
    }
}
