/*
 * Runs track selection. Start puts a lock sprite on each of the six Track objects whose number
 * exceeds the saved trackcounter, and SelectTrack accepts only unlocked tracks. Choosing one
 * stores the track on GameManager, moves its preview into place and shows a loading bar. When the
 * bar's 8-second scale tween completes, loadlevel destroys the MainMenuSound object and loads
 * scene 3.
 */
using UnityEngine;
public class SelectionScript : MonoBehaviour
{


    private GameObject progressDialog;
	public GameObject Levelback;

	public GameObject Loading;
	public GameObject tracks;
	public GameObject back;
    private int value = 1;
    private int countfor = 1;
    private int countback = 1;
    public tk2dSpriteCollectionData collection;

    // Use this for initialization
    void Start()
    {
        Loading.SetActive(false);
        Levelback.SetActive(false);
        progressDialog = GameObject.Find("ProgressDialog");
        progressDialog.SetActive(false);

        // With trackcounter 2, tracks 3 to 6 get a lock. A missing key reads as 0, which locks all
        // six.
        for (int i = 1; i <= 6; i++)
        {
            if (i > PlayerPrefs.GetInt("trackcounter", 0))
            {
                GameObject emptyGameObject = new GameObject("level_lock");
                tk2dSprite lockSprite =emptyGameObject.AddComponent<tk2dSprite>();
                lockSprite.Collection = collection;
                lockSprite.transform.parent = GameObject.Find("Track" + i).transform;
                lockSprite.SetSprite(lockSprite.Collection.GetSpriteIdByName("level_lock"));
                lockSprite.transform.localScale = new Vector3(0.5f, 0.5f, 0);
                lockSprite.transform.localPosition = new Vector3(0, 0, 0);
                lockSprite.SortingOrder = 10;
            }
        }
 if (!PlayerPrefsX.GetBool("ctss_unlock_remove_ads"))
    {
        GSSdk.Instance.ShowSequence (2);
    }

    GSSdk.Instance.LogScreen("TrackSelectionScreen");
    }

    public void SelectTrack(int trackNum)
    {
        // Uses the same test as the lock loop, so tapping a locked track does nothing.
        if (trackNum <= PlayerPrefs.GetInt("trackcounter", 0))
        {
            back.transform.parent = tracks.transform;
            tracks.SetActive(false);
            GameManager.Instance.currentLevel = trackNum;
            // The object named LevelPre plus the track number is moved to the world origin.
            GameObject.Find("LevelPre" + GameManager.Instance.currentLevel).transform.position = new Vector2(0, 0);
            Loading.SetActive(true);
            Levelback.SetActive(true);
            iTween.ScaleTo(GameObject.Find("loadingbar"), iTween.Hash("x", 1.8f, "easeType", iTween.EaseType.linear, "time", 8f, "onComplete", "loadlevel", "oncompletetarget", gameObject));
            GSSdk.Instance.LogEvent("ButtonClick", "TrackSelection", "SelectTrackBtnUp", 0);
        }
    }

    public void BackButton()
    {

        Application.LoadLevel(1);

    }

    /// <summary>
    /// Scrolls the track strip 6 units left per call, at most three times: value goes 1, -5, -11,
    /// -17. Backlevel reverses one step at a time until countfor is back at 1.
    /// </summary>
    void Nextlevel()
    {
        if (countfor <= 3)
        {
            countfor++;
            value = value - 6;
            iTween.MoveTo(GameObject.Find("Tracks"), iTween.Hash("x", value));
            Debug.Log("" + value);
        }

    }

    void Backlevel()
    {

        if (countfor >= 2)
        {
            countfor--;
            value = value + 6;
            iTween.MoveTo(GameObject.Find("Tracks"), iTween.Hash("x", value));
            Debug.Log("" + value);
        }
    }

    void loadlevel()
    {
        Destroy(GameObject.Find("MainMenuSound"));
        Application.LoadLevel(3);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // pauseStatus is not checked here, so this logs on both pause and resume.
        Debug.Log("Game is exit from Selection  scene****************************************************************");
        GSSdk.Instance.LogEvent("ExitGame", "TrackSelectionScreen", "Game is Exit", 0);
    }
}
