using UnityEngine;

/// <summary>
/// A page dot that swaps between two materials to show selection.
/// </summary>
public class IphoneSelectSphere : MonoBehaviour {
	private bool isSelect;
	public Material selectMaterial;
	public Material unselectMaterial;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Assigning renderer.material gives this object its own material instance.
	/// </summary>
	public void setSelect(bool s){
		isSelect = s;
		if(isSelect){
			//change material to select
			gameObject.renderer.material = selectMaterial;
		}else{
			//change material to un select
			gameObject.renderer.material = unselectMaterial;
		}
	}
}
