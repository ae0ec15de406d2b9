/// <summary>
/// Roof trigger that hides its roof objects when entered.
/// </summary>
public class DeactivateRooftTrigger : RoofTrigger
{
	protected override bool RoofVisible
	{
		get
		{
			return false;
		}
	}
}
