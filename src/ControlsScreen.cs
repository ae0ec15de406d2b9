/// <summary>
/// An input-receiving screen that adds nothing to its IInputReceivable base.
/// </summary>
public class ControlsScreen : IInputReceivable
{
}
