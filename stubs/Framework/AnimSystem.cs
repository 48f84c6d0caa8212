// Stand-in for the game framework's AnimSystem: linear uGUI moves of a transform's localPosition,
// ticked by EngineLoop.Step.
using System.Collections.Generic;
using UnityEngine;

public enum RepeatType
{
    Once,
    PingPang,
}

public static class AnimSystem
{
    private class Move
    {
        public GameObject Target;
        public Vector3 From;
        public Vector3 To;
        public float Duration;
        public float Elapsed;
        public RepeatType Repeat;
    }

    private static readonly List<Move> moves = new List<Move>();

    /// <summary>
    /// Moves go's localPosition from `from` (null: where it is now) to `to` over `time` seconds. Once stops at the end,
    /// PingPang goes there and back for ever. A new move replaces the object's previous one.
    /// </summary>
    public static void UguiMove(GameObject go, Vector3? from, Vector3 to, float time = 0.5f, RepeatType loopType = RepeatType.Once)
    {
        StopAnim(go);
        Vector3 start = from ?? go.transform.localPosition;
        go.transform.localPosition = start;
        moves.Add(new Move { Target = go, From = start, To = to, Duration = time, Repeat = loopType });
    }

    /// <summary>Stops the object's moves where they are.</summary>
    public static void StopAnim(GameObject go) => moves.RemoveAll(move => move.Target == go);

    /// <summary>Test hook (not part of the framework's API).</summary>
    public static bool IsAnimating(GameObject go) => moves.Exists(move => move.Target == go);

    internal static void Tick(float dt)
    {
        foreach (Move move in moves.ToArray())
        {
            if (!EngineLoop.IsAlive(move.Target))
            {
                moves.Remove(move);
                continue;
            }
            move.Elapsed += dt;
            float t = move.Duration > 0f ? move.Elapsed / move.Duration : 1f;
            if (move.Repeat == RepeatType.Once && t >= 1f)
            {
                moves.Remove(move);
                t = 1f;
            }
            else if (move.Repeat == RepeatType.PingPang)
            {
                t %= 2f;
                t = t <= 1f ? t : 2f - t;
            }
            move.Target.transform.localPosition = Vector3.Lerp(move.From, move.To, t);
        }
    }

    internal static void Reset() => moves.Clear();
}
