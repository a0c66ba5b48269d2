/*
 * Vertical slider for the current vehicle's vertical axis. A hold stores the hit height and its
 * ratio to half the collider height. Update sends the ratio and moves the marker there, clamped to
 * minHeight and maxHeight, and LateUpdate zeroes both.
 */
using UnityEngine;

public class InteractiveGuiObjectRail : InteractiveGuiObject {
    float inputValue;
    public GameObject marker;
    public float maxHeight = 1.55f;
    public float minHeight = -1.35f;
    float hitY;

    public override void OnMouseHold(Vector3 hitPosition)
    {
        
        Vector3 offset = hitPosition - gameObject.transform.position;
        hitY = offset.y;
        inputValue = offset.y / (collider.bounds.size.y/2);
        
    }

    public override void OnMouseButtonUp()
    {

    }

    void Update()
    {
        if (PlayerController.currentVehicle == null)
            return;
        PlayerController.currentVehicle.joyAxisY = inputValue;
        marker.transform.position = new Vector3(marker.transform.position.x, hitY + gameObject.transform.position.y, marker.transform.position.z);
        if (marker.transform.localPosition.y >= maxHeight)
            marker.transform.localPosition = new Vector3(marker.transform.localPosition.x, maxHeight, marker.transform.localPosition.z);
        if (marker.transform.localPosition.y <= minHeight)
            marker.transform.localPosition = new Vector3(marker.transform.localPosition.x, minHeight, marker.transform.localPosition.z);

    }

    /// <summary>
    /// Because both are cleared every frame, input lasts only while holds keep arriving; without
    /// one the marker returns to the centre height.
    /// </summary>
    void LateUpdate()
    {
        inputValue = 0;
        hitY = 0;
    }
}
