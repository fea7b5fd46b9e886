using UnityEngine;

public class ObjectShake : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        transform.localPosition = new Vector3(Mathf.Sin(Time.time * 0.09f), transform.localPosition.y, transform.localPosition.z);
        
    }
}
