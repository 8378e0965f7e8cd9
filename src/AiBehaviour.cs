/*
 * Holds a single public flag, Shooted, on each AI racer.
 */
using UnityEngine;

public class AiBehaviour : MonoBehaviour
{
    public bool Shooted;
}
