/*
 * Applies stored local position, rotation and scale to named children. OnAlignmentChild trims
 * whitespace from every child's name, then finds each entry's trimmed childNames among the
 * children and sets that child's transform.
 */
using UnityEngine;

[System.Serializable]
public class ExteriorItemsChild {
    public string childNames;
    public Vector3 childPos;
    /// <summary>
    /// Euler angles in degrees, turned into a rotation by Quaternion.Euler.
    /// </summary>
    public Vector3 chilRot;
    /// <summary>
    /// Defaults to one so a new entry keeps the child at unit size.
    /// </summary>
    public Vector3 chilScale = Vector3.one;
}


public class ExteriorItemsAligningScript : MonoBehaviour {
    public ExteriorItemsChild[] myChild;

    public void OnAlignmentChild() {
        //Trim text of chid's names
        
        foreach(Transform item in this.transform) {
            string child = item.name;
            item.name = child.Trim();
        }
        int maxRange = myChild.Length;
        for(int i = 0; i < maxRange ; i++) {
            print("childNames [" + i + "] " + myChild[i]);
            string child = myChild[i].childNames.Trim();
            if (transform.FindChild(child)) {
                transform.FindChild(child).transform.localPosition = myChild[i].childPos;
                transform.FindChild(child).transform.localScale = myChild[i].chilScale;
                transform.FindChild(child).transform.localRotation = Quaternion.Euler(myChild[i].chilRot);
            } else if (transform.FindChild(child + " ")) {
                transform.FindChild(child).transform.localPosition = myChild[i].childPos;
                transform.FindChild(child).transform.localScale = myChild[i].chilScale;
                transform.FindChild(child).transform.localRotation = Quaternion.Euler(myChild[i].chilRot);
            }
        }
        
    }
}
