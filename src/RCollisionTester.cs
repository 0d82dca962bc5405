/*
 * Reacts to the rider's body hitting the world. The first crash with a non-opponent turns the
 * rider into a physics ragdoll, briefly slows time and points the camera at the head. Triggers
 * also handle falling into water and reaching the NextTrack marker, which advances the track
 * through the collider manager.
 */
using UnityEngine;

public class RCollisionTester : MonoBehaviour 
{
	GameObject mes;
	bool collided;
	
	// Use this for initialization
	void Start () 
	{
		collided=false;
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		// Only the first crash collision counts.
		if(collided)
			return;
		if(col.transform.tag=="Opponent" || transform.tag=="Opponent")
		{
			return;
		}
		collided=true;
		
		RBike.obj.ConvertAnimToPhyChar();
		RBike.obj.ConvertBodyTo3D();
		// In multiplayer the crash stops here, without slow motion or any change to the hit
		// object.
		if(Menu_BikeMaster.IsMultiPlayer)
			return;
				
		if(col.transform.parent && col.transform.parent.parent)
		{
			CollisionConverter cc= col.transform.parent.parent.GetComponent<CollisionConverter>();
			if(cc!=null)
			{
				cc.ConvertCollisionTo3D();
			}
		}
		Camfollow.mee.player=Camfollow.mee.playerhead;
		makeslow();
			
	}
	void makefast()
	{
		Debug.Log("normal");
		Time.timeScale=1;
		Invoke("camoff",2f);
		
	}
	void camoff()
	{
		RBike.obj.holded=2;
	}
	void makeslow()
	{
		// Invoke runs on scaled time, so the 0.2 s slowdown lasts about 0.67 s of real time.
		Time.timeScale=0.3f;
		Invoke("makefast",0.2f);
	}

	void OnTriggerEnter2D(Collider2D col)
		{
		if( col.transform.tag=="Opponent" || transform.tag=="Opponent" || col.transform.name == "OpponentBike" || col.gameObject.layer == 22)
			{
				return;
			}
		
		if(col.transform.name=="waterTrigger" || col.transform.name.Contains("waterTrigger"))
		{
			Debug.Log(" col name"+col.transform.name);
			RBike.obj.ConvertAnimToPhyChar();
			RBike.obj.ConvertBodyTo3D();
		}

		if(col.name=="NextTrack")
		{
		// The previous marker is re-enabled before this one is disabled, so only the latest marker
		// passed stays off.
		if(ColliderManager.PreveTrackColidder!=null)
				ColliderManager.PreveTrackColidder.SetActive(true);

			ColliderManager.PreveTrackColidder=col.gameObject;
				
			col.gameObject.SetActive(false);
			ColliderManager.mee.MangeTrack(col.transform.parent.gameObject);
		}
		
		
		
	}
	void OnTriggerStay2D(Collider2D col)
	{
		if(RBike.obj.holded==1)
		{
			if(col.transform.parent==null)
				return;
			if(col.transform.parent.parent==null)
				return;
			
			CollisionConverter cc= col.transform.parent.parent.GetComponent<CollisionConverter>();
			if(cc==null)
				return;
			
			cc.ConvertCollisionTo3D();
		}
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
