/*
 * Throttles calls by id. Each call is queued with a UTC timestamp and waits out the rest of a
 * one-second interval measured from the newest queued record. It then runs its action only if the
 * newest record still has its id, so a call overtaken by a later call with a different id returns
 * without running. The queue is trimmed under a shared lock to records at most 30 seconds old and
 * no more than 50 entries.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SubSync2.BLL.Services.RateLimitedCache;

public class RateLimitedCacheService
{
    private readonly ConcurrentQueue<RequestRecord> _queue = new();
    private readonly TimeSpan _minimalInterval = TimeSpan.FromSeconds(1);
    private readonly object _lock = new();

    private class RequestRecord
    {
        public int Id { get; set; }
        public DateTime Timestamp { get; set; }
    }

    public async Task ExecuteWithRateLimit(int id, Func<Task> action)
    {
        var now = DateTime.UtcNow;
        var item = new RequestRecord { Id = id, Timestamp = now };

        _queue.Enqueue(item);
        lock (_lock)
        {
            // Jeśli to nie pierwszy element, poczekaj na poprzedni
            if (_queue.Count > 1)
            {
                var lastItem = _queue.Last();
                var timeSinceLast = now - lastItem.Timestamp;
                if (timeSinceLast < _minimalInterval)
                {
                    // Example: if the newest record is 0.3 s old, the delay is 0.7 s. The lock is
                    // released around the blocking Thread.Sleep so other callers are not held up
                    // during the wait.
                    var delay = _minimalInterval - timeSinceLast;
                    Monitor.Exit(_lock);
                    Thread.Sleep(delay);
                    Monitor.Enter(_lock);
                }
            }
        }

        bool isLatest;
        lock (_lock)
        {
            // CleanupQueue locks _lock again, but Monitor locks are reentrant, so the nested lock
            // on the same thread does not block.
            CleanupQueue();
            isLatest = _queue.Count > 0 && _queue.Last().Id == id;
        }

        if (isLatest)
        {
            await action();
        }
    }

    // Usuwa stare i nadmiarowe itemy z kolejki
    private void CleanupQueue()
    {
        lock (_lock)
        {
            const int maxCount = 50;
            var sec30 = TimeSpan.FromSeconds(30);
            var now = DateTime.UtcNow;

            // Usuwanie po czasie
            while (_queue.TryPeek(out var first) && now - first.Timestamp > sec30)
                _queue.TryDequeue(out _);

            // Usuwanie nadmiarowych
            while (_queue.Count > maxCount)
                _queue.TryDequeue(out _);
        }
    }
}
