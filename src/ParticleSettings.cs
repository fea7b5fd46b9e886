/*
 * Each DecreaseParticles call shrinks a set of fire emitters. Once the second emitter's maxSize
 * reaches 0, it reports game over code 2 once and hides the water and its button.
 */
using UnityEngine;

public class ParticleSettings : MonoBehaviour {

    public ParticleEmitter[] Pe;
    public GameObject water;
    public GameObject waterBtn;
    bool fireFinished;
	// Use this for initialization


    void Start()
    {
        fireFinished = true;
    }


	void Update () {

        if (Pe[1].maxSize <= 0f && fireFinished)
        {
            Debug.Log("fire finished");
            fireFinished = false;
            GameObject.FindGameObjectWithTag("Uicamera").SendMessage("GameOverMessage", 2);
            water.SetActive(false);
            waterBtn.SetActive(false);
        }
	}

    public void DecreaseParticles()
    {
        foreach (ParticleEmitter P in Pe)
        {
            // At 0.009 per call, a maxSize of 0.9 reaches 0 after about 100 calls.
            P.maxSize -= 0.009f ;
            P.minSize -= 0.009f ;
        }
    }
}
