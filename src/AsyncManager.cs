/*
 * Runs coroutines for any MonoBehaviour, or for a persistent surrogate object when none is given,
 * and lets callers stop or query them through the returned Coroutine. Each enumerator is wrapped
 * by Start, which records it in a shared table from its first step until it ends and forwards its
 * yields to Unity. Yielded IYieldInstruction objects are polled once per frame end instead of
 * being passed on. Stop only clears the entry's Running flag, so the wrapper quits at its next
 * resume; IsExecuting first drops entries whose host has been destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AsyncManager
{
    private static AsyncSurrogate sSurrogate = null;
    /// <summary>
    /// Unity's == treats a destroyed object as null, so a destroyed surrogate is replaced on next
    /// use.
    /// </summary>
    private static AsyncSurrogate Surrogate
    {
        get
        {
            if (sSurrogate == null)
            {
                sSurrogate = new GameObject("AsyncSurrogate").AddComponent<AsyncSurrogate>();
            }

            return sSurrogate;
        }
    }

    #region Routine Execution

    /// <summary>
    /// Keyed by the caller's enumerator; the Pair's Routine is filled in by Invoke after
    /// StartCoroutine returns.
    /// </summary>
    private static Dictionary<IEnumerator, Pair> sExecuting = new Dictionary<IEnumerator, Pair>();

    private class Pair
    {
        public Coroutine Routine;
        public bool Running;
        public MonoBehaviour Host;
    }

    private static IEnumerator Start(IEnumerator coroutine, MonoBehaviour host)
    {
        if (coroutine == null)
            throw new ArgumentNullException("coroutine");

        sExecuting[coroutine] = new Pair { Running = true, Host = host };
        try
        {
            while (coroutine.MoveNext())
            {
                IYieldInstruction instruction = coroutine.Current as IYieldInstruction;

                if (instruction != null)
                {
                    // Polled at each frame end; the Running check lets Stop end the wait within
                    // one frame.
                    while (!instruction.IsFinished)
                    {
                        yield return new WaitForEndOfFrame();
                        if (!sExecuting[coroutine].Running)
                            break;
                    }
                }
                else
                    yield return coroutine.Current;

                // Checked after every resume, so a Stop takes effect once the current yield
                // completes.
                if (!sExecuting[coroutine].Running)
                    break;
            }
        }
        finally
        {
            // Reached on normal completion, on Stop and on an exception alike, so finished
            // routines never stay in the table.
            sExecuting.Remove(coroutine);
        }
    }

    /// <summary>
    /// Unity drops the routines of a destroyed host without finishing them, so their entries are
    /// removed here.
    /// </summary>
    private static void RemoveOrphans()
    {
        // ToList snapshots the keys, because removing from a Dictionary while enumerating it
        // throws.
        foreach (IEnumerator orphan in sExecuting.Where(r => r.Value.Host == null).Select(r => r.Key).ToList())
            sExecuting.Remove(orphan);
    }

    private static Coroutine Invoke(MonoBehaviour behaviour, IEnumerator coroutine)
    {
        RemoveOrphans();
        MonoBehaviour host = behaviour ?? Surrogate;
        // StartCoroutine runs the wrapper up to its first yield before returning, so the entry
        // already exists; a routine that finished in that first step has already been removed,
        // hence TryGetValue.
        Coroutine routine = host.StartCoroutine(Start(coroutine, host));
        Pair pair;
        if (sExecuting.TryGetValue(coroutine, out pair))
            pair.Routine = routine;
        return routine;
    }

    #endregion

    #region Simple Coroutines

    private static IEnumerator ExecuteDelayed(float delay, Func<IEnumerator> function)
    {
        yield return new WaitForSeconds(delay);

        // The inner enumerator is created only after the wait, and its yields pass through Start,
        // so IYieldInstructions inside it are still polled.
        IEnumerator enumerator = function();
        while (enumerator.MoveNext())
            yield return enumerator.Current;
    }

    private static IEnumerator ExecuteDelayed(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);

        action();
    }

    #endregion

    #region Public Methods

    public static Coroutine Invoke(this MonoBehaviour behaviour, Func<IEnumerator> function)
    {
        if (function == null)
            throw new ArgumentNullException("function");

        return Invoke(behaviour, function());
    }

    public static Coroutine Execute(this MonoBehaviour behaviour, Func<IEnumerator> function)
    {
        if (function == null)
            throw new ArgumentNullException("function");

        return Invoke(behaviour, function());
    }

    public static Coroutine Execute<T>(this MonoBehaviour behaviour, Func<T, IEnumerator> function, T parameter)
    {
        if (function == null)
            throw new ArgumentNullException("function");

        return Invoke(behaviour, function(parameter));
    }

    public static Coroutine Execute<T1, T2>(this MonoBehaviour behaviour, Func<T1, T2, IEnumerator> function, T1 first, T2 second)
    {
        if (function == null)
            throw new ArgumentNullException("function");

        return Invoke(behaviour, function(first, second));
    }

    public static Coroutine Execute<T1, T2, T3, T4>(this MonoBehaviour behaviour, Func<T1, T2, T3, T4, IEnumerator> function, T1 first, T2 second, T3 third, T4 fourth)
    {
        if (function == null)
            throw new ArgumentNullException("function");

        return Invoke(behaviour, function(first, second, third, fourth));
    }

    public static Coroutine Execute(this MonoBehaviour behaviour, float delay, Func<IEnumerator> function)
    {
        if (function == null)
            throw new ArgumentNullException("function");
        if (delay < 0f)
            throw new ArgumentOutOfRangeException("delay", "delay must be non-negative");

        // The Func<IEnumerator> argument selects the matching ExecuteDelayed overload, which is
        // passed as a two-argument function to Execute.
        return Execute(behaviour, ExecuteDelayed, delay, function);
    }

    public static Coroutine ExecuteAction(this MonoBehaviour behaviour, float delay, Action action)
    {
        if (action == null)
            throw new ArgumentNullException("action");
        if (delay < 0f)
            throw new ArgumentOutOfRangeException("delay", "delay must be non-negative");

        return Execute(behaviour, ExecuteDelayed, delay, action);
    }

    public static void Stop(this Coroutine routine)
    {
        if (routine == null)
            throw new ArgumentNullException("routine");

        try
        {
            // Matches by the Unity Coroutine handle; Single throws InvalidOperationException when
            // more than one entry matches, which is reported as ArgumentException.
            var entry = sExecuting.Where(r => r.Value.Routine.Equals(routine));

            if (!entry.IsEmpty())
            {
                entry.Single().Value.Running = false;
            }
        }
        catch (InvalidOperationException)
        {
            throw new ArgumentException("Provided Coroutine not started with Execute", "routine");
        }
    }

    public static bool IsExecuting(this Coroutine routine)
    {
        if (routine == null)
            throw new ArgumentNullException("routine");

        RemoveOrphans();
        // Orphans are dropped first, so routines of a destroyed host report false.
        return sExecuting.Any(r => r.Value.Routine.Equals(routine));
    }

    #endregion
}

/// <summary>
/// Default host for routines started without a behaviour; created by the Surrogate property.
/// </summary>
public class AsyncSurrogate : MonoBehaviour
{
    private void Awake()
    {
        // Keeps the surrogate alive across scene loads
        DontDestroyOnLoad(this);
    }

    private void OnDestroy()
    {
    }
}
