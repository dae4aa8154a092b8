/*
 * Wraps Google Play Games sign-in and achievements behind one shared instance. Authenticate makes
 * Play Games the active social platform and starts sign-in. Unlocks are sent at once when signed
 * in, while increments are summed locally and sent together by FlushAchievements. Unlocked ids are
 * kept for this instance's lifetime so each one is reported only once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GPAchievementManager {

    /// <summary>
    /// Created at type load; Instance always returns this same object.
    /// </summary>
    private static GPAchievementManager sInstance = new GPAchievementManager();

    public static GPAchievementManager Instance
    {
        get { return sInstance; }
    }

    private bool mAuthenticating = false;
    private string mAuthProgressMessage = "Signing in to Google Play";
    private Texture2D mScreenImage = null;

    /// <summary>
    /// Marks which ids were already reported so repeat unlocks send nothing.
    /// </summary>
    Dictionary<string, bool> mUnlockedAchievements = new Dictionary<string, bool>();
    /// <summary>
    /// Holds summed steps per achievement until they are flushed.
    /// </summary>
    Dictionary<string, int> mPendingIncrements = new Dictionary<string, int>();

    public void CaptureScreenshot()
    {
        // ReadPixels copies from the active render target, so call this after the frame has
        // rendered. The previous capture is released first.
        if (mScreenImage != null) {
            Object.Destroy(mScreenImage);
        }
        mScreenImage = new Texture2D(Screen.width, Screen.height);
        mScreenImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        mScreenImage.Apply();
        Debug.Log("Captured screen: " + mScreenImage);
    }

    public void UnlockAchievement(string achId)
    {
        // Calls made while signed out are dropped, not queued.
        if (Authenticated && !mUnlockedAchievements.ContainsKey(achId)) {
            Social.ReportProgress(achId, 100.0, (bool success) => {
            });
            // Recorded right after the report and without waiting for its result, since the
            // callback is empty.
            mUnlockedAchievements[achId] = true;
        }
    }

    public void IncrementAchievement(string achId, int steps)
    {
        if (mPendingIncrements.ContainsKey(achId)) {
            // Steps add up: 2 and then 3 for one id leave 5 pending.
            steps += mPendingIncrements[achId];
        }
        mPendingIncrements[achId] = steps;
    }

    public void FlushAchievements()
    {
        // Signed out, the pending steps stay and are sent by a later flush.
        if (Authenticated) {
            foreach (string k in mPendingIncrements.Keys) {
                // The cast needs Authenticate to have activated Play Games, or the active platform
                // is another type.
                PlayGamesPlatform gp = (PlayGamesPlatform)Social.Active;
                gp.IncrementAchievement(k, mPendingIncrements[k], (bool success) => {
                });

            }
            // Cleared after the loop so the key collection is not changed during enumeration.
            mPendingIncrements.Clear();
        }
    }

    public void Authenticate()
    {
        // The flag guards against a second sign-in while the first callback is still outstanding.
        if (Authenticated || mAuthenticating) {
            Debug.LogWarning("Ignoring repeated call to Authenticate().");
            return;
        }

        PlayGamesClientConfiguration config =
            new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        // Activate makes Play Games the Social.Active platform that the other members cast to or
        // query.
        PlayGamesPlatform.Activate();


        // Sign in to Google Play Games
        mAuthenticating = true;
        Social.localUser.Authenticate((bool success) => {
            // The flag is cleared on success and on failure alike, so Authenticate can be tried
            // again after a failure.
            mAuthenticating = false;
            if (success) {
                Debug.Log("Login successful!");
            }
            else {
                Debug.LogWarning("Failed to sign in with Google Play Games.");
            }
        });
    }

    public bool Authenticating
    {
        get { return mAuthenticating; }
    }

    public bool Authenticated
    {
        get { return Social.Active.localUser.authenticated; }
    }

    public void SignOut()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();
    }

    public string AuthProgressMessage
    {
        get { return mAuthProgressMessage; }
    }

    public void ShowAchievementsUI()
    {
        if (Authenticated) {
            Social.ShowAchievementsUI();
        }
    }
}
