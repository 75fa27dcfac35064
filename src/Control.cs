/*
 * Drives the level screen's UI. Each frame it copies the skip count, remaining red balls and level
 * number from mLevels into texts, and it routes button clicks to mLevels, the pause and skip
 * dialogs, and the remove-ads purchase. Music pauses while mShowedAd is set by OnWatchStart.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class Control : MonoBehaviour
{
    public Levels mLevels;
    public Text mLeftRedBallsText;
    public Text mLevelText;
    public Text mFaceLevelText;
    public Text mSkipCountText;

    public Button mNextButton;
    public Button mPrevButton;
    public Button mRemoveAdsButton;
    public Button mSkipButton;

    public AudioSource mLoopAudio;

    public Dialog mPauseDialog;
    public Dialog mSkipDialog;

    bool mShowedAd = false;

    private void Awake()
    {
        // Runs after each level load to refresh the buttons; skip is enabled only when IsLastLevel
        // holds and CurrentLevel is below 74.
        mLevels.OnLoadLevel += () => 
        {
            mNextButton.interactable = !mLevels.IsLastLevel;
            mPrevButton.interactable = !mLevels.IsFirstLevel;
            mSkipButton.interactable = mLevels.IsLastLevel && mLevels.CurrentLevel < 74;
        };
    }

    void Start()
    {
        mRemoveAdsButton.gameObject.SetActive(WatchVideo.Instance.ShowAd);
        WatchVideo.Instance.SetListener(gameObject);

        Purchaser.Instance.OnPurchase.AddListener(OnPurchase);

        if(Settings.Music)
        {
            mLoopAudio.Play();
        }
    }

    private void OnDestroy()
    {
        // RemoveAllListeners clears every listener on the shared OnPurchase event, not only this
        // object's.
        Purchaser.Instance.OnPurchase.RemoveAllListeners();
    }

    void Update()
    {
        mSkipCountText.text = mLevels.SkipCount.ToString();
        mLeftRedBallsText.text = mLevels.LeftRedBalls.ToString();
        mLevelText.text = "L E V E L  "+Math.Min(mLevels.CurrentLevel+1, 75).ToString()+ " / 75";

        // CurrentLevel 75 is one past the last level, shown as completed; the top text stays at
        // "75 / 75".
        if (mLevels.CurrentLevel == 75)
        {
            mFaceLevelText.text = "C O M P L E T E D";
        }
        else
        {
            // CurrentLevel is zero-based, so index 0 shows as level 1.
            mFaceLevelText.text = "L E V E L   "+ (mLevels.CurrentLevel+1).ToString();
        }

        if(Settings.Music)
        {
            // Pause and UnPause keep the track position, so the music resumes where the ad
            // interrupted it.
            if (mShowedAd && mLoopAudio.isPlaying)
            {
                mLoopAudio.Pause();
            }

            if (!mShowedAd && !mLoopAudio.isPlaying)
            {
                mLoopAudio.UnPause();
            }
        }
    }

    public void OnClickPause()
    {
        ClickAudio.OnClick();

        // A timeScale of 0 freezes time-scaled updates while the dialog is up; the callback passed
        // to Show sets it back to 1.
        Time.timeScale = 0;
        mPauseDialog.Show(() => Time.timeScale = 1);
    }

    public void OnClickNextLevel()
    {
        if (!CanClickNextPrev)
            return;

        ClickAudio.OnClick();
        mLevels.LoadNextLevel();
    }
    
    public void OnClickPrevLevel()
    {
        if (!CanClickNextPrev)
            return;

        ClickAudio.OnClick();
        mLevels.LoadPrevLevel();
    }
    
    public void OnClickRemoveAds()
    {
        ClickAudio.OnClick();
        Purchaser.Instance.BuyRemoveAds();
    }

    public void OnClickSkip()
    {
        // Only the IsLastLevel check is repeated here; the CurrentLevel below 74 limit applies
        // only to the button's interactable state.
        if (!mLevels.IsLastLevel)
            return;

        ClickAudio.OnClick();
        Time.timeScale = 0;
        mSkipDialog.Show(() => Time.timeScale = 1);
    }

    void OnPurchase(PurchaseEventArgs aArgs)
    {
        // Only the remove-ads product hides the button and turns ads off in WatchVideo.
        if(aArgs.purchasedProduct.definition.id.Equals(Purchaser.PRODUCT_REMOVE_ADS))
        {
            mRemoveAdsButton.gameObject.SetActive(false);
            WatchVideo.Instance.RemoveAd();
        }
    }

    public void OnWatchStart()
    {
        mShowedAd = true;
    }

    public void OnWatchEnd()
    {
        mShowedAd = false;
    }

    /// <summary>
    /// Level switching is allowed only while the ball is Idle, Portal or Star.
    /// </summary>
    bool CanClickNextPrev
    {
        get { return mLevels.mBall.State == Ball.BallState.Idle || mLevels.mBall.State == Ball.BallState.Portal || mLevels.mBall.State == Ball.BallState.Star; }
    }
}
