// Stand-in for CommunityToolkit.Maui (namespace CommunityToolkit.Maui.Alerts): a short message
// the device shows over the app. This host has no screen, so Show writes the text to the trace
// output; the toast keeps its text and duration.
using System.Diagnostics;
using CommunityToolkit.Maui.Core;

namespace CommunityToolkit.Maui.Alerts
{
    public class Toast
    {
        Toast(string text, ToastDuration duration)
        {
            Text = text;
            Duration = duration;
        }

        public string Text { get; }

        public ToastDuration Duration { get; }

        public static Toast Make(string text, ToastDuration duration = ToastDuration.Short) => new(text, duration);

        public Task Show(CancellationToken token = default)
        {
            if (token.IsCancellationRequested)
                return Task.FromCanceled(token);
            Trace.WriteLine($"Toast ({Duration}): {Text}");
            return Task.CompletedTask;
        }
    }
}
