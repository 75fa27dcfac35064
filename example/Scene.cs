// The start: builds the scene the Unity editor would hold, then runs a frame a typed tap.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class Scene
{
    static Control mControl;
    static Clouds mClouds;

    /// <summary>
    /// Each component gets its own new GameObject, and constructing a MonoBehaviour also enrolls it
    /// in Engine.Scripts, so it runs in every later frame.
    /// </summary>
    static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    /// <summary>
    /// No script runs while Build wires the scene, because Awake and Start first run in the frame
    /// at its end, so every field set here is ready before them; scripts left by an earlier Build
    /// stay enrolled.
    /// </summary>
    public static string Build()
    {
        Add<Purchaser>();
        Add<WatchVideo>();
        // ClickAudio looks up its AudioSource with GetComponent in Start, so the source must share
        // its object and exist before the first frame.
        Add<ClickAudio>().gameObject.AddComponent<AudioSource>();
        Add<LevelEndAudio>().gameObject.AddComponent<AudioSource>();
        mClouds = Add<Clouds>();
        mClouds.mValueY = 0.5f;
        Control c = mControl = Add<Control>();
        // Control's references, each on its own object.
        foreach (FieldInfo aField in typeof(Control).GetFields())
            aField.SetValue(c, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(aField.FieldType).Invoke(new GameObject(), null));
        // The loop above made mLevels a Levels component, which needs a ball before Start because
        // LoadLevel resets mBall.State.
        c.mLevels.mBall = Add<Ball>();
        // Red balls per level cycle 1, 2, 3: index 0 has 1, index 1 has 2 and index 3 has 1 again.
        c.mLevels.mRedBalls = Enumerable.Range(0, 75).Select(i => 1 + i % 3).ToArray();
        c.mLevels.SkipCount = 1;
        c.mPauseDialog.gameObject.SetActive(false);
        c.mSkipDialog.gameObject.SetActive(false);
        return Run("");
    }

    /// <summary>
    /// A gated tap acts only while its button is interactable or shown, and an unknown or null tap
    /// still advances one frame.
    /// </summary>
    public static string Run(string aTap)
    {
        Control c = mControl;
        // If both dialogs are open the pause dialog is used, and with none open both close and
        // useskip do nothing.
        Dialog aOpen = new[] { c.mPauseDialog, c.mSkipDialog }.FirstOrDefault(d => d.gameObject.activeSelf);
        switch (aTap)
        {
            case "next": if (c.mNextButton.interactable) c.OnClickNextLevel(); break;
            case "prev": if (c.mPrevButton.interactable) c.OnClickPrevLevel(); break;
            case "skip": if (c.mSkipButton.interactable) c.OnClickSkip(); break;
            case "removeads": if (c.mRemoveAdsButton.gameObject.activeSelf) c.OnClickRemoveAds(); break;
            case "pause": c.OnClickPause(); break;
            case "close": aOpen?.Close(); break;
            case "useskip": if (aOpen == c.mSkipDialog) { aOpen.Close(); c.mLevels.UseSkip(); } break;
            case "hit": c.mLevels.PopRedBall(); break;
            case "fly": c.mLevels.mBall.State = Ball.BallState.Flying; break;
            case "land": c.mLevels.mBall.State = Ball.BallState.Idle; break;
            case "closead": Advertisement.Close(); break;
        }
        // The step comes after the tap so Update can react before the line is read, and it lasts 0
        // seconds while timeScale is 0.
        Engine.Frame(1);
        return $"{c.mLevelText.text} | {c.mFaceLevelText.text} | red {c.mLeftRedBallsText.text} | skips {c.mSkipCountText.text} | next {c.mNextButton.interactable} prev {c.mPrevButton.interactable}"
            + $" skip {c.mSkipButton.interactable} | removeads {c.mRemoveAdsButton.gameObject.activeSelf} | music {c.mLoopAudio.isPlaying} | time {Time.timeScale} | cloud {mClouds.transform.localPosition.x:0.00},{mClouds.transform.localPosition.y:0.00}";
    }

    static void Main()
    {
        Console.WriteLine(Build());
        for (string aTap; (aTap = Console.ReadLine()) != null;)
            Console.WriteLine(Run(aTap));
    }
}
