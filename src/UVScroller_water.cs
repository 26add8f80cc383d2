/*
 * Scrolls the material's texture offsets along x over time, moving main and height textures at
 * half the base rate and foam at a quarter.
 */
using UnityEngine;

public class UVScroller_water : MonoBehaviour {

  // scroll the UV so that it animates
  private float scrollSpeed = 0.1f;
  void Start() {
	
	}  
 
  void Update() {
    // determine the current offset
    float offset = Time.time * scrollSpeed;
	Material material = this.GetComponent<Renderer>().material;
    // tell the renderer to offset the texture
    material.SetTextureOffset("_MainTex", new Vector2(offset  *0.5f, 0));
	// At Time.time 10 the offset is 1, so main and height move by 0.5 and foam by 0.25; optional
	// textures are set only if the shader has them.
	if( material.HasProperty("_HeightTex"))
	{
 	material.SetTextureOffset("_HeightTex", new Vector2(offset  /2, 0));
	}
	
	if( material.HasProperty("_FoamTex"))
	{
		material.SetTextureOffset("_FoamTex", new Vector2(offset  /4, 0));
	}
  }
}
