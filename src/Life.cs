/// <summary>
/// Interface for objects whose ELifeState can be set and then read back.
/// </summary>
public interface Life
{
    void setLifeState(ELifeState state);
    ELifeState getLifeState();
}
