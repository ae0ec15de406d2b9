/*
 * A roof trigger whose RoofVisible override always returns true.
 */
using UnityEngine;

public class ActivateRoofTrigger : RoofTrigger
{
    protected override bool RoofVisible
    {
        get { return true; }
    }
}
