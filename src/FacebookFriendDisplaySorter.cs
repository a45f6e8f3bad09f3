using UnityEngine;

/// <summary>
/// Spreads one row of up to three friend portraits apart when one is tapped and puts them back on a
/// second tap or on Close.
/// </summary>
public class FacebookFriendDisplaySorter : MonoBehaviour
{

    private static FacebookFriendDisplaySorter _instance;
    public static FacebookFriendDisplaySorter instance
    {
        get
        {
            // Falls back to a scene search when Awake has not yet run; stays null if none is in
            // the scene.
            if (_instance == null)
                _instance = FindObjectOfType<FacebookFriendDisplaySorter>();

            return _instance;
        }
    }

    /// <summary>
    /// Treated as rows of maxFriendsToDisplay, so its length should be a multiple of three and
    /// match fbFriendBgLabel.
    /// </summary>
    public Transform[] fbFriends;       //list of items to be arranged horizonatally on a line
    public Transform[] fbFriendBgLabel;     //the label object to be spread out a long the item as they move away from its original position

    public float offset;                //the offset of items as they are arrange horizontally

    [HideInInspector]
    public int currentIndex = 0;            //index of current tapped item when sorting

    Vector3[] startPos;                 //array to save the current items position before sorting

    public GameObject bgImg;                  //the bg image shown behind the items while they are sorted

    public bool isSort;                 //bool to know a sort has occured

    int prevIndex = 0;

    private int numberOfFriendsActive = 0;

    /// <summary>
    /// Row size; with three items, a tap on index 4 selects indices 3 to 5.
    /// </summary>
    private int maxFriendsToDisplay = 3;


    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }


    void Start()
    {
        // Home positions are captured once, so moving the icons later in the editor or at runtime
        // does not change where they return to.
        startPos = new Vector3[fbFriends.Length];
        for (int i = 0; i < fbFriends.Length; i++)
        {
            startPos[i] = fbFriends[i].localPosition;
            if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState)
            {
                startPos[i] = new Vector3(startPos[i].x, startPos[i].y, startPos[i].z);
            }
        }
    }


    void Update()
    {

    }


    /// <summary>
    /// If any of the facebook icon is tapped then sort the icon away from the current items true position
    /// </summary>
    /// <param name="index">Index.</param>
    public void OnTapFbFriendPicture(int index)
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

        currentIndex = index;
        //reset all positions before sorting
        for (int i = 0; i < fbFriends.Length; i++)
        {
            fbFriendBgLabel[i].gameObject.SetActive(false);
            // Returns every portrait to its home position first so offsets are never stacked onto
            // an already spread layout.
            fbFriends[i].localPosition = startPos[i];
        }

        // Integer division rounds down to the start of the row: index 5 gives (5/3)*3 = 3.
        int row = (index / maxFriendsToDisplay) * maxFriendsToDisplay;

        numberOfFriendsActive = 0;

        for (int i = row; i < row + maxFriendsToDisplay; i++)
        {
            if (fbFriends[i].gameObject.activeSelf)
            {
                numberOfFriendsActive++;
            }
        }

        // Taps alternate: the first spreads the row, the next one restores it.
        if (isSort == false)
        {
            isSort = true;

            bgImg.SetActive(true);

            // Begins at -1 and rises by one per slot, giving -1, 0, 1 across the row.
            int dirKey = -1;
            for (int i = row; i < row + maxFriendsToDisplay; i++)
            {
                if (numberOfFriendsActive > 1)
                {
                    switch (numberOfFriendsActive)
                    {
                        // With three active items at offset 100, x shifts by -80, +20 and +120, so
                        // the whole row also moves right by 20.
                        case 3:
                            {
                                // move away from the current index
                                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                                {
                                    fbFriends[i].localPosition = new Vector3(fbFriends[i].localPosition.x + offset * dirKey + 20.0f, fbFriends[i].localPosition.y + 15.0f, fbFriends[i].localPosition.z);
                                    fbFriends[i].eulerAngles = new Vector3(fbFriends[i].localRotation.x, fbFriends[i].localRotation.y, 0);
                                }
                                else
                                {
                                    fbFriends[i].localPosition = new Vector3(fbFriends[i].localPosition.x + offset * dirKey + 20.0f, fbFriends[i].localPosition.y, fbFriends[i].localPosition.z);
                                    fbFriends[i].eulerAngles = new Vector3(fbFriends[i].localRotation.x, fbFriends[i].localRotation.y, 0);
                                }
                            }
                            break;
                        // With two active items dirKey is reset from 1 to -1, so the third slot
                        // moves like the first.
                        case 2:
                            {
                                // move away from the current index
                                if (dirKey == 1)
                                {
                                    dirKey = -1;
                                }

                                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                                {
                                    fbFriends[i].localPosition = new Vector3(fbFriends[i].localPosition.x - offset * dirKey, fbFriends[i].localPosition.y + 15.0f, fbFriends[i].localPosition.z);
                                    fbFriends[i].eulerAngles = new Vector3(fbFriends[i].localRotation.x, fbFriends[i].localRotation.y, 0);
                                }
                                else
                                {
                                    fbFriends[i].localPosition = new Vector3(fbFriends[i].localPosition.x - offset * dirKey, fbFriends[i].localPosition.y, fbFriends[i].localPosition.z);
                                    fbFriends[i].eulerAngles = new Vector3(fbFriends[i].localRotation.x, fbFriends[i].localRotation.y, 0);

                                }
                            }
                            break;

                    }
                }
                // Labels are shown for every slot in the row, including inactive items.
                fbFriendBgLabel[i].gameObject.SetActive(true);
                dirKey++;

            }
        }
        else
        {
            ReSet(currentIndex);
        }
    }


    /// <summary>
    /// reset the items back to their original positions
    /// </summary>
    /// <param name="index">Index.</param>
    public void ReSet(int index)
    {
        // Uses the same row rounding as OnTapFbFriendPicture, so it restores the row that was
        // spread.
        int row = (index / maxFriendsToDisplay) * maxFriendsToDisplay;
        int rotKey = 2;
        for (int i = row; i < row + maxFriendsToDisplay; i++)
        {
            fbFriendBgLabel[i].gameObject.SetActive(false);
            //reset items to start position
            if (numberOfFriendsActive > 1)
            {
                fbFriends[i].localPosition = startPos[i];
                // Adds a z tilt of 10, 5, then 0 to the row's three slots left to right.
                fbFriends[i].eulerAngles = new Vector3(fbFriends[i].localRotation.x, fbFriends[i].localRotation.y, fbFriends[i].localRotation.z + rotKey * 5);
                rotKey--;
            }
        }
        // Cleared even when nothing moved, so the next tap spreads the row again.
        isSort = false;
    }


    /// <summary>
    /// Close the facebook icons and bring them back to there original positions
    /// </summary>
    public void Close()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        ReSet(currentIndex);
        bgImg.SetActive(false);
    }
}
