using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))] 
public class AutoStretchSprite : MonoBehaviour {

	public float offset;
	public bool KeepAspectRatio = true;
	public bool ExecuteOnUpdate = true;

	void Start () {
		Resize(KeepAspectRatio);
	}
	 
	/// <summary>
	/// Rescaling every physics step follows screen or camera size changes at runtime.
	/// </summary>
	void FixedUpdate(){
		if(ExecuteOnUpdate){
		Resize(KeepAspectRatio);
		}
	}

	/// <summary>
	/// With keepAspect the sprite covers the screen, scaling by the larger of the width and height
	/// ratios, so one side may be cropped.
	/// </summary>
	void Resize(bool keepAspect = false) {
		SpriteRenderer sR = GetComponent<SpriteRenderer>();
		// Need to reset scale first because sprite.bounds does not recalculate bounds
		// even though scale has changed
		transform.localScale = new Vector3 (1, 1, 1);
 
		float width = sR.sprite.bounds.size.x;
		float height = sR.sprite.bounds.size.y;
 
		float worldScreenHeight = Camera.main.orthographicSize * 2f;
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
 
		Vector3 tempScale = new Vector3(1, 1, 1);
		if(keepAspect) {
			// Example: a 4x8 sprite on a 17.8x10 view gives ratios 4.45 and 1.25, so x=y=4.45,
			// uniform scaling.
			if(worldScreenWidth / width > worldScreenHeight / height){
				tempScale.x = worldScreenWidth / width;
				tempScale.y = tempScale.x;
				} else {
					tempScale.y = worldScreenHeight / height;
					tempScale.x = tempScale.y;
					}
				} else {
					// offset is overwritten with the screen width only in stretch mode.
					offset = worldScreenWidth;
					tempScale.x = worldScreenWidth / width;
					tempScale.y = worldScreenHeight / height;
					}
		transform.localScale = tempScale;
	}
}
