/*
 * Wraps a CustomEntry in a labelled input view whose look and behavior are set through bindable
 * properties, and passes the entry's text, focus and clear-icon tap events on to the host. When
 * the entry's first behavior is an EmptyEntryBehaviorNew, the text-changed handler copies that
 * behavior's mask, separator positions and regex pattern into fields once. From then on it keeps
 * the text in mask form: ApplyMask reinserts separators, ResetMasking rebuilds the text from the
 * mask's character runs, and the handler then moves the cursor past separators. Every write to
 * Text re-enters the handler, so _isMaskingApplied, _newLongerThanOld and _cursorPosition carry
 * state between those nested calls.
 */
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.CustomControl;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.RegularExpressions;

namespace LorvaVel.Corporate.Views.UserControls
{

	public partial class EntryItemText : ContentView
	{
		/// <summary>
		/// Placeholder for one typed character in the mask; GetMaskCharacterCount treats any other
		/// mask character as a separator.
		/// </summary>
		private const char MaskCharacter = 'X';
		/// <summary>
		/// Separator character keyed by its index in the masked text, copied from the behavior;
		/// stays null until a masked entry reports its first change.
		/// </summary>
		protected IDictionary<int, char>? _positions;
		protected string? _regexPattern;
		/// <summary>
		/// Direction of the last edit, compared with spaces removed: 1 means the text grew, -1
		/// shrank, 0 same length, and 2 means the text overflowed the mask. The value 2 makes the
		/// next masked pass skip the direction update, and that pass resets it to 0.
		/// </summary>
		private int _newLongerThanOld;
		/// <summary>
		/// Set when a mask method writes Text, so the nested TextChanged that follows is handled as
		/// the mask's own rewrite; cleared once that pass has placed the cursor.
		/// </summary>
		private bool _isMaskingApplied;
		private string _mask = "";
		/// <summary>
		/// Cursor index to restore after a rewrite; -1 means none is pending, and the overflow path
		/// sets it back to -1.
		/// </summary>
		private int _cursorPosition = -1;

		/// <summary>
		/// Raised before masking rewrites the text, so subscribers see the user's edit; it is not
		/// raised when the text overflows the mask.
		/// </summary>
		public event EventHandler textChanged;

		public EntryItemText()
		{
			InitializeComponent();
			PrefilledLabelTextVisible = false;
		}

		private void OnTextChanged(object sender, TextChangedEventArgs e)
		{
			textChanged?.Invoke(sender, e);
		}

		public static readonly BindableProperty FieldIconProperty =
		   BindableProperty.Create(nameof(FieldIcon), typeof(string), typeof(EntryItemText), null, BindingMode.OneWay);

		public static readonly BindableProperty SetMarginOnFocusProperty = BindableProperty.Create(
			"SetMarginOnFocus",
			typeof(bool),
			typeof(CustomEntry),
			true,
			BindingMode.TwoWay,
			propertyChanged: null);

		public static readonly BindableProperty LabelTextProperty =
		   BindableProperty.Create(nameof(LabelText), typeof(string), typeof(EntryItemText), string.Empty);

		public static readonly BindableProperty PrefilledLabelTextProperty =
		   BindableProperty.Create(nameof(PrefilledLabelText), typeof(string), typeof(EntryItemText), string.Empty);

		public static readonly BindableProperty PrefilledLabelTextVisibleProperty =
		   BindableProperty.Create(nameof(PrefilledLabelTextVisible), typeof(bool), typeof(EntryItemText), false);

		public static readonly BindableProperty EntryNameProperty = BindableProperty.Create(nameof(EntryName), typeof(string), typeof(EntryItemText), string.Empty);
		public static readonly BindableProperty PlaceHolderTextProperty =
		   BindableProperty.Create(nameof(PlaceHolderText), typeof(string), typeof(EntryItemText), string.Empty);
		public static BindableProperty InputTextProperty =
		   BindableProperty.Create(nameof(InputText), typeof(string), typeof(EntryItemText), string.Empty, BindingMode.TwoWay);
		public static BindableProperty InputIsNotValidProperty =
		   BindableProperty.Create(nameof(InputIsNotValid), typeof(bool), typeof(EntryItemText), false, BindingMode.TwoWay);

		public static BindableProperty ValidationMessgeToShowProperty =
		   BindableProperty.Create(nameof(ValidationMessgeToShow), typeof(bool), typeof(EntryItemText), false, BindingMode.TwoWay);

		public static readonly BindableProperty ErrorMessgeToShowProperty = BindableProperty.Create(
			nameof(ErrorMessgeToShow),
			typeof(string),
			typeof(EntryItemText),
			string.Empty,
			BindingMode.OneWay);

		public static readonly BindableProperty InputMaskProperty = BindableProperty.Create(
			nameof(InputMask),
			typeof(string),
			typeof(EntryItemText),
			string.Empty,
			BindingMode.OneWay);
		public static readonly BindableProperty InputWidthProperty = BindableProperty.Create(
			nameof(InputWidth),
			typeof(string),
			typeof(EntryItemText),
			string.Empty,
			BindingMode.OneWay);
		public static readonly BindableProperty InputMaxcharProperty = BindableProperty.Create(
			nameof(InputMaxchar),
			typeof(string),
			typeof(EntryItemText),
			string.Empty,
			BindingMode.TwoWay);
		public static readonly BindableProperty InputKeyboardProperty = BindableProperty.Create(
			nameof(InputKeyboard),
			typeof(string),
			typeof(EntryItemText),
			string.Empty,
			BindingMode.OneWay);
		public static readonly BindableProperty IsSuggestionToDisableProperty = BindableProperty.Create(
			nameof(IsSuggestionToDisable),
			typeof(bool),
			typeof(EntryItemText),
			true,
			BindingMode.TwoWay);

		public string FieldIcon
		{
			get { return (string)GetValue(FieldIconProperty); }
			set { SetValue(FieldIconProperty, value); }
		}

		public bool SetMarginOnFocus
		{
			get { return (bool)GetValue(SetMarginOnFocusProperty); }
			set { SetValue(SetMarginOnFocusProperty, value); }
		}

		public string LabelText
		{
			get { return (string)GetValue(LabelTextProperty); }
			set { SetValue(LabelTextProperty, value); }
		}

		public string PrefilledLabelText
		{
			get { return (string)GetValue(PrefilledLabelTextProperty); }
			set { SetValue(PrefilledLabelTextProperty, value); }
		}

		public bool PrefilledLabelTextVisible
		{
			get { return (bool)GetValue(PrefilledLabelTextVisibleProperty); }
			set { SetValue(PrefilledLabelTextVisibleProperty, value); }
		}

		public string EntryName
		{
			get { return (string)GetValue(EntryNameProperty); }
			set { SetValue(EntryNameProperty, value); }
		}

		public string PlaceHolderText
		{
			get { return (string)GetValue(PlaceHolderTextProperty); }
			set { SetValue(PlaceHolderTextProperty, value); }
		}

		public string InputText
		{
			get { return (string)GetValue(InputTextProperty); }
			set { SetValue(InputTextProperty, value); }
		}

		public bool InputIsNotValid
		{
			get { return (bool)GetValue(InputIsNotValidProperty); }
			set { SetValue(InputIsNotValidProperty, value); }
		}

		public bool ValidationMessgeToShow
		{
			get { return (bool)GetValue(ValidationMessgeToShowProperty); }
			set { SetValue(ValidationMessgeToShowProperty, value); }
		}

		public string ErrorMessgeToShow
		{
			get { return (string)GetValue(ErrorMessgeToShowProperty); }
			set { SetValue(ErrorMessgeToShowProperty, value); }
		}

		public string InputMask
		{
			get { return (string)GetValue(InputMaskProperty); }
			set { SetValue(InputMaskProperty, value); }
		}

		public string InputWidth
		{
			get { return (string)GetValue(InputWidthProperty); }
			set { SetValue(InputWidthProperty, value); }
		}

		public string InputMaxchar
		{
			get { return (string)GetValue(InputMaxcharProperty); }
			set { SetValue(InputMaxcharProperty, value); }
		}

		public string InputKeyboard
		{
			get { return (string)GetValue(InputKeyboardProperty); }
			set { SetValue(InputKeyboardProperty, value); }
		}

		public bool IsSuggestionToDisable
		{
			get { return (bool)GetValue(IsSuggestionToDisableProperty); }
			set { SetValue(IsSuggestionToDisableProperty, value); }
		}

		public static BindableProperty ErrorIconToShowProperty =
		   BindableProperty.Create(nameof(ErrorIconToShow), typeof(bool), typeof(EntryItemText), false, BindingMode.TwoWay, propertyChanged: ErrorIconToShowPropertyChanged);

		private static void ErrorIconToShowPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if ((bool)newValue == true)
			{
				if (bindable is EntryItemText entryItemTextView)
				{
					var value = entryItemTextView.FindByName("hello");
				}
			}
		}

		public bool ErrorIconToShow
		{
			get { return (bool)GetValue(ErrorIconToShowProperty); }
			set { SetValue(ErrorIconToShowProperty, value); }
		}

		/// <summary>
		/// Raises textChanged, then keeps a masked entry formatted and places its cursor. Each Text
		/// assignment below can re-enter this method before the current call finishes.
		/// </summary>
		private void customText_TextChanged(object sender, TextChangedEventArgs e)
		{
			var IsBehaviorAttached = false;
			// The mask settings are copied only while all three are still unset, so the behavior
			// is read once, and only when it is the first one attached.
			if (sender as CustomEntry is CustomEntry customEntry && customEntry.Behaviors != null &&
					customEntry.Behaviors.Count > 0 && string.IsNullOrEmpty(_mask) && _positions == null && string.IsNullOrEmpty(_regexPattern))
			{
				if (customEntry.Behaviors[0] is EmptyEntryBehaviorNew customEntryBehavior)
				{
					_mask = customEntryBehavior.Mask;
					_positions = customEntryBehavior.Positions;
					_regexPattern = customEntryBehavior.RegexPattern;
				}
			}

			// Masking runs only once a mask, positions and pattern are all known; without them the
			// handler just raises textChanged.
			IsBehaviorAttached = sender as CustomEntry is CustomEntry customEntryNewlyAdded && !string.IsNullOrEmpty(_mask) && _positions != null && !string.IsNullOrEmpty(_regexPattern);
			var oldValue = string.Empty;
			var oldTextValueWithoutSpaces = string.Empty;
			var newValue = string.Empty;
			var newValueWithoutSpaces = string.Empty;


			if (IsBehaviorAttached == true)
			{
				if (e.OldTextValue != null)
				{
					oldValue = e.OldTextValue;
					oldTextValueWithoutSpaces = e.OldTextValue.Replace(" ", string.Empty);
				}
				if (e.NewTextValue != null)
				{
					newValue = e.NewTextValue;
					newValueWithoutSpaces = e.NewTextValue.Replace(" ", string.Empty);
				}

				// For text longer than the mask, such as a paste, the handler returns before
				// raising textChanged or masking. The next masked pass then skips the direction
				// update and, with _cursorPosition at -1, leaves the cursor alone.
				if (newValue.Length > _mask.Length)
				{
					_cursorPosition = -1;
					_newLongerThanOld = 2;
					return;
				}
			}

			OnTextChanged(sender, e);


			if (IsBehaviorAttached == true)
			{
				// ApplyMask may write Text and so re-enter this handler before the lines below
				// run; e still holds this call's old and new text.
				ApplyMask(sender as CustomEntry);
				if (e.OldTextValue != null)
				{
					oldValue = e.OldTextValue;
					oldTextValueWithoutSpaces = e.OldTextValue.Replace(" ", string.Empty);
				}
				if (e.NewTextValue != null)
				{
					newValue = e.NewTextValue;
					newValueWithoutSpaces = e.NewTextValue.Replace(" ", string.Empty);
				}

				// Spaces are ignored in the comparison, so a change that only adds or removes
				// spaces keeps the previous direction and cursor target. The target is the entry's
				// current CursorPosition plus 1, minus 1, or unchanged.
				if (_newLongerThanOld != 2 && oldTextValueWithoutSpaces != newValueWithoutSpaces)
				{
					if (newValueWithoutSpaces.Length > oldTextValueWithoutSpaces.Length)
					{
						_newLongerThanOld = 1;
						_cursorPosition = ((sender as CustomEntry)?.CursorPosition ?? 0) + 1;
					}
					else if (newValueWithoutSpaces.Length < oldTextValueWithoutSpaces.Length)
					{
						_newLongerThanOld = -1;
						_cursorPosition = ((sender as CustomEntry)?.CursorPosition ?? 0) - 1;
					}
					else if (newValueWithoutSpaces.Length == oldTextValueWithoutSpaces.Length)
					{
						_newLongerThanOld = 0;
						_cursorPosition = ((sender as CustomEntry)?.CursorPosition ?? 0);
					}
				}
				// Outside a mask rewrite, leading and trailing whitespace is trimmed, and that
				// assignment can itself re-enter the handler.
				if (!_isMaskingApplied)
				{
					((CustomEntry)sender).Text = ((CustomEntry)sender).Text?.Trim();
				}
				if (_cursorPosition > -1)
				{
					// This is the nested pass raised by the mask's own rewrite. The stored target
					// is applied, moving one step further when the edit grew the text and the
					// target sits just after a separator; then the flag is cleared.
					if (_isMaskingApplied == true && oldTextValueWithoutSpaces == newValueWithoutSpaces)
					{
						int currentCursorPosition = _cursorPosition;
						if (_newLongerThanOld == 1)
						{
							foreach (int maskCharPosition in _positions!.Keys)
							{
								if (_cursorPosition == (maskCharPosition + 1))
								{
									currentCursorPosition = currentCursorPosition + 1;
									break;
								}
							}
						}
						((CustomEntry)sender).CursorPosition = currentCursorPosition;
						_isMaskingApplied = false;
					}
					else if (_isMaskingApplied == false)
					{
						// No rewrite took place. On a deletion, a target just after a separator
						// moves back over it; on an insertion, a target just after a separator
						// moves forward. For example, with a separator at index 3, a target of 4
						// becomes 3 on deletion and 5 on insertion.
						int currentCursorPosition = _cursorPosition;
						switch (_newLongerThanOld)
						{
							case -1:
								foreach (int maskCharPosition in _positions!.Keys)
								{
									if ((_cursorPosition - 1) == maskCharPosition)
									{
										currentCursorPosition = currentCursorPosition - 1;
										break;
									}
								}
								break;
							case 1:
								foreach (int maskCharPosition in _positions!.Keys)
								{
									if ((_cursorPosition) == (maskCharPosition + 1))
									{
										currentCursorPosition = currentCursorPosition + 1;
										break;
									}
								}
								break;
						}
						((CustomEntry)sender).CursorPosition = currentCursorPosition;
					}
				}
				// The overflow marker lasts for exactly one masked pass.
				if (_newLongerThanOld == 2)
				{
					_newLongerThanOld = 0;
				}
			}
		}

		public delegate void EntryFocused(object sender, FocusEventArgs e);

		public delegate void EntryUnFocused(object sender, FocusEventArgs e);

		/// <summary>
		/// Host callbacks for focus changes. Each one gets a new FocusEventArgs built around
		/// customText, not the event's own arguments.
		/// </summary>
		public EntryFocused OnEntryFocus { get; set; }
		public EntryUnFocused OnEntryUnFocus { get; set; }

		private void customText_Focused(object sender, FocusEventArgs e)
		{
			if (OnEntryFocus is { })
				OnEntryFocus(sender, new FocusEventArgs(customText, true));
		}

		private void customText_Unfocused(object sender, FocusEventArgs e)
		{
			if (OnEntryUnFocus is { })
				OnEntryUnFocus(sender, new FocusEventArgs(customText, false));
		}

		/// <summary>
		/// Puts the mask separators into the entry text. Text longer than the mask loses its last
		/// character. Text at full length that fails the regex is rebuilt by ResetMasking.
		/// Otherwise every separator is removed and then reinserted at its key. For example, with
		/// {3:'-'} the text '1234' becomes '123-4'. Text is written only when it changed, and
		/// _isMaskingApplied is set first.
		/// </summary>
		void ApplyMask(CustomEntry? entry)
		{
			string newValue = entry.Text;
			// Empty or whitespace-only text, or a missing positions map, leaves the text as it is.
			if (!string.IsNullOrWhiteSpace(newValue) && _positions != null)
			{
				if (newValue.Length > _mask.Length)
				{
					entry.Text = newValue.Remove(newValue.Length - 1);
					return;
				}
				if (newValue.Length == _mask.Length && !Regex.IsMatch(newValue, _regexPattern))
				{
					ResetMasking(entry);
					return;
				}
				// The separators already in the text are taken out first, so one that an edit has
				// moved off its position is not inserted a second time.
				foreach (var maskChar in _positions)
				{
					newValue = newValue.Replace(maskChar.Value.ToString(), string.Empty);
				}

				foreach (var maskChar in _positions)
				{
					// A separator is placed only once the text reaches its index, so '123' with
					// {3:'-'} gets no trailing separator.
					if (newValue.Length >= maskChar.Key + 1)
					{
						string mask = maskChar.Value.ToString();
						if (newValue.Substring(maskChar.Key, 1) != mask)
						{
							newValue = newValue.Insert(maskChar.Key, mask);
						}
					}
				}

				if (entry.Text != newValue)
				{
					_isMaskingApplied = true;
					entry.Text = newValue;
				}
			}
		}

		/// <summary>
		/// Rebuilds the text from the run lengths that GetMaskCharacterCount returns. Spaces are
		/// removed first; each run then takes that many characters, and each -1 adds a space. For
		/// example, mask 'XXX XX' with text '1234 5' gives runs [3,-1,2] and the result '123 45'.
		/// </summary>
		void ResetMasking(CustomEntry entry)
		{
			StringBuilder result = new StringBuilder();
			string enteredString = entry.Text.Replace(" ", "");
			var positions = GetMaskCharacterCount();
			foreach (int charPos in positions)
			{
				if (charPos == -1)
				{
					result.Append(" ");
				}
				else if (enteredString.Length >= charPos)
				{
					string val = enteredString.Substring(0, charPos);
					result.Append(val);
					enteredString = enteredString.Substring(val.Length, enteredString.Length - val.Length);
				}
				else
				{
					result.Append(enteredString);
				}
			}
			entry.Text = result.ToString();
			_isMaskingApplied = true;
		}

		public bool IsPassword
		{
			get { return (bool)GetValue(IsPasswordProperty); }
			set { SetValue(IsPasswordProperty, value); }
		}

		public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(
			"IsPassword",
			typeof(bool),
			typeof(CustomEntry),
			default(bool),
			BindingMode.TwoWay);

		/// <summary>
		/// Splits _mask into runs of 'X'. Each non-'X' character closes the current run by adding
		/// its count and then -1 as a separator marker, and the final run is added at the end. For
		/// example, 'XX-XXX' gives [2,-1,3], and two separators in a row give [2,-1,0,-1,1] for
		/// 'XX--X'.
		/// </summary>
		List<int> GetMaskCharacterCount()
		{
			var returnValue = new List<int>();
			int count = 0;
			foreach (var c in _mask)
			{
				if (MaskCharacter == c)
				{
					count++;
				}
				if (MaskCharacter != c)
				{
					returnValue.Add(count);
					count = 0;
					returnValue.Add(-1);
				}
			}
			returnValue.Add(count);
			return returnValue;
		}

		/// <summary>
		/// Raised with the tap's sender when the clear icon's tap recognizer fires.
		/// </summary>
		public event EventHandler clearImageTapped;
		private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			clearImageTapped?.Invoke(sender, e);
		}
	}
}
