/*
 * Drives a crane from three scrollbars centred on 0.5. One turns the body, one moves the trolley
 * along local z between 10 and 274, and one lengthens or shortens the cord. Neutral recentres the
 * first two, and button presses play the crane sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class PortCraneHandler : MonoBehaviour {

    public Transform FullBody, Slider, cord;
    public Scrollbar Scroll_Fullbody, Scroll_Scroller, Scroll_Cord;
    public AudioSource a_s;
    public AudioClip crane_sound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        if (Scroll_Fullbody.value < 0.5f)
        {
            // Speed grows as the bar leaves centre: 0 gives 30 degrees a second one way, 1 gives
            // 30 the other way, and 0.4 gives 18.
            FullBody.Rotate(0f, (Time.deltaTime * 30f) * ((1 - Scroll_Fullbody.value)), 0f);
        }
        else if (Scroll_Fullbody.value > 0.5f)
        {
            FullBody.Rotate(0, (-Time.deltaTime * 30f) * (Scroll_Fullbody.value), 0f);
        }

        if (Scroll_Scroller.value > 0.5f)
        {
            // Steps are per frame, not scaled by time: at 1 the trolley moves 1.1 units a frame.
            // The limit is checked before each step, so it can pass 274 by up to one step.
            if (Slider.transform.localPosition.z < 274)
                Slider.transform.localPosition = new Vector3(Slider.transform.localPosition.x, Slider.transform.localPosition.y, Slider.transform.localPosition.z + (Scroll_Scroller.value + 0.1f));
        }

        if (Scroll_Scroller.value < 0.5f)
        {
            if (Slider.transform.localPosition.z > 10)
                Slider.transform.localPosition = new Vector3(Slider.transform.localPosition.x, Slider.transform.localPosition.y, Slider.transform.localPosition.z - (1 - Scroll_Scroller.value+0.1f));
        }

        if (Scroll_Cord.value > 0.5f)
        {
            // The cord grows by 0.6 while under 2.2, so from 1.9 it ends at 2.5. Child 1 is set to
            // 0.5 in y while growing and back to 1 while shrinking.
            if (cord.transform.localScale.y < 2.2f)
            {
                cord.transform.localScale = new Vector3(cord.transform.localScale.x, cord.transform.localScale.y + 0.6f, cord.transform.localScale.z);
                cord.GetChild(1).localScale = new Vector3(cord.GetChild(1).localScale.x, 0.5f, cord.GetChild(1).localScale.z);
            }
        }

        if (Scroll_Cord.value < 0.5f)
        {
            if (cord.transform.localScale.y > 1.3f)
            {
                cord.transform.localScale = new Vector3(cord.transform.localScale.x, cord.transform.localScale.y - 0.5f, cord.transform.localScale.z);
                cord.GetChild(1).localScale = new Vector3(cord.GetChild(1).localScale.x, 1f, cord.GetChild(1).localScale.z);
            }
        }
    }

    public void Neutral()
    {
        Scroll_Fullbody.value = 0.5f;
        Scroll_Scroller.value = 0.5f;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("container"))
        {
            Debug.Log("entered in trigger");
        }
    }

    public void onButtonDown()
    {
        a_s.PlayOneShot(crane_sound);
    }
}
