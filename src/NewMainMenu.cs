/*
 * Runs the main menu: Play loads scene 1, and Feedback opens an Android e-mail activity. A counter
 * in PlayerPrefs decides whether a rate-us dialog appears, and the other buttons are disabled
 * while it is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewMainMenu : MonoBehaviour
{

    public GameObject rateUsDialoge;
    public GameObject Play, Feedback, moreApps;

    void Start()
    {
        ShowDailoge();
        if (Application.platform == RuntimePlatform.Android)
        {
        }
    }
    void OnApplicationQuit()
    {
    }


    #region methods


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && (Application.platform == RuntimePlatform.Android))
        {
        }
    }

    public void PlayButton()
    {
        Application.LoadLevel(1);
    }


    void ShowDailoge()
    {
        // Since rateus is an int, only a stored 2 passes this test; it shows the dialog and resets
        // the counter to 0, and the 3 stored by LikeUS never passes it.
        if (PlayerPrefs.GetInt("rateus") > 1 && PlayerPrefs.GetInt("rateus") < 3)
        {
            rateUsDialoge.SetActive(true);
            Active(false);
            PlayerPrefs.SetInt("rateus", 0);
        }
        else if (PlayerPrefs.GetInt("rateus") == 2)
        {
            PlayerPrefs.SetInt("rateus", 0);
        }
    }

    public void FeedBack()
    {
        AndroidJavaClass activity = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
        activity.CallStatic<AndroidJavaObject>("instance");
    }

    public void LikeUS()
    {
        PlayerPrefs.SetInt("rateus", 3);
        rateUsDialoge.SetActive(false);
        Active(true);
    }

    public void Dissmiss()
    {
        rateUsDialoge.SetActive(false);
        Active(true);

    }
   
    public void MoreApps()
    {

    }

    #endregion



    /// <summary>
    /// Sets interactable on the Play, Feedback and more-apps buttons so they can't be pressed while
    /// the dialog is open.
    /// </summary>
    private void Active(bool interactable)
    {
        Play.GetComponent<Button>().interactable = interactable;
        Feedback.GetComponent<Button>().interactable = interactable;
        moreApps.GetComponent<Button>().interactable = interactable;
    }
}
