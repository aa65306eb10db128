// Stand-in for the UI thread of the Android host (its main looper): a MAUI dispatcher whose work
// queue is drained by the thread that created it. Every thread dispatches to it, and async code
// that starts on that thread comes back to it, as on a phone.
namespace Start;

public sealed class StandInDispatcher : IDispatcher, IDispatcherProvider
{
    readonly Thread _thread = Thread.CurrentThread;
    readonly object _gate = new();
    readonly List<(DateTime Due, long Order, Action Work)> _queue = new();
    long _order;

    /// <summary>Makes this dispatcher MAUI's dispatcher and the calling thread's synchronization context.</summary>
    public static StandInDispatcher Install()
    {
        var dispatcher = new StandInDispatcher();
        DispatcherProvider.SetCurrent(dispatcher);
        SynchronizationContext.SetSynchronizationContext(new Context(dispatcher));
        return dispatcher;
    }

    public IDispatcher GetForCurrentThread() => this;

    public bool IsDispatchRequired => Thread.CurrentThread != _thread;

    public bool Dispatch(Action action) => DispatchDelayed(TimeSpan.Zero, action);

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        lock (_gate)
        {
            _queue.Add((DateTime.UtcNow + delay, _order++, action));
            Monitor.PulseAll(_gate);
        }
        return true;
    }

    public IDispatcherTimer CreateTimer() => new Timer(this);

    /// <summary>Runs the queued work that is due, waiting up to <paramref name="wait"/> for some;
    /// false when none came. A failing piece of work is reported and the queue goes on.</summary>
    public bool RunOnce(TimeSpan wait)
    {
        Action work;
        lock (_gate)
        {
            var until = DateTime.UtcNow + wait;
            while (true)
            {
                var now = DateTime.UtcNow;
                var next = _queue.Count == 0 ? default : _queue.MinBy(w => (w.Due, w.Order));
                if (_queue.Count > 0 && next.Due <= now)
                {
                    _queue.Remove(next);
                    work = next.Work;
                    break;
                }
                var sleep = (_queue.Count > 0 && next.Due < until ? next.Due : until) - now;
                if (sleep <= TimeSpan.Zero)
                    return false;
                Monitor.Wait(_gate, sleep);
            }
        }
        try { work(); }
        catch (Exception ex) { Console.Error.WriteLine($"[dispatcher] {ex.GetType().Name}: {ex.Message}"); }
        return true;
    }

    sealed class Context(StandInDispatcher dispatcher) : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => dispatcher.Dispatch(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (!dispatcher.IsDispatchRequired) { d(state); return; }
            using var done = new ManualResetEventSlim();
            dispatcher.Dispatch(() => { try { d(state); } finally { done.Set(); } });
            done.Wait();
        }

        public override SynchronizationContext CreateCopy() => this;
    }

    sealed class Timer(StandInDispatcher dispatcher) : IDispatcherTimer
    {
        int _generation;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning { get; private set; }
        public event EventHandler Tick;

        public void Start()
        {
            if (IsRunning) return;
            IsRunning = true;
            Schedule(++_generation);
        }

        public void Stop()
        {
            IsRunning = false;
            _generation++;
        }

        void Schedule(int generation) => dispatcher.DispatchDelayed(Interval, () =>
        {
            if (!IsRunning || generation != _generation) return;
            if (!IsRepeating) IsRunning = false;
            Tick?.Invoke(this, EventArgs.Empty);
            if (IsRunning && generation == _generation) Schedule(generation);
        });
    }
}
