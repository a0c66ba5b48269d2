/*
 * Base behaviour for clickable GUI items that InteractiveCamera drives through the virtual hover
 * and click methods. These swap the TextMesh colour and the sprite between normal, over and click
 * states, and a click also plays an optional sound and animation. Start caches the renderers,
 * records the starting colour and sprite as the normal state, then hides or rearranges some
 * objects by name according to YAdsController.ggType. Subclasses fill in the empty hold,
 * button-down and button-up hooks.
 */
using UnityEngine;


//
// InteractiveGuiObject.cs 
// Base class for GUI objects. Handles interactions with the camera.
//


public class InteractiveGuiObject : MonoBehaviour
{
	
	/// <summary>
	/// Hidden from the inspector because Start overwrites normalColor and normalSprite from the
	/// components; OnMouseExit restores them.
	/// </summary>
	[HideInInspector]
	public Color normalColor;
	public Color overColor;
	public Color clickColor;
	[HideInInspector]
	public Sprite normalSprite;
	public Sprite overSprite;
	public Sprite clickSprite;
	
	private TextMesh textMesh;
	private SpriteRenderer spriteRenderer;
	public AudioClip interactSound;
	public Animation animation;
	

	private void Start()
	{		
		spriteRenderer = GetComponent<SpriteRenderer>();
		textMesh = GetComponent<TextMesh>();
		
		if( textMesh != null )
			normalColor = textMesh.color;
		
		if( spriteRenderer != null )
			normalSprite = spriteRenderer.sprite;

        animation = GetComponent<Animation>();

        if (name == "Car mechanic" || name == "Facebook" )
        {
            gameObject.SetActive(false);
        }
        if (name == "Toggle Language")
        {
            Debug.Log( "InteractiveGuiObject ggType~  " + YAdsController.ggType +"~"+ (YAdsController.ggType != YAdsController.GG_TYPE_INSERT_BANNER
                && YAdsController.ggType != YAdsController.GG_TYPE_INSERT_BANNER_VIDEO) );
            // Toggle Language stays active only when ggType is GG_TYPE_INSERT_BANNER or
            // GG_TYPE_INSERT_BANNER_VIDEO. SetActive(false) does not stop the rest of Start, so
            // its text is still set.
            if ( YAdsController.ggType != YAdsController.GG_TYPE_INSERT_BANNER
                && YAdsController.ggType != YAdsController.GG_TYPE_INSERT_BANNER_VIDEO )
            {
                gameObject.SetActive(false);
            }
            textMesh.text = "免费\n金币";
        }

	    if( name == "BuyButton" 
	       && transform.parent != null 
	       && transform.parent.name == "Buy Button Container" ){
			if ( YAdsController.ggType == YAdsController.GG_TYPE_INSERT_BANNER
		     || YAdsController.ggType == YAdsController.GG_TYPE_INSERT_BANNER_VIDEO ) 
			{
				// In those two banner ggTypes the BuyButton inside Buy Button Container hides its
				// third child and raises its first by 0.6 units, so it needs at least three
				// children.
				transform.GetChild( 2 ).gameObject.SetActive( false );
				transform.GetChild( 0 ).localPosition += new Vector3( 0, 0.6f, 0 );
			}
		}
	}

	public virtual void OnMouseEnter()
	{
		if( textMesh != null )
			textMesh.color = overColor;
		
		if( spriteRenderer != null && overSprite != null )
			spriteRenderer.sprite = overSprite;
	}
	
	
	public virtual void OnMouseExit()
	{
		if( textMesh != null )
			textMesh.color = normalColor;
		
		if( spriteRenderer != null && normalSprite != null )
			spriteRenderer.sprite = normalSprite;
	}
	
	
	public virtual void OnMouseClick()
	{
		// A click while busy leaves the colour, sprite, sound and animation unchanged.
		if( InteractiveCamera.busy )
			return;
			
		if( textMesh != null )
			textMesh.color = clickColor;
		
		if( spriteRenderer != null && clickSprite != null )
			spriteRenderer.sprite = clickSprite;
		
		if( interactSound != null )
			AudioSourceController.PlaySound2D( interactSound );
		
		if( animation != null )
			animation.Play();

        Debug.Log("InteractiveGuiObject " + name + "    parent:" + (transform.parent != null ? transform.parent.name : "")+"  childCount:" +transform.childCount);
	}
	
	
	public virtual void OnMouseHold( Vector3 hitPosition )
	{
	}
	
	
	public virtual void OnMouseButtonUp()
	{
	}
	
	
	public virtual void OnMouseButtonDown()
	{
	}
	
	
	
}
