/*
 * Reskins the rider: each setter writes one texture onto both the animated and the ragdoll
 * renderer of a body part, so the two copies stay alike.
 */
using UnityEngine;

public class RBike_Upgrade : MonoBehaviour
{
	public  SkinnedMeshRenderer  anim_helmet,ragdoll_helmet;
	public  SkinnedMeshRenderer  anim_jacket, ragdoll_jacket;
	public  SkinnedMeshRenderer  anim_pant, ragdoll_pant;


	public void SetHelmetTexture( Texture txtr)
	{
		anim_helmet.material.mainTexture = txtr;
		ragdoll_helmet.material.mainTexture = txtr;
	}
	

	public void SetCharJacketTexture( Texture txtr)
	{
		anim_jacket.material.mainTexture = txtr;
		ragdoll_jacket.material.mainTexture = txtr;
	}
	

	public void SetCharPantTexture( Texture txtr)
	{
		anim_pant.material.mainTexture = txtr;
		ragdoll_pant.material.mainTexture = txtr;
	}

}
