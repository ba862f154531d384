// Stand-in for the GameFrame engine's helpers (the engine is not on any registry).
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using GameFrame.Nodes;

namespace GameFrame
{
    /// <summary>A point of a path: its value, and its distance from the previous point.</summary>
    public class GuidedPoint
    {
        public float Value, Distance, Ease, Angle;

        public GuidedPoint(float value, float distance, float ease, float angle)
        {
            Value = value;
            Distance = distance;
            Ease = ease;
            Angle = angle;
        }
    }

    public static class Tool
    {
        static Random Random = new Random();

        public static float TweenValues(float from, float to, float current, float limit)
        {
            return from + (to - from) * (current / limit);
        }

        public static int Get_RandomNum(int min, int max)
        {
            return Random.Next(min, max + 1);
        }

        public static float GetPercent(float amount, float total)
        {
            return amount / total;
        }

        public static float GetMilliseconds(TimeSpan time)
        {
            return (float)time.TotalMilliseconds;
        }

        /// <summary>The value along the points for t in 0..1, linear between points.</summary>
        public static float Path(float t, GuidedPoint[] points)
        {
            float total = 0;
            foreach (GuidedPoint point in points)
                total += point.Distance;

            float at = t * total, start = 0;
            for (int a = 1; a < points.Length; a++)
            {
                float end = start + points[a].Distance;
                if (at <= end)
                    return TweenValues(points[a - 1].Value, points[a].Value, at - start, Math.Max(points[a].Distance, 1e-6f));
                start = end;
            }
            return points[points.Length - 1].Value;
        }

        public static void Dispose(Layer layer)
        {
            layer.Frames.Clear();
        }
    }

    public static class SoundEffectExtensions
    {
        public static void Play(this SoundEffect sound, float volume)
        {
            sound.Play(MathHelper.Clamp(volume, 0, 1), 0, 0);
        }
    }
}
