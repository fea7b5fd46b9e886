 /*
  * Forces landscape-left orientation, then stretches a sprite's x scale and x position by the
  * screen's aspect ratio relative to an 800 by 480 layout; MultiScaleX applies the same position
  * rule to any object.
  */
 using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {

  
    public float x;
    public float y;
    private SpriteRenderer render;
    // Use this for initialization
    void Start () {

        Screen.orientation = ScreenOrientation.LandscapeLeft;
        render = gameObject.GetComponent<SpriteRenderer>();

        Vector3 renderScreenRatio = Camera.main.WorldToScreenPoint(render.transform.localScale);

        float pw = Screen.width;
        float ph = Screen.height;

        float multixwidth = gameObject.transform.localScale.x;
        float multiyheight = gameObject.transform.localScale.y;

       

        float xt = multixwidth * 480f / 800f * ph/pw;

        float yt = multixwidth * 480f / 800f * pw/ph;

        float xs = multixwidth * 800f / 480f * pw/ph;

        float ys = multixwidth * 800f / 480f * ph/pw;

        float y_xt = multiyheight * 480f / 800f * ph / pw;

        float y_yt = multiyheight * 480f / 800f * pw / ph;

        float y_xs = multiyheight * 800f / 480f * pw / ph;

        float y_ys = multiyheight * 800f / 480f * ph / pw;

        // Only the x scale changes, to multixwidth times 0.6 times width over height: on 800 by
        // 480 the factor is 1, and on 1920 by 1080 it is about 1.067.
        gameObject.transform.localScale = new Vector3(yt, gameObject.transform.localScale.y, gameObject.transform.localScale.z);

        float localx = gameObject.transform.localPosition.x;
        // Position x uses the same factor, so an object at x 5 moves to about 5.33 on a 1920 by
        // 1080 screen.
        float sx = localx * 480f / 800f * pw / ph;

        gameObject.transform.localPosition = new Vector3(sx, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
    }

    public static void MultiScaleX(GameObject obj)
    {
        float localx = obj.transform.localPosition.x;
        float sx = localx * 480f / 800f * Screen.width / Screen.height;

        obj.transform.localPosition = new Vector3(sx, obj.transform.localPosition.y, obj.transform.localPosition.z);
    }

}
