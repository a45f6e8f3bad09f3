/*
 * Each time the object is enabled, moves it back to restartPos, using anchoredPosition for UI rect
 * transforms and localPosition otherwise.
 */
using UnityEngine;

public class ScrollRepositioning : MonoBehaviour {

    public Vector3 restartPos;

    private void OnEnable() {
        if(GetComponent<RectTransform>()) {
            GetComponent<RectTransform>().anchoredPosition = restartPos;
        } else {
            transform.localPosition = restartPos;
        }
    }
}
