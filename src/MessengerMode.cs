/*
 * Declares MessengerMode, an enum with two members; the file holds no other code.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public enum MessengerMode
{
    DONT_REQUIRE_LISTENER,
    REQUIRE_LISTENER
}
