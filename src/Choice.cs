/*
 * Pairs an option's display text with the dialog type opened when it is chosen.
 */
using System;
using UnityEngine;

public class Choice
{
    public string Text;
    public Type FollowingDialogType;

    public Choice(string text, Type followingDialogType)
    {
        Text = text;
        FollowingDialogType = followingDialogType;
    }
}
