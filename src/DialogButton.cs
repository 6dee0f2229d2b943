/*
 * Turns a sprite object into a pressable button, using raycasts from a HUD camera. Start can
 * stretch its x scale and x position to the screen's aspect ratio, then records the resulting
 * scale as the resting size. Each frame, Update reads touches on Android and the left mouse button
 * elsewhere. A press on this object swaps in the pressed sprite, tweens the scale down and raises
 * TouchDown_Click_Event. The matching release restores both and raises TouchUp_Click_Event, which
 * other scripts subscribe to.
 */
using UnityEngine;

using System;

 
public class DialogButton : MonoBehaviour  
{

    public Sprite texture1;  
    public Sprite texture2;  
    /// <summary>
    /// When false, Update skips all input, so the button neither reacts nor raises events; it is
    /// toggled through this class's SetActive.
    /// </summary>
    private bool isActive = true;
    /// <summary>
    /// Set by a press that hit this button and cleared on the next release; a release raises
    /// TouchUp only while it is true.
    /// </summary>
    private bool isTouchDown = false;
  
    public bool hasTexture = false;
    /// <summary>
    /// A disabled button still records presses but changes no sprite or scale and raises no events.
    /// </summary>
    private bool disabled ;
    
    private SpriteRenderer render ;
    public Camera cam;                      
   
    /// <summary>
    /// Holds this transform from a press until the release; the mouse drag and release branches run
    /// only while it is set.
    /// </summary>
    private Transform selected;
    /// <summary>
    /// Captured in Start after makeMultiresolution has run, so the resting size includes the aspect
    /// stretch; presses tween to px - offsetX and releases tween back to px.
    /// </summary>
    private float px;            //当前缩放值
    private float py;                  
    /// <summary>
    /// Subtracted from the resting scale while pressed; with px 1 and the default 0.5, the button
    /// shrinks to half width.
    /// </summary>
    public float offsetX=0.5f;
    
    public float offsetY=0.5f;
  
    public event Action<GameObject> TouchDown_Click_Event;
    public event Action<GameObject> TouchUp_Click_Event;
    public int Tagging;

    public bool MultiresPosition = true;
    public bool MultiresScale = true;
    /// <summary>
    /// Reference resolution; makeMultiresolution scales x values by the ratio of the real aspect to
    /// this one.
    /// </summary>
    public int DefaultScreenHeight=640;
    public int DefaultScreenWidth=960;
   void Start()  
    {   Screen.orientation = ScreenOrientation.LandscapeLeft; 
        // A camera must either be assigned in the inspector or be found on an object tagged
        // HUDCamera, otherwise this lookup throws.
        if (cam == null) {
               
              cam = GameObject.FindGameObjectWithTag ("HUDCamera").GetComponent<Camera>();
    
            }
        if (MultiresScale == true && MultiresPosition == true) {
                makeMultiresolution (true, true);
            
            } else if (MultiresPosition == true) {
                makeMultiresolution (false, true);
            
            } else if (MultiresScale == true) {
                makeMultiresolution (true, false);
            }
            

        // Read after the resize above, so the press and release tweens return to the adjusted size
        // rather than the authored one.
        px = transform.localScale.x;
        py= transform.localScale.y;
        
        render =  this.gameObject.GetComponent<SpriteRenderer>();
        
		
		
    }
   
    public void SetActive(bool s)
    {
        this.isActive = s;
    }   

    public bool GetActive()
    {
        return isActive;
    }

    public void SetDisable(bool s)
    {
        this.disabled = s;
    }
    public bool isDisabled()
    {
        return disabled;
    }
    public void Normal ()
    {
        // Without hasTexture the sprite is left as it is, so texture1 and texture2 matter only
        // when hasTexture is true.
        if (hasTexture) {
            
            render.sprite=texture1;
        }
       
    }

    public void Selected()
    {
        if (hasTexture) {
            
            render.sprite=texture2;
        }
    }
    
    
        
    void Update () {
        if (isActive) {
                // The mouse ray is built first; on Android it is replaced for each touch.
                Ray ray = cam.ScreenPointToRay (Input.mousePosition);
                RaycastHit hit;
                
                
          
	            if (Application.platform == RuntimePlatform.Android) {
		            // Every touch is checked, so any finger can press the button.
		            for (int i = 0; i < Input.touchCount; ++i) {
			            Touch touch = Input.GetTouch (i);
			            ray = cam.ScreenPointToRay (touch.position);
			            if (touch.phase == TouchPhase.Began) {
                             
				            // Unlike the mouse path, a touch also needs the hit collider to be
				            // tagged Button; rays reach 100 units.
				            if (Physics.Raycast (ray, out hit, 100) && hit.collider.tag == "Button" && hit.collider.transform == transform) {
					            selected = transform; isTouchDown = true;
					            //轻微移动
					            if (!disabled) {

                            if (hasTexture) {
                           
                            render.sprite=texture2;
                            }
                            iTween.ScaleTo (gameObject, iTween.Hash ("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                            if (TouchDown_Click_Event != null) {
							            TouchDown_Click_Event (transform.gameObject); 
						            }
					            } else {
					            }
				            }
			            } else if (touch.phase == TouchPhase.Ended) {
				            // The ending touch need not be over the button or be the finger that
				            // pressed it: any touch ending while isTouchDown is set releases the
				            // button.
				            if (isTouchDown) {
					            isTouchDown = false;
					            if (!disabled) {　　
						            iTween.ScaleTo (gameObject, iTween.Hash ("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                                            if (hasTexture) {
                                                
                                                render.sprite=texture1;
                                            }
                            if (TouchUp_Click_Event != null) {
							            TouchUp_Click_Event (transform.gameObject); 
						            }
					            } else {
					            }
				            }
				                // Cleared on every ended touch, even one that never pressed this
				                // button.
				                selected = null;

			            }
		            }
	            } else {
		            //鼠标按下
		            if (Input.GetMouseButtonDown (0)) {
                                   
			            if (Physics.Raycast (ray, out hit, 100) && hit.collider.transform == transform) {
				            selected = transform; isTouchDown = true;
				            //轻微移动
				            if (!disabled) {

                                if (hasTexture) {
                                    
                                    render.sprite=texture2;
                                }
                            iTween.ScaleTo (gameObject, iTween.Hash ("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                            if (TouchDown_Click_Event != null) {
						            TouchDown_Click_Event (transform.gameObject); 
					            }
				            }
			            }
		            }
		            //鼠标拖动（带触发背景色）
		            if (Input.GetMouseButton (0) && selected && !disabled) {
			            // While the button is held over this object, the pressed look is reapplied
			            // each frame; moving off it leaves the last tween in place until release.
			            if (Physics.Raycast (ray, out hit, 100) && selected == hit.collider.transform) {
				            if (isTouchDown) {

                                if (hasTexture) {
                                    render.sprite=texture2;
                                }
                                iTween.ScaleTo (gameObject, iTween.Hash ("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
					            } else {
                                iTween.ScaleTo (gameObject, iTween.Hash ("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
				            }
			            }
		            }
		            //鼠标弹起
		            else if (Input.GetMouseButtonUp (0) && selected) {
			            // The release need not happen over the button: releasing anywhere after a
			            // press on it raises TouchUp.
			            if (isTouchDown) {
				            isTouchDown = false;
				            if (!disabled) {
                                iTween.ScaleTo (gameObject, iTween.Hash ("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

                                    if (hasTexture) {
                                       
                                        render.sprite=texture1;
                                    }

                                    
				            }

                            // As on the touch path, a disabled button raises no TouchUp.
                            if (!disabled && TouchUp_Click_Event != null) {
					            TouchUp_Click_Event (transform.gameObject); 
				            }
			            }
			            if (Physics.Raycast (ray, out hit, 100) && TouchDown_Click_Event != null && selected == hit.collider.transform) {
			            }
			            selected = null;
		            }
		 
	            }
          
        }
               

    }
    
        
    Rect createRect(){
        // The y value is flipped (Screen.height minus the screen y), so the rectangle is measured
        // from the top edge and centred on the button.
        return  new Rect(cam.WorldToScreenPoint(transform.position).x-Utils.getX(render.sprite.rect.width)/2,Screen.height-cam.WorldToScreenPoint(transform.position).y-Utils.getY(render.sprite.rect.height)/2,Utils.getX(render.sprite.textureRect.width),Utils.getY(render.sprite.textureRect.height)); 
        
        }
        
        
        /// <summary>
        /// The parameters shadow the fields of the same name. Only x is adjusted, by the factor
        /// (DefaultScreenHeight / DefaultScreenWidth) × (Screen.width / Screen.height): on 1280×720
        /// with the 960×640 defaults, a scale of 1 becomes 0.667 × 1.778 ≈ 1.185.
        /// </summary>
        public void makeMultiresolution(bool MultiresScale,bool MultiresPosition){
        
        float w=Screen.width;
        
        float h=Screen.height;

        var x=transform.localScale.x;
        

            float newX =x * DefaultScreenHeight / DefaultScreenWidth*w/h;
            
            
            if (MultiresScale == true) {
                transform.localScale=new Vector3(newX,transform.localScale.y,transform.localScale.z);
            }
            if (MultiresPosition == true) {


                  // Local x gets the same factor, moving the button away from its parent's origin
                  // on screens wider than the reference aspect.
                  float  posX = transform.localPosition.x *DefaultScreenHeight/DefaultScreenWidth*w/h;



                  transform.localPosition=new Vector3(posX,transform.localPosition.y,transform.localPosition.z);
            }
        
      
        
        
        }
    
        
    
} 
