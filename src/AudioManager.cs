using UnityEngine;

/// <summary>
/// Plays the person-hit clip on the assigned source.
/// </summary>
public class AudioManager : MonoBehaviour {

    public AudioSource source;
    public AudioClip PersonHit;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void personHitSound()
    {
        source.PlayOneShot(PersonHit);
    }
}
