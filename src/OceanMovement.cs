using UnityEngine;

/// <summary>
/// Scrolls the texture horizontally at a speed shared through the static Speed field.
/// </summary>
public class OceanMovement : MonoBehaviour {

    public float UserSpeed = 1f;
    public static float Speed = 0f;

    // Use this for initialization
    void Start()
    {
        // The last instance to run Start sets Speed for every ocean.
        Speed = UserSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        float off = Time.time * Speed;

        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(off, 0);
    }
}
