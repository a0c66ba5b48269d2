/*
 * Drags an object horizontally. The first hold sample records finger and object x, and movement
 * beyond 0.2 starts following. LateUpdate eases the object toward currentPositionX and clamps its
 * local x between xMin and xMax. Release pushes the target further along the swipe.
 */
using UnityEngine;

public class InteractiveGuiObjectSwipe : InteractiveGuiObject {

    float startPosition;
    bool firstPress = false;
    float startPositionSwipableX;
    bool isHolding = false;
    public float xMin;
    public float xMax;
    public float currentPositionX;
    float outVel;

    public GameObject swipableObject;

    public override void OnMouseHold(Vector3 hitPosition)
    {
        if (firstPress == false)
        {            
            startPositionSwipableX = swipableObject.transform.position.x;
            startPosition = hitPosition.x;
            firstPress = true;
        }
        // The 0.2 dead zone keeps a tap from moving the object.
        if (Mathf.Abs(startPosition - hitPosition.x) > 0.2f && isHolding == false)
        {
            isHolding = true;
        }
        if (isHolding)
        {
            currentPositionX = startPositionSwipableX + (hitPosition.x - startPosition);
        }
    }

    void Awake(){
        currentPositionX = startPosition;
    }

    void LateUpdate()
    {
        // Smoothing time is the remaining distance over 80, so bigger gaps take longer; a gap of 8
        // gives 0.1 s.
        float smoothedX = Mathf.SmoothDamp(swipableObject.transform.position.x, currentPositionX, ref outVel, Mathf.Abs(swipableObject.transform.position.x - currentPositionX) / 80);
        swipableObject.transform.position = new Vector3(smoothedX, swipableObject.transform.position.y, swipableObject.transform.position.z);
        if (swipableObject.transform.localPosition.x > xMax)
        {
            swipableObject.transform.localPosition = new Vector3(xMax, swipableObject.transform.localPosition.y, swipableObject.transform.localPosition.z);
        }
        if (swipableObject.transform.localPosition.x < xMin)
        {
            swipableObject.transform.localPosition = new Vector3(xMin, swipableObject.transform.localPosition.y, swipableObject.transform.localPosition.z);

        }
    }

    public override void OnMouseButtonUp()
    {
        firstPress = false;
        isHolding = false;
        // Extends the target by four times the gap still left: a target of 10 with the object at 8
        // becomes 18.
        currentPositionX = currentPositionX - (swipableObject.transform.position.x - currentPositionX) * 4;
    }
}
