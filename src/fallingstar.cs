/*
 * Spawns at most one shooting star at a time near (positionx, positiony), moves it along a random
 * angle for a short time, then destroys it.
 */
using UnityEngine;

public class fallingstar : MonoBehaviour {
	public GameObject fallingstar_t;
	private GameObject fallingstar_temp;
	private float ttm;
	private float speed;
	private float angle;
	
	private float eve_time_min=5.0f;
	private float eve_time_max=15.0f;
	
	public int positionx;
	public int positiony;
	public float size;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if (fallingstar_temp == null) {			
			// The wait limit is redrawn every step, somewhere between 5 and 15 seconds.
			if(Time.timeSinceLevelLoad-ttm>Random.Range(eve_time_min,eve_time_max)){
				// The int overload yields whole degrees from 195 to 214.
				angle = Random.Range(195,215);
				
				fallingstar_temp = (GameObject)Instantiate(fallingstar_t);
				
				float tmpw = Random.Range(-10,10);
				float tmph = Random.Range(-5,5);
																
				fallingstar_temp.transform.position = new Vector3(positionx+tmpw, positiony+tmph, 11);
				
				fallingstar_temp.transform.Rotate(new Vector3(0,0,angle),Space.Self);
				speed = Random.Range(0.3f,0.4f);
				
				fallingstar_temp.transform.localScale*=size*Random.Range(0.3f,0.5f);
				ttm=Time.timeSinceLevelLoad;
				

			}
			
		}else{
			// The star moves for twice its step size in seconds; for example, 0.3 gives 0.6 s of
			// motion at 0.3 units per fixed step.
			if(Time.timeSinceLevelLoad-ttm<speed*2){
				
				fallingstar_temp.transform.position+=new Vector3 (Mathf.Cos(angle*Mathf.Deg2Rad)*speed,
																		Mathf.Sin(angle*Mathf.Deg2Rad)*speed,
																		 0);
			}else{
				Destroy(fallingstar_temp);
				ttm=Time.timeSinceLevelLoad;
			}
		}	
			
	}
}
