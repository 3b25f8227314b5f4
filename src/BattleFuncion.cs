/// <summary>
/// Seeds UnityEngine.Random, so the same seed repeats the same draws.
/// </summary>
public class BattleFuncion
{
    public static void SetRandomSeed(int seed)
    {
        UnityEngine.Random.InitState(seed);
    }
}
