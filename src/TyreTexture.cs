/*
 * Paints each listed tyre with the texture chosen on the selection screen. A Texturenum of 0
 * leaves the existing textures unchanged.
 */
using UnityEngine;

public class TyreTexture : MonoBehaviour {

	public GameObject[] tyres;
	public Texture[] tyreTextures;


	// Use this for initialization
	void Start () {
		if (GameManager.Instance.Texturenum > 0) {
			for (int i = 0; i < tyres.Length; i++) {
				tyres [i].renderer.materials[0].mainTexture = tyreTextures[GameManager.Instance.Texturenum-1];
				
			}
		}
	}
}
