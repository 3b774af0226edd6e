/*
 * Shows the player's star total using digit materials on up to four named objects, and refreshes
 * it every physics step. For 1234, sum4 shows 1, sum1 shows 2, sum2 shows 3 and sum3 shows 4. sum4
 * is hidden when the thousands digit is 0.
 */
using UnityEngine;

public class stars_sum : MonoBehaviour {
	private	int star_sum;
	public	Material[] num_material=new Material[10];
	 void Start()
	{
		draw_num();
	}
	void draw_num()
	{
		
		star_sum = highscore.get_star_sum();
		
		int hundreds,tens,thousands;
		int units	=star_sum%10;
		star_sum = star_sum/10;
		tens =star_sum%10;
		star_sum = star_sum/10;
		hundreds=star_sum%10;
		
		star_sum = star_sum/10;
		thousands=star_sum%10;
		
		
			GameObject stars_sum1 = GameObject.Find("stars_sum_show/sum1");
			if(stars_sum1 !=null)
			{
				stars_sum1.renderer.material=num_material[hundreds];
			}
			
		
			GameObject stars_sum2 = GameObject.Find("stars_sum_show/sum2");
			if(stars_sum2 !=null)
			{
				stars_sum2.renderer.material=num_material[tens];
			}
		
			GameObject stars_sum3 = GameObject.Find("stars_sum_show/sum3");
			if(stars_sum3 !=null)
			{
				stars_sum3.renderer.material=num_material[units];
			}
		if(thousands>0)
			{
				GameObject stars_sum4 = GameObject.Find("stars_sum_show/sum4");
				if(stars_sum4 !=null)
				{
					stars_sum4.renderer.material=num_material[thousands];
					stars_sum4.renderer.enabled=true;
				}
			}
			
			else
			{
				GameObject stars_sum4 = GameObject.Find("stars_sum_show/sum4");
				if(stars_sum4 !=null)
				{
					
					stars_sum4.renderer.enabled=false;
				}
			}
	}
	void FixedUpdate()
	{
		draw_num();
	}
	
}
