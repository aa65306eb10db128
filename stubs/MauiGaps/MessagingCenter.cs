// Stand-in for MessagingCenter (namespace Microsoft.Maui.Controls), which is no longer public in
// MAUI 10. A subscriber gets the messages sent under its message name by senders of its TSender
// type (and, with arguments, of its TArgs type); with a source given, only that sender's. A
// subscription stays until its subscriber unsubscribes. Only the members the parts call are here.
namespace Microsoft.Maui.Controls
{
    public static class MessagingCenter
    {
        sealed record Subscription(object Subscriber, string Message, Type Sender, Type Args, object Source, Action<object, object> Callback);

        /// <summary>
        /// Each entry holds its subscriber and callback by strong reference, so a subscriber that
        /// never unsubscribes stays alive and keeps receiving messages. MAUI's MessagingCenter
        /// holds subscribers weakly and drops the subscriptions of one that has been collected.
        /// </summary>
        static readonly List<Subscription> subscriptions = [];

        public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class =>
            Add(subscriber, message, typeof(TSender), null, source, (sender, _) => callback((TSender)sender));

        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class =>
            Add(subscriber, message, typeof(TSender), typeof(TArgs), source, (sender, args) => callback((TSender)sender, (TArgs)args));

        public static void Send<TSender>(TSender sender, string message) where TSender : class =>
            Deliver(sender, message, typeof(TSender), null, null);

        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class =>
            Deliver(sender, message, typeof(TSender), typeof(TArgs), args);

        public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class =>
            Remove(subscriber, message, typeof(TSender), null);

        public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class =>
            Remove(subscriber, message, typeof(TSender), typeof(TArgs));

        static void Add(object subscriber, string message, Type sender, Type args, object source, Action<object, object> callback)
        {
            ArgumentNullException.ThrowIfNull(subscriber);
            ArgumentNullException.ThrowIfNull(message);
            lock (subscriptions)
                subscriptions.Add(new Subscription(subscriber, message, sender, args, source, callback));
        }

        static void Deliver(object sender, string message, Type senderType, Type argsType, object args)
        {
            ArgumentNullException.ThrowIfNull(sender);
            List<Subscription> matching;
            lock (subscriptions)
                matching = subscriptions.FindAll(s => s.Message == message && s.Sender == senderType && s.Args == argsType
                    && (s.Source is null || ReferenceEquals(s.Source, sender)));
            foreach (var subscription in matching)
                subscription.Callback(sender, args);
        }

        static void Remove(object subscriber, string message, Type senderType, Type argsType)
        {
            lock (subscriptions)
                subscriptions.RemoveAll(s => ReferenceEquals(s.Subscriber, subscriber) && s.Message == message
                    && s.Sender == senderType && s.Args == argsType);
        }
    }
}
