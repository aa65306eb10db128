// Stand-in for CommunityToolkit.Maui (namespace CommunityToolkit.Maui.Behaviors): turns touches on
// the attached view into commands. A touch released within half a second runs Command with
// CommandParameter; one held longer runs LongPressCommand with LongPressCommandParameter (or
// Command when no long-press command is set).
using System.Diagnostics;
using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Behaviors
{
    public class TouchBehavior : BaseBehavior<View>
    {
        static readonly TimeSpan longPressDuration = TimeSpan.FromMilliseconds(500);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TouchBehavior));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TouchBehavior));

        public static readonly BindableProperty LongPressCommandProperty =
            BindableProperty.Create(nameof(LongPressCommand), typeof(ICommand), typeof(TouchBehavior));

        public static readonly BindableProperty LongPressCommandParameterProperty =
            BindableProperty.Create(nameof(LongPressCommandParameter), typeof(object), typeof(TouchBehavior));

        readonly PointerGestureRecognizer pointer = new();
        readonly Stopwatch pressed = new();

        public TouchBehavior()
        {
            pointer.PointerPressed += (_, _) => pressed.Restart();
            pointer.PointerExited += (_, _) => pressed.Reset();
            pointer.PointerReleased += OnPointerReleased;
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public ICommand LongPressCommand
        {
            get => (ICommand)GetValue(LongPressCommandProperty);
            set => SetValue(LongPressCommandProperty, value);
        }

        public object LongPressCommandParameter
        {
            get => GetValue(LongPressCommandParameterProperty);
            set => SetValue(LongPressCommandParameterProperty, value);
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.GestureRecognizers.Add(pointer);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            bindable.GestureRecognizers.Remove(pointer);
            base.OnDetachingFrom(bindable);
        }

        void OnPointerReleased(object sender, PointerEventArgs e)
        {
            if (!pressed.IsRunning)
                return;
            // A long press is judged only when the pointer is released, so LongPressCommand runs
            // on release and the 500 ms is fixed. In the toolkit, LongPressDuration is a settable
            // property, and the long-press command runs as soon as that time passes while the
            // touch is still held.
            var longPress = pressed.Elapsed >= longPressDuration && LongPressCommand is not null;
            pressed.Reset();
            var command = longPress ? LongPressCommand : Command;
            var parameter = longPress ? LongPressCommandParameter : CommandParameter;
            if (command?.CanExecute(parameter) == true)
                command.Execute(parameter);
        }
    }
}
