/*
 * Scrolls texture textureName on material materialIndex by adding uvAnimationRate per second to a
 * running offset each LateUpdate.
 */
using UnityEngine;

public class scrollUV : MonoBehaviour {
    // UV animation properties
    public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
    public string textureName = "_MainTex";
	public int materialIndex;
    
    Vector2 uvOffset = Vector2.zero;
 
    void LateUpdate()
    {
        uvOffset += (uvAnimationRate * Time.deltaTime);
       
	// The offset still accumulates while hidden, so it jumps ahead when shown.
	if (renderer.enabled)
        {
        	renderer.materials[materialIndex].SetTextureOffset( textureName, uvOffset );
		}
    }
}
