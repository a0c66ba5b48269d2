/*
 * Runs a front-end loader on top of the base wheeled vehicle. Each movement tick turns the front
 * part with the steering axis. It lowers the negative-speed modifier while the shovel is down or
 * blocked. It starts a dump when something on layer 15 lies within 4 units ahead. FillLoad adds
 * dug material, shows the sand or rock mesh and lifts the shovel once full; DropLoad, invoked one
 * second after a dump starts, empties the shovel and blocks it for another second. OnButton0
 * toggles the shovel only while it is empty and not blocked.
 */
using UnityEngine;

public class FrontEndVehicle : WheeledVehicle {

public GameObject frontPart;
public Animator shovelAnimator;

public bool isLoadFull = false;
public float fullness = 0;
public ParticleSystem sandDropParticle;
public ParticleSystem rockDropParticle;

public DigOnCollision.LoadTypes currentLoadType;

public GameObject loadMeshRock;

private bool isShovelUp = true;
private float outRotation;
private float frontPartRotation;
	
public float loadSpace = 0.2f;

private float shovelBlockTime = 0f;

private GameObject loadMesh;

private bool isDroppingLoad;

protected override void HandleMovement ()
	{	
		base.HandleMovement ();
		
		if (loadMesh == null) {
			// The sand mesh is found by tag once and cached; FillLoad uses it for sand, so it must
			// exist by the first sand dig.
			loadMesh = GameObject.FindWithTag ("fel sand");
		}
		// Eases the front part toward 21 degrees times the steering axis over about 0.3 s; e.g.
		// axisX -1 settles at -21 degrees of yaw.
		frontPartRotation = Mathf.SmoothDamp (frontPartRotation, axisX * 21, ref outRotation, 0.3f);
		frontPart.transform.localEulerAngles = new Vector3 (0, frontPartRotation, 0);
		
		// The full modifier of 1 needs the shovel up and the block time passed; a lowered or
		// just-toggled shovel gets 0.5.
		if (isShovelUp == true && shovelBlockTime < Time.time)
			negativeSpeedModifier = 1f;
		else
			negativeSpeedModifier = 0.5f;
			
	RaycastHit hit;
	Ray ray = new Ray (transform.position, transform.forward);
		// Dumps only when carrying something, not already dumping, and the forward ray hits layer
		// 15 within 4 units.
		if (isDroppingLoad == false && fullness > 0 && Physics.Raycast (ray, out hit, 4f, 1 << 15)) {

			shovelAnimator.SetBool ("isDroppingLoad", true);
			// DropLoad runs one second later so the dump animation can play; isDroppingLoad stops
			// repeat triggers until then.
			Invoke("DropLoad", 1);
			isDroppingLoad = true;
			
			if(currentLoadType == DigOnCollision.LoadTypes.Sand)
			{
				sandDropParticle.GetComponent<AudioSource>().Play();
				sandDropParticle.emissionRate = 90;
			}
			
			if(currentLoadType == DigOnCollision.LoadTypes.Rock)
			{
				rockDropParticle.GetComponent<AudioSource>().Play();
				rockDropParticle.emissionRate = 30;
			}

			// The drop spot receives fullness here, before DropLoad zeroes it.
			if (hit.collider.gameObject.GetComponent<ExcavatorDropSpot> () != null) {
				hit.collider.gameObject.GetComponent<ExcavatorDropSpot> ().OnDrop (fullness);
			}
		}
	}
	
	public void FillLoad(DigOnCollision.LoadTypes loadType, float loadSize)
	{
		currentLoadType = loadType;
		fullness += loadSize;

		if(loadType == DigOnCollision.LoadTypes.Sand)
		{
			loadMesh.renderer.enabled = true;
			// Sand fills gradually: with loadSpace 0.2, two digs of 0.1 reach full and lift the
			// shovel, while one dig shows the mesh at 0.7 scale.
			if(fullness >= loadSpace)
			{
				loadMesh.transform.localScale = new Vector3(1,1,1);
				shovelAnimator.SetBool("isUp", true);
				isLoadFull = true;
				isShovelUp = true;
			}
			else
				loadMesh.transform.localScale = new Vector3(1,0.7f,0.7f);
		}
		
		// Any rock dig fills the shovel at once, whatever the fullness.
		if(loadType == DigOnCollision.LoadTypes.Rock)
		{
			loadMeshRock.renderer.enabled = true;
			isLoadFull = true;
			isShovelUp = true;
			shovelAnimator.SetBool("isUp", true);
		}
		
		StopMovement();
	}
	
	public void DropLoad ()
	{
		isLoadFull = false;
		fullness = 0;
		
		if(currentLoadType == DigOnCollision.LoadTypes.Sand)
		{
			sandDropParticle.emissionRate = 0;
			loadMesh.renderer.enabled = false;
		}
		
		if(currentLoadType == DigOnCollision.LoadTypes.Rock)
		{
			rockDropParticle.emissionRate = 0;
			loadMeshRock.renderer.enabled = false;
		}

		shovelAnimator.SetBool ("isDroppingLoad", false);
		// For one second after a dump, shovel toggling is refused and the modifier stays at 0.5.
		shovelBlockTime = Time.time + 1f;
		
		isDroppingLoad = false;
	}
	
	public override void OnButton0(){
		base.OnButton0();
		// Each accepted toggle starts a new one-second block.
		if (shovelBlockTime < Time.time && isLoadFull == false) {
			shovelBlockTime = Time.time + 1f;

			if(isShovelUp == true) {
				isShovelUp = false;
			} else {
				isShovelUp = true;
			}

			if (hydraulicsAudio != null)
			{
				hydraulicsAudio.PlayOneTime();
			}
			
			shovelAnimator.SetBool ("isUp", isShovelUp);
		}
	}
}
