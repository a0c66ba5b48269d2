/*
 * Tracks whether a carried object sits on its construction marker. DisableObject turns its
 * colliders off, shows the marker and clears placement. EnableObject turns colliders back on and
 * hides the marker. Within positionDelta of the marker, it counts the object as placed, snapping
 * it there when correctPlaced is set. Each placement change refreshes objective progress.
 */
using UnityEngine;

public class LiftedObject : TaskObject
{
    public ConstructionMarker constructionMarker;
    public bool isPlaced = false;
	public float negativeSpeedModifier = 1;
	
	//Some objects should be placed in position instantly, without animation. For example props.
	public bool correctPlaced = true;

	public void LoadPlaced()
	{
		isPlaced = true;
		ObjectivesController.instance.UpdateObjectivesProgress();
	}

    public void DisableObject()
    {
        Collider[] colliders = GetComponents<Collider>();
        foreach(Collider objectCollider in colliders)
        {
            objectCollider.enabled = false;
        }
        if (constructionMarker != null)
        {
            constructionMarker.ShowVisuals();
            isPlaced = false;
            ObjectivesController.instance.UpdateObjectivesProgress();
        }
    }

    public void EnableObject()
    {
        Collider[] colliders = GetComponents<Collider>();
        foreach(Collider objectCollider in colliders)
        {
            objectCollider.enabled = true;
        }
        if (constructionMarker != null)
        {
            constructionMarker.HideVisuals();
            // E.g. positionDelta 1 accepts an object 0.8 units from the marker but not one 1.2
            // away.
            if ((Mathf.Abs((transform.position - constructionMarker.transform.position).magnitude)) < constructionMarker.positionDelta)
            {
            	if(correctPlaced == true)
            	{
                	transform.position = constructionMarker.transform.position;
                	transform.rotation   = constructionMarker.transform.rotation;
                }
                
                isPlaced = true;
                ObjectivesController.instance.UpdateObjectivesProgress();
            }
        }
    }
}
