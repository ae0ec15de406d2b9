using UnityEngine;
using System.Threading;

/// <summary>
/// Counts wall-clock time on a thread-pool timer, so it ignores Time.timeScale and pauses.
/// </summary>
public class WaitForRealSeconds : IYieldInstruction
{
    private Timer mTimer;

    public WaitForRealSeconds(float seconds)
    {
        // The callback runs on a timer thread; IsFinished is later read from the main thread by
        // the polling loop.
        mTimer = new Timer((state) =>
        {
            IsFinished = true;
            mTimer.Dispose();
        }, null, Timeout.Infinite, Timeout.Infinite);
        // Started once assigned, so even a zero wait finds the timer to dispose.
        mTimer.Change((int)(seconds * 1000f), Timeout.Infinite);
    }

    public void Cancel()
    {
        IsFinished = true;
    }

    public bool IsFinished { get; private set; }
}
