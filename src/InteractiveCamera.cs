/*
 * Turns mouse or touch input into hover, press, hold, release and click calls on
 * InteractiveGuiObject components hit by a raycast from this camera. Update runs CameraLoop every
 * frame, and CameraLoop makes one HandleSingleTap call per touch, or one for the mouse with id 0.
 * Per-touch state lives in parallel arrays indexed by touch id, so a finger's hovered object and
 * pressed object carry over between frames. A click fires only when the release happens over the
 * object that was pressed.
 */
using UnityEngine;

//
// InteractiveCamera.cs 
// For passing mouse events to game objects.
//
public class InteractiveCamera : MonoBehaviour
{
	public InteractiveCamera blockingCamera;
	public bool[] somethingBelowMouse;
	/// <summary>
	/// Static, so one flag gates press, click, hold and release handling for every camera;
	/// InteractiveGuiObject.OnMouseClick also reads it.
	/// </summary>
	public static bool busy = false;
	public GameObject[] lastObject;
	public InteractiveGuiObject[] lastObjectInteractiveComponent;
	public InteractiveGuiObject[] startClickInteractiveComponent;
	public GameObject[] startClickObject;

	public delegate void OnMouseClickInteractiveAction();
	public static event OnMouseClickInteractiveAction OnMouseClickInteractiveEvent;
	
	private void Start()
	{
		// Each array has 15 slots, so touch ids must be 0 to 14; a larger fingerId throws
		// IndexOutOfRangeException.
		somethingBelowMouse = new bool[15];
		lastObject = new GameObject[15];
		lastObjectInteractiveComponent = new InteractiveGuiObject[15];
		startClickObject = new GameObject[15];
		startClickInteractiveComponent = new InteractiveGuiObject[15];
	}
	
	public void HandleSingleTap( Vector3 tapPosition, bool isDown, bool isUp, bool isPressing, int touchId )
	{
		// The blocking camera only wins while no loading is in progress; during loading both
		// cameras process the same touch.
		if (blockingCamera != null && blockingCamera.somethingBelowMouse[touchId] && !LoadingController.isLoading) {
			lastObject[touchId] = null;
			lastObjectInteractiveComponent[touchId] = null;
			return;
		}
		
		Ray ray = camera.ScreenPointToRay( tapPosition );
		RaycastHit hit;
		bool hitSomething = Physics.Raycast( ray, out hit );
		if( !hitSomething ){
			lastObject[touchId] = null;
			lastObjectInteractiveComponent[touchId] = null;
			somethingBelowMouse[touchId] = false;
		}else{
			somethingBelowMouse[touchId] = true;
		}
		
		//Check if we are hovering over an object
		if( hitSomething && lastObject[touchId] != hit.collider.gameObject ){
			if( hit.collider.gameObject.GetComponent<InteractiveGuiObject>() != null ){
				InteractiveGuiObject hitGuiObject = hit.collider.gameObject.GetComponent<InteractiveGuiObject>();
				hitGuiObject.OnMouseEnter();
			}
			
			if( lastObject[touchId] != null && lastObject[touchId].GetComponent<InteractiveGuiObject>() != null )
				lastObject[touchId].GetComponent<InteractiveGuiObject>().OnMouseExit();
			
			lastObject[touchId] = hit.collider.gameObject;
			lastObjectInteractiveComponent[touchId] = lastObject[touchId].GetComponent<InteractiveGuiObject>();
		}
		
		//Check if we clicked on the same object that we hit with the hover
		if( startClickObject[touchId] == lastObject[touchId] && !busy && isUp && lastObject[touchId] != null && lastObjectInteractiveComponent[touchId] != null){
			if (OnMouseClickInteractiveEvent!=null) {
				OnMouseClickInteractiveEvent();
			}
			lastObjectInteractiveComponent[touchId].OnMouseClick();
			lastObject[touchId] = null;
			lastObjectInteractiveComponent[touchId] = null;
			startClickInteractiveComponent[touchId] = null;
		}
		
		// startClickObject is not cleared by the click branch above, so a click frame calls
		// OnMouseClick and then OnMouseButtonUp on the same object.
		if( !busy && isUp && startClickObject[touchId] != null && startClickObject[touchId].GetComponent<InteractiveGuiObject>() != null ){
			startClickObject[touchId].GetComponent<InteractiveGuiObject>().OnMouseButtonUp();
			startClickObject[touchId] = null;
		}
		
		if( !busy && isDown && lastObject[touchId] != null && lastObject[touchId].GetComponent<InteractiveGuiObject>() != null ){
			startClickObject[touchId] = lastObject[touchId];
			startClickInteractiveComponent[touchId] = startClickObject[touchId].GetComponent<InteractiveGuiObject>();
			startClickInteractiveComponent[touchId].OnMouseButtonDown();
		}
		
		if( !busy && isPressing && startClickInteractiveComponent[touchId] != null ){
			startClickInteractiveComponent[touchId].OnMouseHold( hit.point );
		}
		
		// Release wipes all state for this touch, so the next frame sees lastObject as null and
		// calls OnMouseEnter again even on the same object.
		if( !busy && isUp )
		{
			lastObject[touchId] = null;
			startClickInteractiveComponent[touchId] = null;
			startClickObject[touchId] = null;
			lastObjectInteractiveComponent[touchId] = null;
		}
	}

	//Processes all the events related to our GUI
	public virtual void CameraLoop()
	{
		//Process mouse and touch events
		if( Application.platform == RuntimePlatform.Android || Application.platform ==  RuntimePlatform.IPhonePlayer)
		{
			//Handle multiple touches
			for( int i = 0; i < Input.touches.Length; i++ ){
				// Began maps to isDown, Ended to isUp, and every other phase, Canceled included,
				// counts as pressing.
				HandleSingleTap( new Vector3( Input.touches[ i ].position.x, Input.touches[ i ].position.y, 0 ),  Input.touches[ i ].phase == TouchPhase.Began, Input.touches[ i ].phase == TouchPhase.Ended, Input.touches[ i ].phase != TouchPhase.Ended,  Input.touches[ i ].fingerId );
			}
		}
		else{	//Handle mouse
			HandleSingleTap( Input.mousePosition, Input.GetMouseButtonDown( 0 ), Input.GetMouseButtonUp( 0 ), Input.GetMouseButton( 0 ), 0 );
		}
	}
	
	void Update()
	{
		CameraLoop();
	}
}
