/// <summary>
/// A scheduled callback: it ticks each time elapsed passes interval, once or, with loop, again and
/// again.
/// </summary>
public class Timer
{
    public float interval;
    public bool loop;
    public float elapsed;
    public TimerTickCallback onTimerTick;
}
