/*
 * Offers a static event for a yes answer, integer answer codes, and static entry points for
 * showing review prompts.
 */
using UnityEngine;

public class Review : MonoBehaviour {
   public delegate void REVIEW_ME_YES_DELEGATE();
 	public static event REVIEW_ME_YES_DELEGATE REVIEW_ME_YES_EVENT;
   public static int REVIEW_ME_READY = 0;
   public static int REVIEW_ME_YES = 1;
   public static int REVIEW_ME_NO = 2;
   /// <summary>
   /// Removes every subscriber at once.
   /// </summary>
   public static void clear_REVIEW_ME_YES_EVENT(){
		REVIEW_ME_YES_EVENT =  null;
	}
   void Start () {

   }


    void Update () {
    }
   public static void ShowReviewMe(GameObject obj) {
 
   }
	
	public static void ShowReviewWithURL(){

	}
}
