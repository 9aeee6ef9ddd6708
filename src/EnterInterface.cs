/// <summary>
/// Single-method contract for something that is entered through a parameterless Enter call.
/// </summary>
public interface EnterInterface
{
    void Enter();
}
