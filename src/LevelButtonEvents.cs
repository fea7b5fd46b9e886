/*
 * Swaps button images for pointer hover states. Each "Stay" method puts the alternate sprite on a
 * button's Image, and the matching "Exit" method restores the normal one. The Select and Back
 * buttons each have their own sprite pair, and the ten level buttons share two arrays indexed by
 * level. Only the sprite last assigned is kept, so Stay and Exit can be called in any order.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelButtonEvents : MonoBehaviour
{
	public GameObject Back;
	public Sprite backSprite;

	public Sprite backSprite2;

	public GameObject Select;
	public Sprite selectSprite;
	public Sprite selectSprite2;

	/// <summary>
	/// Level buttons in order, with the first level at index 0. Each entry must carry an Image
	/// component. The handlers below use fixed indexes up to 9, so the array needs at least ten
	/// entries.
	/// </summary>
	public GameObject[] levels;

	/// <summary>
	/// Normal sprites, indexed like levels, with btnSprite2 holding the hover sprites. Both arrays
	/// need an entry at every index from 0 to 9, or the matching handler throws
	/// IndexOutOfRangeException.
	/// </summary>
	public Sprite[] btnSprite;
		public Sprite[] btnSprite2;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	//select button 
	public void SelectBtnStay ()
	{

		Select.GetComponent<Image> ().sprite = selectSprite2;
	}
	//select botton exit
	public void SelectBtnExit ()
	{

		Select.GetComponent<Image> ().sprite = selectSprite;
	}
	//back button
	public void BackBtnStay ()
	{

		Back.GetComponent<Image> ().sprite = backSprite2;
	}
	//back button exot
	public void BackBtnExit ()
	{
		Back.GetComponent<Image> ().sprite = backSprite;
	}
	//level Buttons stay and exit
	public void level_OneClickStay ()
	{

		// Level one uses index 0 and each later handler adds one, so level_TenClickStay uses index
		// 9.
		levels [0].GetComponent<Image> ().sprite = btnSprite2 [0];
	}
	public void level_TwoClickStay ()
	{

		levels [1].GetComponent<Image> ().sprite = btnSprite2 [1];
	}
	public void level_ThreeClickStay ()
	{

		levels [2].GetComponent<Image> ().sprite = btnSprite2 [2];
	}
	public void level_FourClickStay ()
	{

		levels [3].GetComponent<Image> ().sprite = btnSprite2 [3];
	}
	public void level_FiveClickStay ()
	{

		levels [4].GetComponent<Image> ().sprite = btnSprite2 [4];
	}
	public void level_SixClickStay ()
	{

		levels [5].GetComponent<Image> ().sprite = btnSprite2 [5];
	}
	public void level_SevenClickStay ()
	{

		levels [6].GetComponent<Image> ().sprite = btnSprite2 [6];
	}
	public void level_EightClickStay ()
	{

		levels [7].GetComponent<Image> ().sprite = btnSprite2 [7];
	}
	public void level_NineClickStay ()
	{

		levels [8].GetComponent<Image> ().sprite = btnSprite2 [8];
	}
	public void level_TenClickStay ()
	{

		levels [9].GetComponent<Image> ().sprite = btnSprite2 [9];
	}

	public void level_OneClickExit ()
	{

		levels [0].GetComponent<Image> ().sprite = btnSprite [0];
	}
	public void level_TwoClickExit ()
	{

		levels [1].GetComponent<Image> ().sprite = btnSprite [1];
	}
	public void level_ThreeClickExit ()
	{

		levels [2].GetComponent<Image> ().sprite = btnSprite [2];
	}
	public void level_FourClickExit ()
	{
		levels [3].GetComponent<Image> ().sprite = btnSprite [3];
	}
	public void level_FiveClickExit ()
	{
		levels [4].GetComponent<Image> ().sprite = btnSprite [4];
	}
	public void level_SixClickExit ()
	{
		levels [5].GetComponent<Image> ().sprite = btnSprite [5];
	}
	public void level_SevenClickExit ()
	{
		levels [6].GetComponent<Image> ().sprite = btnSprite [6];
	}
	public void level_EightClickExit ()
	{

		levels [7].GetComponent<Image> ().sprite = btnSprite [7];
	}
	public void level_NineClickExit ()
	{

		levels [8].GetComponent<Image> ().sprite = btnSprite [8];
	}
	public void level_TenClickExit ()
	{

		levels [9].GetComponent<Image> ().sprite = btnSprite [9];
	}
}
