/*
 * Exercises AsyncManager, which runs IEnumerator routines for a host object or, given null, with
 * none: the Execute overloads with and without delays, Stop and IsExecuting, polling of custom
 * yield instructions, and the argument checks. Routines record their progress in mCalls, which
 * each test reads after advancing play with Game.Frames. Engine state is global, so a test that
 * changes it, such as Time.timeScale, puts it back, and tests destroy the hosts they create.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

public class AsyncManagerTests
{
    private class Flag : IYieldInstruction
    {
        public bool IsFinished { get; set; }
    }

    private readonly List<string> mCalls = new List<string>();

    /// <summary>
    /// Adds the call on its first step and ends there, so a routine started with it has recorded
    /// and finished by the time Execute returns, as the first assertion expects.
    /// </summary>
    private IEnumerator Record(string call)
    {
        mCalls.Add(call);
        yield break;
    }

    [Fact]
    public void ExecuteRunsWithNoneToFourArgumentsAndAfterADelay()
    {
        var host = new GameObject("Host").AddComponent<AsyncSurrogate>();
        host.Execute(() => Record("none"));
        host.Execute(a => Record("one " + a), 1);
        AsyncManager.Execute<int, int>(null, (a, b) => Record("two " + a + b), 1, 2);
        host.Execute<int, int, int, int>((a, b, c, d) => Record("four " + a + b + c + d), 1, 2, 3, 4);
        host.Invoke(() => Record("invoked"));
        Assert.Equal(new[] { "none", "one 1", "two 12", "four 1234", "invoked" }, mCalls);

        mCalls.Clear();
        host.Execute(0.5f, () => Record("delayed"));
        host.ExecuteAction(0.5f, () => mCalls.Add("action"));
        // 0.4 s is short of the 0.5 s delay, so nothing may have run yet; the further 0.2 s passes
        // it, and both run in the order they were scheduled.
        Game.Frames(0.4f);
        Assert.Empty(mCalls);
        Game.Frames(0.2f);
        Assert.Equal(new[] { "delayed", "action" }, mCalls);
        UnityEngine.Object.DestroyImmediate(host.gameObject);
    }

    [Fact]
    public void StopEndsARoutineAtItsNextYieldAndIsExecutingFollowsIt()
    {
        int steps = 0;
        Func<IEnumerator> counting = () => Count(() => steps++);
        Coroutine routine = AsyncManager.Execute(null, counting);
        Game.Frames(0.05f);
        Assert.True(routine.IsExecuting());
        int stepsWhenStopped = steps;

        routine.Stop();
        // Stop alone does not end the routine: it still counts as executing until the next frame
        // reaches its yield, and steps staying unchanged shows it never resumed.
        Assert.True(routine.IsExecuting());
        Game.Frames(0.05f);
        Assert.Equal(stepsWhenStopped, steps);
        Assert.False(routine.IsExecuting());

        Coroutine finished = AsyncManager.Execute(null, () => Record("done"));
        Assert.False(finished.IsExecuting());

        // A routine that throws, or whose host is destroyed, is not running any more.
        Coroutine failed = AsyncManager.Execute(null, FailAfterAFrame);
        var host = new GameObject("Host").AddComponent<AsyncSurrogate>();
        Coroutine orphaned = host.Execute(counting);
        // The single frame run next must be enough both for the failing routine to throw on its
        // second step and for the destroyed host to take effect.
        UnityEngine.Object.Destroy(host.gameObject);
        Game.Frames(0.05f);
        Assert.False(failed.IsExecuting());
        Assert.False(orphaned.IsExecuting());
    }

    private static IEnumerator FailAfterAFrame()
    {
        yield return null;
        throw new InvalidOperationException("failed");
    }

    private static IEnumerator Count(Action step)
    {
        while (true)
        {
            step();
            yield return null;
        }
    }

    [Fact]
    public void AYieldInstructionIsPolledEachFrameUntilItIsFinished()
    {
        var flag = new Flag();
        AsyncManager.Execute(null, () => WaitThenRecord(flag, "flag"));
        Game.Frames(0.2f);
        Assert.Empty(mCalls);
        flag.IsFinished = true;
        Game.Frames(0.05f);
        Assert.Equal(new[] { "flag" }, mCalls);

        // With game time frozen, only a real-time wait can end; timeScale is restored in finally
        // because it is global and would stall the delays of later tests.
        Time.timeScale = 0;
        try
        {
            var real = new WaitForRealSeconds(0.5f);
            AsyncManager.Execute(null, () => WaitThenRecord(real, "real"));
            Game.Frames(0.05f);
            Assert.Single(mCalls);
            // WaitForRealSeconds finishes on wall-clock time, polled here for up to ten seconds;
            // one more frame then lets the waiting routine resume and record.
            Assert.True(SpinWait.SpinUntil(() => real.IsFinished, 10000));
            Game.Frames(0.05f);
            Assert.Equal(new[] { "flag", "real" }, mCalls);
        }
        finally
        {
            Time.timeScale = 1;
        }
    }

    private IEnumerator WaitThenRecord(IYieldInstruction wait, string call)
    {
        yield return wait;
        mCalls.Add(call);
    }

    [Fact]
    public void TheArgumentChecksThrow()
    {
        Assert.Throws<ArgumentNullException>(() => AsyncManager.Execute(null, (Func<IEnumerator>)null));
        Assert.Throws<ArgumentNullException>(() => AsyncManager.Execute<int>(null, null, 1));
        Assert.Throws<ArgumentNullException>(() => AsyncManager.ExecuteAction(null, 1, null));
        Assert.Throws<ArgumentOutOfRangeException>(() => AsyncManager.Execute(null, -1f, () => Record("never")));
        Assert.Throws<ArgumentOutOfRangeException>(() => AsyncManager.ExecuteAction(null, -1f, () => { }));
        Assert.Throws<ArgumentNullException>(() => ((Coroutine)null).Stop());
        Assert.Throws<ArgumentNullException>(() => ((Coroutine)null).IsExecuting());
        // The negative-delay call must throw before its routine starts, so "never" was not
        // recorded.
        Assert.Empty(mCalls);
    }
}
