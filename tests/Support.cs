using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes as a player would, a line of input at a time.</summary>
public abstract class Play
{
    protected static Player P => Host.player;
    protected static Vector3 Pos => P.transform.position;

    protected static string Run(params string[] lines)
    {
        string status = null;
        foreach (var line in lines) status = Host.Play(line);
        return status;
    }

    /// <summary>A fresh Level, one frame in.</summary>
    protected static void Level()
    {
        Host.Boot();
        Run("click LvlUp", "1");
    }

    protected static void Place(Component c, float x, float y) => c.transform.position = new Vector3(x, y);

    protected static bool InState(Component c, string state) => c.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);
}
