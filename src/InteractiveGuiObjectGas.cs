/*
 * Acts as a throttle slider. While held, the hit height is mapped through valueChangeCurve into
 * the current vehicle's vertical axis, and the marker follows within minHeight and maxHeight.
 * Update pushes the value each frame. After release, a marker below -0.6 eases back up to -0.6
 * with the input held at zero.
 */
using UnityEngine;

public class InteractiveGuiObjectGas : InteractiveGuiObject
{
    float inputValue;
    public GameObject marker;
    public AnimationCurve valueChangeCurve;
    public float maxHeight = 1.55f;
    public float minHeight = -1.35f;
    float hitY;
    bool isHolding;

    public float refMarker = 0.3f;
    float tempY;

        public void ResetInputValue()
        {
        	inputValue = 0;
        	marker.transform.position = new Vector3(marker.transform.position.x, this.gameObject.transform.position.y - 1.18f, marker.transform.position.z);
        }
    
    public override void OnMouseHold(Vector3 hitPosition)
    {
        isHolding = true;
        Vector3 offset = hitPosition - gameObject.transform.position;
        hitY = offset.y;
        // Scaled by half the collider height and shifted by 0.5, so the centre gives 0.5 and the
        // top edge 1.5 before the curve is applied.
        inputValue = offset.y / (collider.bounds.size.y / 2);
        inputValue += 0.5f;
        inputValue = valueChangeCurve.Evaluate(inputValue);
        marker.transform.position = new Vector3(marker.transform.position.x, hitY + gameObject.transform.position.y, marker.transform.position.z);
        if (marker.transform.localPosition.y >= maxHeight)
            marker.transform.localPosition = new Vector3(marker.transform.localPosition.x, maxHeight, marker.transform.localPosition.z);
        if (marker.transform.localPosition.y <= minHeight)
            marker.transform.localPosition = new Vector3(marker.transform.localPosition.x, minHeight, marker.transform.localPosition.z);
    }

    public override void OnMouseButtonUp()
    {
        isHolding = false;
    }

    void Update()
    {
        if (PlayerController.currentVehicle == null)
            return;
        PlayerController.currentVehicle.joyAxisY = inputValue;
        // Only a released marker below -0.6 is pulled back; a marker above it keeps its last input
        // value.
        if (marker.transform.localPosition.y < -0.6f && isHolding == false)
        {
        	tempY = Mathf.SmoothDamp(marker.transform.localPosition.y, -0.6f, ref refMarker, 0.2f);
        	inputValue = 0;
        	marker.transform.localPosition = new Vector3(marker.transform.localPosition.x, tempY, marker.transform.localPosition.z);
        }
    }
}
