/*
 * Drags this object, or a clone of what the mouse ray hits, across a plane offsetZ in front of the
 * camera, then slides it back. isDragingObject blocks a new drag until ResetDragableObject has
 * returned the object home and destroyed any clone.
 */
using System.Collections;
using UnityEngine;


[RequireComponent(typeof(BoxCollider))]
public class DragObject : MonoBehaviour
{

    public bool isCreateClone;
    GameObject dragableObject;
    Ray ray;
    RaycastHit hit;
    Vector3 sourcePosition;
    bool isDragingObject;

    public float offsetZ;


    void OnMouseDown()
    {


        if (isDragingObject) return;

        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit))
        {

            isDragingObject = true;
            dragableObject = gameObject;
            if (isCreateClone)
            {
                dragableObject = Instantiate(hit.transform.gameObject);
                // The clone's collider is turned off, so later raycasts and clicks reach the
                // original.
                dragableObject.GetComponent<BoxCollider>().enabled = false;
            }
            dragableObject.transform.position = hit.transform.position;
            sourcePosition = hit.transform.position;
            dragableObject.name = hit.transform.name;
        }
    }

    void OnMouseDrag()
    {
        try
        {
            // ScreenToWorldPoint reads z as the distance from the camera.
            Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, offsetZ);
            Vector3 localObjectPosition = Camera.main.ScreenToWorldPoint(position);
            dragableObject.transform.position = localObjectPosition;
        }
        catch { }
    }

    void OnMouseUp()
    {
        StartCoroutine(ResetDragableObject());
    }

    float positionResetSpeed = 120f;
    IEnumerator ResetDragableObject()
    {
        while (dragableObject != null && !dragableObject.transform.position.Equals(sourcePosition))
        {
            // Moves Time.fixedDeltaTime times 120 units every 0.01 s wait; with a 0.02 fixed step,
            // that is 2.4 units. MoveTowards lands exactly on sourcePosition, which ends the loop.
            dragableObject.transform.position = Vector3.MoveTowards(dragableObject.transform.position, sourcePosition, Time.fixedDeltaTime * positionResetSpeed);
            yield return new WaitForSeconds(0.01f);
        }

        if (isCreateClone)
            Destroy(dragableObject);

        isDragingObject = false;

    }
}
