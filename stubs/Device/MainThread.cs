// Stand-in for the phone's main (UI) thread and its looper: it runs the app's work one item at a
// time, as the app's SynchronizationContext, MAUI's dispatcher and Essentials' main thread. It
// knows when the app has gone quiet: nothing queued, no HTTP request under way, for a while.
using System.Collections.Concurrent;
using System.Diagnostics;
using Microsoft.Maui.Dispatching;

namespace Device;

public sealed class MainThread : SynchronizationContext, IDispatcher, IDispatcherProvider, IDisposable
{
    readonly BlockingCollection<Action> _queue = [];
    readonly Thread _thread;
    readonly ActivityListener _http;
    int _pending;
    int _requests;
    long _lastWork = Stopwatch.GetTimestamp();

    public MainThread()
    {
        // HttpClient reports each request through its activity source while someone listens.
        _http = new ActivityListener
        {
            ShouldListenTo = source => source.Name == "System.Net.Http",
            Sample = (ref ActivityCreationOptions<ActivityContext> _) => ActivitySamplingResult.PropagationData,
            ActivityStarted = _ => Interlocked.Increment(ref _requests),
            ActivityStopped = _ => { Interlocked.Decrement(ref _requests); _lastWork = Stopwatch.GetTimestamp(); },
        };
        ActivitySource.AddActivityListener(_http);
        _thread = new Thread(Loop) { IsBackground = true, Name = "main" };
        _thread.Start();
    }

    /// <summary>An exception that a piece of the app's work let through (the app would crash).</summary>
    public event Action<Exception>? Crashed;

    /// <summary>Runs on the main thread after each piece of work.</summary>
    public event Action? WorkDone;

    public bool IsCurrent => Thread.CurrentThread == _thread;

    public bool IsDispatchRequired => !IsCurrent;

    public override void Post(SendOrPostCallback d, object? state)
    {
        Interlocked.Increment(ref _pending);
        try
        {
            _queue.Add(() => d(state));
        }
        catch (InvalidOperationException)
        {
            // The app has closed: work that comes late is dropped.
        }
    }

    public override void Send(SendOrPostCallback d, object? state)
    {
        if (IsCurrent)
            d(state);
        else
            Invoke(() => d(state)).Wait();
    }

    public override SynchronizationContext CreateCopy() => this;

    /// <summary>Runs the function on the main thread; the task ends with its result.</summary>
    public Task<T> Invoke<T>(Func<T> function)
    {
        var result = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        Post(_ =>
        {
            try { result.SetResult(function()); }
            catch (Exception e) { result.SetException(e); }
        }, null);
        return result.Task;
    }

    public Task Invoke(Action action) => Invoke(() => { action(); return true; });

    /// <summary>
    /// Waits until the app has been quiet for the given time, or the longest wait has passed.
    /// </summary>
    public bool WaitUntilQuiet(TimeSpan quiet, TimeSpan longest)
    {
        var start = Stopwatch.GetTimestamp();
        while (Stopwatch.GetElapsedTime(start) < longest)
        {
            if (Volatile.Read(ref _pending) == 0 && Volatile.Read(ref _requests) <= 0 && Stopwatch.GetElapsedTime(Interlocked.Read(ref _lastWork)) >= quiet)
                return true;

            Thread.Sleep(10);
        }

        return false;
    }

    public bool Dispatch(Action action)
    {
        Post(_ => action(), null);
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => Dispatch(action));
        return true;
    }

    public IDispatcherTimer CreateTimer() => new Timer(this);

    public IDispatcher GetForCurrentThread() => this;

    public void Dispose()
    {
        _queue.CompleteAdding();
        _http.Dispose();
    }

    void Loop()
    {
        SetSynchronizationContext(this);
        foreach (var work in _queue.GetConsumingEnumerable())
        {
            try
            {
                work();
            }
            catch (Exception e)
            {
                Crashed?.Invoke(e);
            }

            WorkDone?.Invoke();
            Interlocked.Exchange(ref _lastWork, Stopwatch.GetTimestamp());
            Interlocked.Decrement(ref _pending);
        }
    }

    /// <summary>A timer whose ticks run on the main thread.</summary>
    sealed class Timer(MainThread thread) : IDispatcherTimer
    {
        System.Threading.Timer? _timer;

        public TimeSpan Interval { get; set; }

        public bool IsRepeating { get; set; } = true;

        public bool IsRunning => _timer != null;

        public event EventHandler? Tick;

        public void Start()
        {
            Stop();
            _timer = new System.Threading.Timer(_ => thread.Dispatch(() =>
            {
                if (!IsRepeating)
                    Stop();

                Tick?.Invoke(this, EventArgs.Empty);
            }), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }
}
