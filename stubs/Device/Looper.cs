// The stand-in device's UI thread: one queue of posted work, run on the thread that drives the device.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace StandIn
{
    public class Looper : SynchronizationContext
    {
        class Item { public long Due; public long Seq; public Action Work; }

        readonly List<Item> items = new List<Item>();
        readonly object gate = new object();
        readonly Stopwatch clock = Stopwatch.StartNew();
        long seq;

        int busy;

        public long Now => clock.ElapsedMilliseconds;

        /// <summary>Work in flight on another thread that will post back: settling waits for it as for posted work.</summary>
        public void BeginWork() => Interlocked.Increment(ref busy);

        public void EndWork()
        {
            lock (gate)
            {
                busy--;
                Monitor.PulseAll(gate);
            }
        }

        public void Post(Action work, long delayMs = 0)
        {
            lock (gate)
            {
                items.Add(new Item { Due = Now + Math.Max(0, delayMs), Seq = seq++, Work = work });
                Monitor.PulseAll(gate);
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => d(state);

        public override SynchronizationContext CreateCopy() => this;

        Item Next()
        {
            Item next = null;
            foreach (var i in items)
                if (next == null || i.Due < next.Due || (i.Due == next.Due && i.Seq < next.Seq)) next = i;
            return next;
        }

        /// <summary>Runs what is due; waits for work due before the deadline, or falling due within `lookAhead` ms.</summary>
        public void Run(long deadline, long lookAhead, Action<Exception> onCrash)
        {
            // Posted work runs only inside Run, unlike Android's main looper, which runs without
            // end; Now follows a real clock, so delayed work also falls due in the gaps between
            // calls.
            var previous = Current;
            SetSynchronizationContext(this);
            long busyLimit = Math.Max(deadline, Now + lookAhead);
            try
            {
                while (true)
                {
                    Item next;
                    lock (gate)
                    {
                        next = Next();
                        long limit = Math.Max(deadline, Now + lookAhead);
                        if (next == null || next.Due > limit)
                        {
                            long until = busy > 0 ? Math.Max(deadline, busyLimit) : deadline;
                            if (Now >= until) return;
                            Monitor.Wait(gate, (int)Math.Min(until - Now, next == null ? int.MaxValue : next.Due - Now));
                            continue;
                        }
                        if (next.Due > Now)
                        {
                            Monitor.Wait(gate, (int)(next.Due - Now));
                            continue;
                        }
                        items.Remove(next);
                    }
                    try { next.Work(); }
                    catch (Exception e) { onCrash(e); }
                }
            }
            finally { SetSynchronizationContext(previous); }
        }
    }
}
