// Stand-in for the phone's main thread: work posted from any thread runs, in the order it falls
// due, on the thread that pumps it, and `await` comes back to it through this context.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    sealed class MainThread : SynchronizationContext
    {
        public static readonly MainThread Instance = new MainThread();

        readonly List<(TimeSpan Due, Action Work)> _queue = new List<(TimeSpan, Action)>();
        readonly Stopwatch _clock = Stopwatch.StartNew();
        Thread _thread;

        public bool IsCurrent => Thread.CurrentThread == _thread;

        public void Post(Action work, TimeSpan delay)
        {
            lock (_queue)
            {
                _queue.Add((_clock.Elapsed + delay, work));
                Monitor.PulseAll(_queue);
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state), TimeSpan.Zero);

        /// <summary>
        /// Makes the calling thread the main thread and runs what falls due for the given time.
        /// </summary>
        public void Pump(TimeSpan duration)
        {
            _thread = Thread.CurrentThread;
            var previous = Current;
            SetSynchronizationContext(this);
            try
            {
                var end = _clock.Elapsed + duration;
                Action work;
                while ((work = Next(end)) != null)
                    work();
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }

        Action Next(TimeSpan end)
        {
            lock (_queue)
            {
                while (true)
                {
                    int next = -1;
                    for (int i = 0; i < _queue.Count; i++)
                        if (next < 0 || _queue[i].Due < _queue[next].Due)
                            next = i;
                    var now = _clock.Elapsed;
                    if (next >= 0 && _queue[next].Due <= now)
                    {
                        var work = _queue[next].Work;
                        _queue.RemoveAt(next);
                        return work;
                    }
                    if (now >= end)
                        return null;
                    var until = next >= 0 && _queue[next].Due < end ? _queue[next].Due : end;
                    Monitor.Wait(_queue, until - now);
                }
            }
        }
    }
}
