using UnityEngine;

public class ObjectShake : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Time.deltaTime is near zero, so x stays close to 0 each frame.
        transform.localPosition = new Vector3(Mathf.Sin(Time.deltaTime * 0.09f), transform.localPosition.y, transform.localPosition.z);
        
    }
}
