using System.Collections.Generic;

/// <summary>
/// Runs the scheduled timers; AppMain drives it once a frame with the frame's time.
/// </summary>
public class TimerManager : Singleton<TimerManager>
{
    private List<Timer> timers = new List<Timer>();

    public Timer Schedule(float seconds, TimerTickCallback tick, bool loop)
    {
        Timer timer = new Timer();
        timer.interval = seconds;
        timer.loop = loop;
        timer.onTimerTick = tick;
        timers.Add(timer);
        return timer;
    }

    /// <summary>Removes the timers of this callback; safe to call from inside their tick.</summary>
    public void Dispose(TimerTickCallback tick)
    {
        timers.RemoveAll(t => t.onTimerTick == tick);
    }

    public void Update(float deltaTime)
    {
        foreach (Timer timer in timers.ToArray())
        {
            // A timer disposed by an earlier tick in this pass does not tick.
            if (!timers.Contains(timer))
            {
                continue;
            }
            timer.elapsed += deltaTime;
            if (timer.elapsed < timer.interval)
            {
                continue;
            }
            timer.elapsed -= timer.interval;
            if (!timer.loop)
            {
                timers.Remove(timer);
            }
            if (timer.onTimerTick != null)
            {
                timer.onTimerTick(timer);
            }
        }
    }
}
