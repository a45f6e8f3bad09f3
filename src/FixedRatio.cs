/*
 * Sets the main camera's viewport once at Start so the game keeps a fixed aspect ratio. The
 * screen's width-to-height ratio is turned into text and cut to four characters, then matched
 * against a set of known ratios. Each match sets a hard-coded viewport size, with the offset
 * derived from the screen ratio against a 9:16 portrait or 16:9 landscape target. If no ratio
 * matches, the camera rect is left unchanged, and it is not recomputed afterwards.
 */
using UnityEngine;

public class FixedRatio : MonoBehaviour
{

    private float targetWidth;
    private float targetHeight;

    public Camera mainCamera;

    void Start()
    {
        ComputeSize();
    }

    void ComputeSize()
    {
        targetHeight = Screen.height;
        targetWidth = Screen.width;
        // Narrower than tall means portrait; everything else, including square screens, takes the
        // landscape branch.
        if (targetWidth < targetHeight)
        {
            string a = (180f / 270f).ToString();
            string b = (300f / 480f).ToString();
            string c = (270f / 480f).ToString();
            string d = (360f / 480f).ToString();
            string o = (300f / 512f).ToString();
            string x = (360f / 600f).ToString();
            string s = "0.74";
            string t = "0.59";

            // All these portrait strings are at least four characters long, so they are cut
            // unguarded. The ratio "0.6" is only three characters, so x needs the length check.
            a = a.Substring(0, 4);
            b = b.Substring(0, 4);
            c = c.Substring(0, 4);
            d = d.Substring(0, 4);
            o = o.Substring(0, 4);
            if (x.Length > 3)
                x = x.Substring(0, 4);

            float targetAspectRatioPotrait = 9f / 16f;
            float ratio = ((targetWidth / targetHeight) / targetAspectRatioPotrait);
            string ss = (targetWidth / targetHeight).ToString();
            if (ss.Length > 3)
                ss = ss.Substring(0, 4);
            // The horizontal offset is half of how far the screen ratio exceeds 9:16. For example,
            // a 0.75 screen gives 0.75 / 0.5625 = 1.333, so the offset is 0.1667.
            float cameraWidth = (ratio - 1) / 2;

            // For example, 1080 × 1920 gives "0.5625", cut to "0.56", which matches c. The ratio
            // is 1, so the offset is 0 and the rect is (0, 0, 0.99, 1).
            if (ss.Equals(a))
            {
                //180/270 = 0.6666667
                mainCamera.rect = new Rect(cameraWidth, 0f, 0.84f, 1);
            }
            else if (ss.Equals(b))
            {
                //300/480 = 0.625
                mainCamera.rect = new Rect(cameraWidth, 0f, 0.89f, 1);
            }
            else if (ss.Equals(c))
            {
                //270/480 = 0.5625
                mainCamera.rect = new Rect(cameraWidth, 0f, 0.99f, 1);
            }
            else if (ss.Equals(d) || ss.Equals(s))
            {
                //360/480 = 0.75
                //375/500 = 0.75
                mainCamera.rect = new Rect(cameraWidth, 0f, 0.75f, 1);
                //case for 640*853
            }
            else if (ss.Equals(o))
            {
                //300/512 = 0.5859375
                mainCamera.rect = new Rect(cameraWidth, 0f, 0.95f, 1);
            }
            else if (ss.Equals(x)|| ss.Equals(t))
            {
                //360/600 = 0.6
                mainCamera.rect = new Rect(cameraWidth, 0f, 0.93f, 1);
            }
        }
        else
        {
            string a = (270f / 180f).ToString();
            string b = (320f / 200f).ToString();
            string c = (320f / 180f).ToString();
            string d = (320f / 240f).ToString();
            string o = (640f / 375f).ToString();
            string x = (320f / 192f).ToString();
            string s = "1.59";
            string t = "1.50";
            float targetAspectRatioLandscape = 320f / 180f;

            float ratio = ((targetWidth / targetHeight) / targetAspectRatioLandscape);
            if (a.Length > 3)
                a = a.Substring(0, 4);
            if (b.Length > 3)
                b = b.Substring(0, 4);
            if (c.Length > 3)
                c = c.Substring(0, 4);
            if (d.Length > 3)
                d = d.Substring(0, 4);
            if (o.Length > 3)
                o = o.Substring(0, 4);
            if (x.Length > 3)
                x = x.Substring(0, 4);
            string ss = (targetWidth / targetHeight).ToString();
            if (ss.Length > 3)
                ss = ss.Substring(0, 4);
            // The vertical offset is half of how far the screen falls short of 16:9. For example,
            // 1280 × 800 is "1.6" (three characters, so uncut) and matches b. The ratio is 0.9, so
            // the rect is (0, 0.05, 1, 0.9).
            float cameraWidth = (1 - ratio) / 2;
            // For 270/180 the text is "1.5" and stays uncut, so a matches exact 1.5 screens, while
            // t catches ratios such as 1.502 that cut to "1.50".
            if (ss.Equals(a) || ss.Equals(t))
            {
                //270/180=1.5
                mainCamera.rect = new Rect(0, cameraWidth, 1, 0.845f);
            }
            else if (ss.Equals(b) || ss.Equals(s))
            {
                //320/200 = 1.6
                mainCamera.rect = new Rect(0, cameraWidth, 1, 0.9f);
            }
            else if (ss.Equals(c))
            {
                //320/180 = 1.7777778
                mainCamera.rect = new Rect(0, cameraWidth, 1, 1);
            }
            else if (ss.Equals(d))
            {
                //320/240 = 1.3333334
                mainCamera.rect = new Rect(0, cameraWidth, 1, 0.745f);
            }
            else if (ss.Equals(o))
            {
                //640/375 = 1.7066667
                mainCamera.rect = new Rect(0, cameraWidth, 1, 0.95f);
            }
            else if (ss.Equals(x))
            {
                //320/192 = 1.6666666
                mainCamera.rect = new Rect(0, cameraWidth, 1, 0.94f);
            }
        }
    }

    void Update()
    {

    }
}
