/*
 * Declares two void delegate types that take no parameters.
 */
using UnityEngine;
namespace Dreamteck.Splines
{
    public delegate void SplineReachHandler();
    public delegate void EmptySplineHandler();
}
