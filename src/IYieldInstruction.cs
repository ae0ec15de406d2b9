/// <summary>
/// A wait that AsyncManager polls once a frame until it is finished.
/// </summary>
public interface IYieldInstruction
{
    bool IsFinished { get; }
}
