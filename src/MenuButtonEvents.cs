using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Hover sprites for the main menu buttons: the sprite ending in 2 while the pointer stays, and the
/// plain one when it leaves.
/// </summary>
public class MenuButtonEvents : MonoBehaviour {
	
	public GameObject playBtn;
	public Sprite playSprite;
	public Sprite playSprite2;


	public GameObject FeedbackBtn;
	public Sprite FeedbackSprite;
	public Sprite FeedbackSprite2;

	public GameObject MoreappsBtn;
	public Sprite moreappSprite;
	public Sprite moreappSprite2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	//Play Stay and Exit picture set
	public void PlayClickStay()
	{
		playBtn.GetComponent<Image>().sprite = playSprite2;
	}
	public void PlayClickExit()
	{
		playBtn.GetComponent<Image>().sprite = playSprite;
	}
	//More Apps Stay and Exit picture set
	public void MoreappClickStay()
	{
		MoreappsBtn.GetComponent<Image>().sprite = moreappSprite2;
	}
	public void MoreappClickExit()
	{
		MoreappsBtn.GetComponent<Image>().sprite = moreappSprite;
	}
	//Feedback Stay and Exit picture set
	public void FeedbackClickStay()
	{
		FeedbackBtn.GetComponent<Image>().sprite = FeedbackSprite2;
	}
	public void FeedbackClickExit()
	{
		FeedbackBtn.GetComponent<Image>().sprite = FeedbackSprite;
	}
}
