/*
 * Base for scripted conversations; its constructor calls both abstract getters once, before any
 * subclass constructor body runs.
 */
using System;

public abstract class Dialog
{
    public System.Type mFollowingChoice;

    protected abstract Speech[] GetSpeeches();
    protected abstract Type GetFollowingChoice();

    public Dialog ()
    {
        Speeches = GetSpeeches();
        mFollowingChoice = GetFollowingChoice();
    }

    public Speech[] Speeches { get; private set; }
}
