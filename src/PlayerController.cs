/*
 * Holds a single public flag, Outside, which starts out true.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public bool Outside = true;
}
