/*
 * Wraps a transparent text entry in a reusable view whose label, placeholder, input text,
 * validation, error and display settings are bindable properties. On each edit, the text-change
 * handler takes a mask, separator positions and a regex from the entry's first behavior the first
 * time they are found. It then drops input longer than the mask, raises textChanged, reinserts
 * separators and moves the cursor over them. _newLongerThanOld, _cursorPosition and
 * _isMaskingApplied carry state from one edit into the change event raised when the code rewrites
 * Text, so the order of those writes matters. Focus changes and clear-image taps go to
 * caller-supplied delegates and events.
 */
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.CustomControl;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class EntryItemTextTransparent : ContentView
{
    #region Attributes
    /// <summary>
    /// Maps a character index in the masked text to the separator character that belongs there;
    /// filled once from the entry's behavior.
    /// </summary>
    private IDictionary<int, char> _positions;
    /// <summary>
    /// Mask pattern in which 'X' marks a typed character and any other character is a separator
    /// slot; only its length and 'X' layout are read here.
    /// </summary>
    private string _mask = "";
    /// <summary>
    /// Regex that a full-length masked text has to match; if it does not, ApplyMask rebuilds the
    /// text through ResetMasking.
    /// </summary>
    private string _regexPattern;
    /// <summary>
    /// Edit direction of the last accepted change: 1 grew, -1 shrank, 0 same length ignoring
    /// spaces. 2 marks an edit rejected for exceeding the mask, and the next handled change clears
    /// it.
    /// </summary>
    private int _newLongerThanOld;
    /// <summary>
    /// Cursor index to restore after masking; -1 means no pending position, so the cursor is left
    /// alone.
    /// </summary>
    private int _cursorPosition = -1;
    /// <summary>
    /// Set when ApplyMask or ResetMasking writes Text, so the change event raised by that write is
    /// handled as a masking pass, not a user edit.
    /// </summary>
    private bool _isMaskingApplied;
    #endregion
    public EntryItemTextTransparent()
	{
		InitializeComponent();

        // Starts with the prefilled label hidden.
        PrefilledLabelTextVisible = false;
    }
    /// <summary>
    /// Forwards a text change to the public textChanged event. It runs only for edits that fit the
    /// mask, or for any edit when no mask is set.
    /// </summary>
    private void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        if (textChanged != null)
        {
            textChanged(sender, e);
        }
    }

    #region Properties

    public static readonly BindableProperty FieldIconProperty = BindableProperty.Create("FieldIcon", typeof(string), typeof(EntryItemTextTransparent), null, BindingMode.OneWay);

    public string FieldIcon
    {
        get { return (string)GetValue(FieldIconProperty); }
        set { SetValue(FieldIconProperty, value); }
    }

    /// <summary>
    /// Defaults to true and binds two-way by default.
    /// </summary>
    public static readonly BindableProperty SetMarginOnFocusProperty = BindableProperty.Create("SetMarginOnFocus", typeof(bool), typeof(CustomEntryTransparent), true, BindingMode.TwoWay);

    public bool SetMarginOnFocus
    {
        get
        {
            return (bool)GetValue(SetMarginOnFocusProperty);
        }
        set
        {
            SetValue(SetMarginOnFocusProperty, value);
        }
    }

    public static readonly BindableProperty LabelTextProperty = BindableProperty.Create("LabelText", typeof(string), typeof(EntryItemTextTransparent), string.Empty);
    public string LabelText
    {
        get
        {
            return (string)GetValue(LabelTextProperty);
        }
        set
        {
            SetValue(LabelTextProperty, value);
        }
    }

    public static readonly BindableProperty PrefilledLabelTextProperty = BindableProperty.Create("PrefilledLabelText", typeof(string), typeof(EntryItemTextTransparent), string.Empty);

    public string PrefilledLabelText
    {
        get
        {
            return (string)GetValue(PrefilledLabelTextProperty);
        }
        set
        {
            SetValue(PrefilledLabelTextProperty, value);
        }
    }

    public static readonly BindableProperty PrefilledLabelTextVisibleProperty = BindableProperty.Create("PrefilledLabelTextVisible", typeof(bool), typeof(EntryItemTextTransparent), false);

    public bool PrefilledLabelTextVisible
    {
        get
        {
            return (bool)GetValue(PrefilledLabelTextVisibleProperty);
        }
        set
        {
            SetValue(PrefilledLabelTextVisibleProperty, value);
        }
    }

    public static readonly BindableProperty EntryNameProperty = BindableProperty.Create("EntryName", typeof(string), typeof(EntryItemTextTransparent), string.Empty);

    public string EntryName
    {
        get
        {
            return (string)GetValue(EntryNameProperty);
        }
        set
        {
            SetValue(EntryNameProperty, value);
        }
    }
    public static readonly BindableProperty PlaceHolderTextProperty = BindableProperty.Create("PlaceHolderText", typeof(string), typeof(EntryItemTextTransparent), string.Empty);

    public string PlaceHolderText
    {
        get
        {
            return (string)GetValue(PlaceHolderTextProperty);
        }
        set
        {
            SetValue(PlaceHolderTextProperty, value);
        }
    }

    /// <summary>
    /// Binds two-way by default, so the entry's text flows back to the bound source.
    /// </summary>
    public static BindableProperty InputTextProperty = BindableProperty.Create("InputText", typeof(string), typeof(EntryItemTextTransparent), string.Empty, BindingMode.TwoWay);
    public string InputText
    {
        get
        {
            return (string)GetValue(InputTextProperty);
        }
        set
        {
            SetValue(InputTextProperty, value);
        }
    }

    public static BindableProperty InputIsNotValidProperty = BindableProperty.Create("InputIsNotValid", typeof(bool), typeof(EntryItemTextTransparent), false, BindingMode.TwoWay);

    public bool InputIsNotValid
    {
        get
        {
            return (bool)GetValue(InputIsNotValidProperty);
        }
        set
        {
            SetValue(InputIsNotValidProperty, value);
        }
    }

    public static BindableProperty ValidationMessgeToShowProperty = BindableProperty.Create("ValidationMessgeToShow", typeof(bool), typeof(EntryItemTextTransparent), false, BindingMode.TwoWay);

    public bool ValidationMessgeToShow
    {
        get
        {
            return (bool)GetValue(ValidationMessgeToShowProperty);
        }
        set
        {
            SetValue(ValidationMessgeToShowProperty, value);
        }
    }

    public static readonly BindableProperty ErrorMessgeToShowProperty = BindableProperty.Create("ErrorMessgeToShow", typeof(string), typeof(EntryItemTextTransparent), string.Empty);
    public string ErrorMessgeToShow
    {
        get
        {
            return (string)GetValue(ErrorMessgeToShowProperty);
        }
        set
        {
            SetValue(ErrorMessgeToShowProperty, value);
        }
    }

    public static readonly BindableProperty InputMaskProperty = BindableProperty.Create("InputMask", typeof(string), typeof(EntryItemTextTransparent), string.Empty);
    public string InputMask
    {
        get
        {
            return (string)GetValue(InputMaskProperty);
        }
        set
        {
            SetValue(InputMaskProperty, value);
        }
    }

    public static readonly BindableProperty InputWidthProperty = BindableProperty.Create("InputWidth", typeof(string), typeof(EntryItemTextTransparent), string.Empty);
    public string InputWidth
    {
        get
        {
            return (string)GetValue(InputWidthProperty);
        }
        set
        {
            SetValue(InputWidthProperty, value);
        }
    }

    public static readonly BindableProperty InputMaxcharProperty = BindableProperty.Create("InputMaxchar", typeof(string), typeof(EntryItemTextTransparent), string.Empty);
    public string InputMaxchar
    {
        get
        {
            return (string)GetValue(InputMaxcharProperty);
        }
        set
        {
            SetValue(InputMaxcharProperty, value);
        }
    }

    public static readonly BindableProperty InputKeyboardProperty = BindableProperty.Create("InputKeyboard", typeof(string), typeof(EntryItemTextTransparent), string.Empty);

    public string InputKeyboard
    {
        get
        {
            return (string)GetValue(InputKeyboardProperty);
        }
        set
        {
            SetValue(InputKeyboardProperty, value);
        }
    }

    public static readonly BindableProperty IsSuggestionToDisableProperty = BindableProperty.Create("IsSuggestionToDisable", typeof(bool), typeof(EntryItemTextTransparent), true, BindingMode.TwoWay);

    public bool IsSuggestionToDisable
    {
        get
        {
            return (bool)GetValue(IsSuggestionToDisableProperty);
        }
        set
        {
            SetValue(IsSuggestionToDisableProperty, value);
        }
    }
    /// <summary>
    /// Binds two-way by default; the change callback acts only when the new value is true.
    /// </summary>
    public static BindableProperty ErrorIconToShowProperty = BindableProperty.Create("ErrorIconToShow", typeof(bool), typeof(EntryItemTextTransparent), false, BindingMode.TwoWay, propertyChanged: ErrorIconToShowPropertyChanged);
    private static void ErrorIconToShowPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if ((bool)newValue)
        {
            if (bindable as EntryItemTextTransparent is EntryItemTextTransparent PPV)
            {
                PPV.FindByName("hello");
            }

        }


    }
    public bool ErrorIconToShow
    {
        get
        {
            return (bool)GetValue(ErrorIconToShowProperty);
        }
        set
        {
            SetValue(ErrorIconToShowProperty, value);
        }
    }


    #endregion
    #region Events
    /// <summary>
    /// Plain delegate types, not events, so a caller assigns a single handler to OnEntryFocus or
    /// OnEntryUnFocus.
    /// </summary>
    public delegate void EntryFocused(object sender, FocusEventArgs e);
    public delegate void EntryUnFocused(object sender, FocusEventArgs e);

    public EntryFocused OnEntryFocus { get; set; }
    public EntryUnFocused OnEntryUnFocus { get; set; }

    #endregion

    #region Methods
    /// <summary>
    /// Handles each text change of the inner entry. Writing entry.Text from here or from ApplyMask
    /// raises this handler again, and the fields carry state between the calls.
    /// </summary>
    private void customText_TextChanged(object sender, TextChangedEventArgs e)
    {
        var hasMask = false;
        var entry = sender as CustomEntryTransparent;

        // Mask settings are read only while all three are still unset, and only from the first
        // behavior when it is an EmptyEntryBehaviorNew; after that they are kept for the life of
        // the view.
        if (entry?.Behaviors != null && entry.Behaviors.Count > 0)
        {
            if (string.IsNullOrEmpty(_mask)
                && _positions == null
                && string.IsNullOrEmpty(_regexPattern))
            {
                if (entry.Behaviors[0] is EmptyEntryBehaviorNew Empty)
                {
                    _mask = Empty.Mask;
                    _positions = Empty.Positions;
                    _regexPattern = Empty.RegexPattern;
                }
            }
        }

        // Masking runs only when an entry, a mask, positions and a regex are all present;
        // otherwise the change is just forwarded.
        hasMask = entry != null
                       && !string.IsNullOrEmpty(_mask)
                       && _positions != null
                       && !string.IsNullOrEmpty(_regexPattern);

        string old = string.Empty;
        string oldNoSpaces = string.Empty;
        string newText = string.Empty;
        string newTextNoSpaces = string.Empty;

        if (hasMask)
        {
            if (e.OldTextValue != null)
            {
                old = e.OldTextValue;
                oldNoSpaces = e.OldTextValue.Replace(" ", string.Empty);
            }

            if (e.NewTextValue != null)
            {
                newText = e.NewTextValue;
                newTextNoSpaces = e.NewTextValue.Replace(" ", string.Empty);
            }

            // Input longer than the mask is rejected here: textChanged is not raised and no cursor
            // move is pending. State 2 stops the next accepted change from computing a cursor
            // target.
            if (newText.Length > _mask.Length)
            {
                _cursorPosition = -1;
                _newLongerThanOld = 2;

                return;
            }
        }

        // Raised before masking, so subscribers see the text as typed, not yet reformatted.
        OnTextChanged(sender, e);

        if (hasMask)
        {
            // ApplyMask may rewrite entry.Text, which raises this handler again before the cursor
            // logic below runs.
            ApplyMask(entry);

            if (e.OldTextValue != null)
            {
                old = e.OldTextValue;
                oldNoSpaces = e.OldTextValue.Replace(" ", string.Empty);
            }

            if (e.NewTextValue != null)
            {
                newText = e.NewTextValue;
                newTextNoSpaces = e.NewTextValue.Replace(" ", string.Empty);
            }

            // Old and new text are compared without spaces, so a change that only adds or removes
            // spaces does not count as an edit. Otherwise the cursor target is set one after, one
            // before, or at the entry's current cursor position.
            if (_newLongerThanOld != 2
                && !oldNoSpaces.Equals(newTextNoSpaces))
            {
                if (newTextNoSpaces.Length > oldNoSpaces.Length)
                {
                    _newLongerThanOld = 1;
                    _cursorPosition = entry.CursorPosition + 1;
                }
                else if (newTextNoSpaces.Length < oldNoSpaces.Length)
                {
                    _newLongerThanOld = -1;
                    _cursorPosition = entry.CursorPosition - 1;
                }
                else if (newTextNoSpaces.Length == oldNoSpaces.Length)
                {
                    _newLongerThanOld = 0;
                    _cursorPosition = entry.CursorPosition;
                }
            }

            // A user edit, not a masking pass, has surrounding whitespace trimmed; that write can
            // again raise this handler.
            if (!_isMaskingApplied)
            {
                entry.Text = entry.Text?.Trim();
            }

            if (_cursorPosition > -1)
            {
                // Equal space-free texts while _isMaskingApplied is set mean this event came from
                // a masking rewrite. For a growing edit the cursor skips past a separator it would
                // land right after: with positions {3:' '}, a target of 4 becomes 5.
                if (_isMaskingApplied
                    && oldNoSpaces.Equals(newTextNoSpaces))
                {
                    var positionHelper = _cursorPosition;

                    if (_newLongerThanOld == 1
                        && _positions != null)
                    {
                        foreach (int position in _positions.Keys)
                        {
                            if (_cursorPosition == position + 1)
                            {
                                positionHelper = positionHelper + 1;
                                break;
                            }
                        }
                    }

                    entry.CursorPosition = positionHelper;

                    // Clearing the flag here makes the next change count as a user edit again.
                    _isMaskingApplied = false;
                }
                else if (!_isMaskingApplied)
                {
                    var positionHelper = _cursorPosition;

                    switch (_newLongerThanOld)
                    {
                        case 1:

                            if (_positions != null)
                            {
                                foreach (int position in _positions.Keys)
                                {
                                    if (_cursorPosition == position + 1)
                                    {
                                        positionHelper = positionHelper + 1;
                                        break;
                                    }
                                }
                            }

                            break;

                        // On deletion the cursor steps back over a separator just before it: with
                        // positions {3:' '}, a target of 4 becomes 3. States 0 and 2 keep the
                        // target as computed.
                        case -1:

                            if (_positions != null)
                            {
                                foreach (int position in _positions.Keys)
                                {
                                    if (_cursorPosition - 1 == position)
                                    {
                                        positionHelper = positionHelper - 1;
                                        break;
                                    }
                                }
                            }

                            break;
                    }

                    entry.CursorPosition = positionHelper;
                }
            }

            // State 2 lasts for one handled change only, then direction tracking resumes.
            if (_newLongerThanOld == 2)
            {
                _newLongerThanOld = 0;
            }
        }

    }
    /// <summary>
    /// Ignores the incoming args and builds new ones for the inner entry with the focused flag
    /// true; the sender is passed through unchanged.
    /// </summary>
    private void customText_Focused(object sender, FocusEventArgs e)
    {
        if (OnEntryFocus != null)
        {
            OnEntryFocus(sender, new FocusEventArgs(customText, true));
        }
    }
    /// <summary>
    /// Same as the focus handler, with the focused flag false.
    /// </summary>
    private void customText_Unfocused(object sender, FocusEventArgs e)
    {
        if (OnEntryUnFocus != null)
        {
            OnEntryUnFocus(sender, new FocusEventArgs(customText, false));
        }
    }
    /// <summary>
    /// Reformats entry.Text to the mask. Empty or whitespace text, or no positions, leaves the text
    /// alone.
    /// </summary>
    private void ApplyMask(CustomEntryTransparent entry)
    {
        var text = entry.Text;

        if (string.IsNullOrWhiteSpace(text)
            || _positions == null)
        {
            return;
        }

        // One character over the mask length drops the last character; the write raises the change
        // handler again.
        if (text.Length > _mask.Length)
        {
            entry.Text = text.Remove(text.Length - 1);

            return;
        }

        // Only a full-length text is checked against the regex; a failing one is rebuilt from the
        // mask's group sizes.
        if (text.Length == _mask.Length
            && !Regex.IsMatch(text, _regexPattern))
        {
            ResetMasking(entry); return;
        }

        // Separators already in the text are taken out first, so one that an edit has moved off
        // its position is not inserted a second time.
        foreach (var position in _positions)
        {
            text = text.Replace(position.Value.ToString(), string.Empty);
        }

        // Each insert shifts later characters right, so keys count positions in the final masked
        // text. With mask "XXX XXX" and positions {3:' '}, "1234" becomes "123 4", while "123"
        // gets no trailing separator because nothing follows index 3.
        foreach (var position in _positions)
        {
            if (text.Length >= position.Key + 1)
            {
                var value = position.Value.ToString();

                if (text.Substring(position.Key, 1) != value)
                {
                    text = text.Insert(position.Key, value);
                }
            }
        }

        // Text is written and the flag set only when masking changed something, so an already
        // masked text does not trigger another pass.
        if (entry.Text != text)
        {
            _isMaskingApplied = true;
            entry.Text = text;
        }
    }

    /// <summary>
    /// Rebuilds the text group by group from the mask: spaces are removed and each group takes its
    /// count of characters in turn. Separator slots always get a space, whatever the mask
    /// character. With mask "XXX XXX", "12 3456" becomes "123 456".
    /// </summary>
    private void ResetMasking(CustomEntryTransparent entry)
    {
        var modifiedText = new StringBuilder();
        // entry.Text is non-null here because ApplyMask returns early on null or whitespace text.
        var currentText = entry.Text.Replace(" ", "");
        var maskCount = GetMaskCharacterCount();

        foreach (var count in maskCount)
        {
            if (count == -1)
            {
                modifiedText.Append(" ");
            }
            else if (currentText.Length >= count)
            {
                var text = currentText.Substring(0, count);

                modifiedText.Append(text);

                currentText = currentText.Substring(text.Length,
                               currentText.Length - text.Length);
            }
            else
            {
                // A group longer than the remaining text takes all of what is left.
                modifiedText.Append(currentText);
            }
        }

        entry.Text = modifiedText.ToString();
        // Marks the write as masking, so the change event it raises skips trimming and the
        // user-edit cursor logic.
        _isMaskingApplied = true;
    }

    /// <summary>
    /// Defaults to false and binds two-way by default.
    /// </summary>
    public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create("IsPassword", typeof(bool), typeof(CustomEntryTransparent), false, BindingMode.TwoWay);

    public bool IsPassword
    {
        get
        {
            return (bool)GetValue(IsPasswordProperty);
        }
        set
        {
            SetValue(IsPasswordProperty, value);
        }
    }

    /// <summary>
    /// Turns the mask into run lengths of 'X' characters, with -1 for each separator. "XX-XXX"
    /// gives [2, -1, 3], adjacent separators give a 0 between them, and a trailing separator gives
    /// a final 0.
    /// </summary>
    private List<int> GetMaskCharacterCount()
    {
        var maskCharacters = new List<int>();
        var count = 0;

        foreach (var ch in _mask)
        {
            if ('X' == ch)
            {
                count++;
            }

            if ('X' != ch)
            {
                maskCharacters.Add(count);

                count = 0;

                maskCharacters.Add(-1);
            }
        }

        maskCharacters.Add(count);

        return maskCharacters;
    }

    /// <summary>
    /// Raised through OnTextChanged with the entry as sender and the original TextChangedEventArgs.
    /// </summary>
    public event EventHandler textChanged;
    public event EventHandler clearImageTapped;
    #endregion
    #region Methods
    /// <summary>
    /// Forwards a tap on the clear image to clearImageTapped with the tap's own sender and args.
    /// </summary>
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (clearImageTapped != null)
        {
            clearImageTapped(sender, e);
        }
    }

    #endregion
}
