/*
 * Tracks the current level, its red balls left and the furthest level reached, and ends a level on
 * its last red ball or a skip with the end sound, an ad and the next load.
 */
using System;
using UnityEngine;

public class Levels : MonoBehaviour
{
    public Ball mBall;
    public int[] mRedBalls;
    public int SkipCount;

    public event Action OnLoadLevel;

    public int CurrentLevel { get; private set; }
    public int LeftRedBalls { get; private set; }

    int mReachedLevel;

    public bool IsFirstLevel => CurrentLevel == 0;
    /// <summary>
    /// This compares with the furthest level reached, not the level count: after clearing index 0
    /// it is 1.
    /// </summary>
    public bool IsLastLevel => CurrentLevel == mReachedLevel;

    void Start() => LoadLevel(0);

    public void LoadNextLevel() => LoadLevel(CurrentLevel + 1);
    public void LoadPrevLevel() => LoadLevel(CurrentLevel - 1);

    public void PopRedBall()
    {
        // The check for more than zero stops pops at zero, so the count never goes negative.
        if (LeftRedBalls > 0 && --LeftRedBalls == 0)
            EndLevel();
    }

    public void UseSkip()
    {
        if (SkipCount > 0)
        {
            SkipCount--;
            EndLevel();
        }
    }

    void EndLevel()
    {
        LevelEndAudio.OnEndLevel();
        WatchVideo.Instance.Show();
        // Math.Max keeps the furthest level when an earlier one is replayed.
        mReachedLevel = Math.Max(mReachedLevel, CurrentLevel + 1);
        LoadNextLevel();
    }

    void LoadLevel(int aLevel)
    {
        CurrentLevel = aLevel;
        // Indexes past the array get 0 red balls, so no pop can end them.
        LeftRedBalls = aLevel < mRedBalls.Length ? mRedBalls[aLevel] : 0;
        mBall.State = Ball.BallState.Idle;
        OnLoadLevel?.Invoke();
    }
}
