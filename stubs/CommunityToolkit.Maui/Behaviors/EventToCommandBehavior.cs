// Stand-in for CommunityToolkit.Maui (namespace CommunityToolkit.Maui.Behaviors): runs Command
// when the attached view raises the event named by EventName. The command gets CommandParameter,
// or the event's arguments when no parameter is set.
using System.Reflection;
using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Behaviors
{
    public class EventToCommandBehavior : BaseBehavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), propertyChanged: OnEventNameChanged);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        static readonly MethodInfo onEventMethod =
            typeof(EventToCommandBehavior).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);

        EventInfo subscribedEvent;
        Delegate handler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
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

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            Subscribe();
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            Unsubscribe();
            base.OnDetachingFrom(bindable);
        }

        void Subscribe()
        {
            if (View is null || string.IsNullOrEmpty(EventName))
                return;
            subscribedEvent = View.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"{View.GetType().Name} has no event named {EventName}.");
            handler = Delegate.CreateDelegate(subscribedEvent.EventHandlerType, this, onEventMethod);
            subscribedEvent.AddEventHandler(View, handler);
        }

        void Unsubscribe()
        {
            if (subscribedEvent is not null && View is not null)
                subscribedEvent.RemoveEventHandler(View, handler);
            subscribedEvent = null;
            handler = null;
        }

        void OnEvent(object sender, object eventArgs)
        {
            // A CommandParameter that is set, even to null, is passed to the command as it stands.
            // The toolkit passes the event arguments whenever CommandParameter is null, and it can
            // first convert them with an EventArgsConverter, which this stub does not have.
            var parameter = IsSet(CommandParameterProperty) ? CommandParameter : eventArgs;
            if (Command?.CanExecute(parameter) == true)
                Command.Execute(parameter);
        }

        static void OnEventNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var behavior = (EventToCommandBehavior)bindable;
            behavior.Unsubscribe();
            behavior.Subscribe();
        }
    }
}
