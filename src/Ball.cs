/*
 * Holds the ball's state, which Levels resets to Idle on every load.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public enum BallState
    {
        Idle,
        Flying,
        Portal,
        Star
    }

    public BallState State;
}
