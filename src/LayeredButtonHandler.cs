/*
 * On press, casts a ray from the mouse through all layers up to 100 units and keeps the nearest
 * hit, so a button behind another collider gets no click. If that hit is this object's collider,
 * ButtonClicked is sent upward, and the matching release sends ButtonLetGo.
 */
using UnityEngine;

public class LayeredButtonHandler : MonoBehaviour
{

    bool wasClicked;

    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Debug.DrawRay(ray.origin, ray.direction, Color.green);
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit[] hits;
            LayerMask mask = -1;

            hits = Physics.RaycastAll(ray, 100, mask.value);

            if (hits.Length > 0)
            {
                float minDist = hits[0].distance;
                RaycastHit closestHit = hits[0];
                foreach (RaycastHit hit in hits)
                    if (minDist > hit.distance)
                    {
                        minDist = hit.distance;
                        closestHit = hit;
                    }

                // wasClicked pairs the release with a press that began here; releases after
                // presses elsewhere send nothing.
                if (closestHit.collider == GetComponent<Collider>())
                {
                    SendMessageUpwards("ButtonClicked", gameObject, SendMessageOptions.DontRequireReceiver);
                    wasClicked = true;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) && wasClicked)
        {
            SendMessageUpwards("ButtonLetGo", gameObject, SendMessageOptions.DontRequireReceiver);
            wasClicked = false;
        }
    }

}
