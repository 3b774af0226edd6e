using UnityEngine;

/// <summary>
/// Keeps one cloud at a time. When none exists, Update spawns a random prefab at a random position
/// and scale. Otherwise it moves the cloud along negative x at a speed equal to its scale.
/// </summary>
public class cloud : MonoBehaviour {
	public GameObject[] yun_prefab=new GameObject[4];
	private GameObject yun_temp1;
	private float speed;
	// Use this for initialization
	void Start () {
		
	}
	
	void Update () {
		if(yun_temp1==null){
			Vector3 location=new Vector3(Random.Range(0,20),Random.Range(-5,10),0);				
			yun_temp1= Instantiate(yun_prefab[Random.Range(0,3)], 
				location,Quaternion.identity
				)as GameObject;
			float yun_temp_scale=Random.Range(0.4f,1.5f);
			yun_temp1.transform.localScale*=yun_temp_scale;
			yun_temp1.transform.rotation=new Quaternion(0,0,180,0);
			// Larger clouds get a smaller z and move faster, e.g. scale 1.5 adds z 3.5 at speed
			// 1.5, and scale 0.4 adds z 4.6 at speed 0.4.
			yun_temp1.transform.position+=new Vector3(0,0,5-yun_temp_scale);
			speed=-yun_temp_scale;
			
		}else{
			yun_temp1.transform.position+=new Vector3(speed*Time.deltaTime,0,0);
		}
	}
}
