/*
 * Horizontal slider for the current vehicle's steering axis: a hold sets a value from -1 to 1, and
 * Update sends it, moves the marker inside a margin of 1 and clears it.
 */
using UnityEngine;

public class InteractiveGuiObjectSteer : InteractiveGuiObject {
    float inputValue;
    public GameObject marker;
    float hitX;
    float marginX = 1;

    public override void OnMouseHold(Vector3 hitPosition)
    {

        Vector3 offset = hitPosition - gameObject.transform.position;
        hitX = offset.x;
        // Full lock is reached a sixth of the width in from each edge: width 6 gives a divisor of
        // 2, so an offset of 2 yields 1.
        inputValue = offset.x / ((collider.bounds.size.x - collider.bounds.size.x/3) / 2);
        inputValue = Mathf.Clamp( inputValue, -1 , 1);
        
    }

    public override void OnMouseButtonUp()
    {
    }

    void Update()
    {
        if (PlayerController.currentVehicle == null)
            return;
        PlayerController.currentVehicle.joyAxisX = inputValue;
        marker.transform.position = new Vector3(Mathf.Clamp(hitX, -collider.bounds.size.x / 2 + marginX, (collider.bounds.size.x / 2) - marginX) + gameObject.transform.position.x, marker.transform.position.y, marker.transform.position.z);
        inputValue = 0;
        hitX = 0;
    }

    void LateUpdate()
    {

    }
}
