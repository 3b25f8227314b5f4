/*
 * Checks TimerManager and ResourceManager directly, without the scene: timers driven by repeated
 * Update calls, and one loaded resource shared by its creators until each has released it.
 */
using Xunit;

/// <summary>The timers and the resource counts the panels and views rest on.</summary>
public class CoreTests
{
    [Fact]
    public void ATimerTicksOnItsIntervalAndCanBeDisposedInsideItsTick()
    {
        TimerManager timers = new TimerManager();
        int once = 0, looped = 0, disposed = 0, other = 0;
        TimerTickCallback later = t => other++;
        timers.Schedule(0.5f, t => once++, false);
        timers.Schedule(0.2f, t => looped++, true);
        // This timer disposes itself and the timer scheduled after it, and both are due on the
        // first 0.1 step. Other staying 0 shows that the later timer's tick is skipped in that
        // same step.
        timers.Schedule(0.1f, t => { disposed++; timers.Dispose(t.onTimerTick); timers.Dispose(later); }, true);
        timers.Schedule(0.1f, later, true);
        for (int i = 0; i < 10; i++)
        {
            // Ten steps of 0.1 make 1.0 seconds, so the 0.5 timer fires once and the 0.2 loop
            // fires five times.
            timers.Update(0.1f);
        }
        Assert.Equal(1, once);
        Assert.Equal(5, looped);
        Assert.Equal(1, disposed);
        Assert.Equal(0, other);
    }

    [Fact]
    public void AResourceIsLoadedOnceAndDroppedWhenItsLastUserReleasesIt()
    {
        ResourceManager resources = new ResourceManager();
        int first = 0, second = 0;
        resources.CreateResource("move_soundpkg", (id, param) => first = id);
        resources.CreateResource("move_soundpkg", (id, param) => second = id);
        Assert.Equal(first, second);
        UnityEngine.Object clip = resources.GetResource("move_soundpkg");
        Assert.Equal("move_soundpkg", clip.name);
        resources.ReleaseResource("move_soundpkg");
        Assert.Same(clip, resources.GetResource("move_soundpkg"));
        resources.ReleaseResource("move_soundpkg");
        Assert.Null(resources.GetResource("move_soundpkg"));
    }
}
