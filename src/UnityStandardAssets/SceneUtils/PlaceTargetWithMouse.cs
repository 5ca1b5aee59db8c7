/*
 * On each left click, moves this object onto the surface under the mouse, lifted along the surface
 * normal, and passes its transform to the assigned target object.
 */
using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;


        // Update is called once per frame
        void Update()
        {
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (!Physics.Raycast(ray, out hit))
            {
                return;
            }

            // With an offset of 1.5, a hit on flat ground at y 0 puts this object at y 1.5.
            transform.position = hit.point + hit.normal*surfaceOffset;
            // broadcast position to the targeter
            if (setTargetOn != null)
            {
                setTargetOn.SendMessage("SetTarget", transform);
            }
        }
    }
}
