// Stand-in for Dreamteck Splines (a Unity asset): a spline through points in world space, and a
// follower that rides it at a speed, facing along it, and calls the triggers it passes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Dreamteck.Splines
{
    public class SplineComputer : MonoBehaviour
    {
        public Vector3[] points;

        internal float length
        {
            get
            {
                float sum = 0;
                for (int i = 1; i < points.Length; i++)
                    sum += (points[i] - points[i - 1]).magnitude;
                return sum;
            }
        }

        // The position at a percent of the length, and the direction there.
        internal Vector3 Evaluate(double percent, out Vector3 direction)
        {
            float left = (float)percent * length;
            int i = 1;
            for (; i < points.Length - 1; i++)
            {
                float segment = (points[i] - points[i - 1]).magnitude;
                if (left <= segment)
                    break;
                left -= segment;
            }
            direction = (points[i] - points[i - 1]).normalized;
            return points[i - 1] + direction * left;
        }
    }

    public class Trigger
    {
        public enum Type { Forward }
    }

    public class SplineFollower : MonoBehaviour
    {
        public SplineComputer computer;
        public float followSpeed;
        double percent;
        readonly List<(UnityAction action, double percent)> triggers = new List<(UnityAction, double)>();

        void Update()
        {
            if (computer == null || percent >= 1)
                return;
            double from = percent;
            percent = Math.Min(1, percent + followSpeed * Time.deltaTime / computer.length);
            transform.position = computer.Evaluate(percent, out Vector3 direction);
            transform.rotation = Quaternion.LookRotation(direction);
            foreach (var trigger in triggers.ToArray())
                if (from < trigger.percent && percent >= trigger.percent)
                    trigger.action();
        }

        public void ResetPos() => percent = 0;

        // Only forward triggers exist here: the action runs once the follower passes percent moving forward.
        public void AddTrigger(UnityAction action, double percent, Trigger.Type type) => triggers.Add((action, percent));
    }
}
