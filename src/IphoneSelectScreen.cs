/*
 * Turns a row of prefab copies into a swipeable carousel. Start clones each prefab at fixed
 * spacing from TargetPoint, then shifts the whole row so the item at currentSelectIndex sits on
 * TargetPoint. Each frame Update reads mouse button 0: a press stops running tweens and records
 * every item's position, and dragging offsets those recorded positions along the chosen axis. On
 * release it picks the item nearest TargetPoint, adjusted by swipe speed, and tweens the row so
 * that item lands there. MouseDownPosition is the shared base that moveGroup, moveGroupWithITween
 * and the public setters all offset from, so it must be refreshed before each move; optional page
 * markers are recoloured to match the nearest item every frame.
 */
using UnityEngine;

public class IphoneSelectScreen : MonoBehaviour {
	public enum selectAxis {
		Axis_X = 0,
		Axis_Y = 1
	}
	
	/// <summary>
	/// Holds prefabs set in the Inspector; Start replaces each non-null entry with its spawned
	/// clone, so after Start the array refers to scene objects. The other methods read every
	/// entry's transform without a null check.
	/// </summary>
	public GameObject[] selectGameObject;
	public int currentSelectIndex;
	public Vector2 GameObjectDistance;
	public selectAxis Axis;
	public bool isShowPages;
	public GameObject selectObj;
	private bool isFingerDown;
	private Vector3 FingerDownPosition;
	private Vector3 curGroupPosition;
	/// <summary>
	/// Per-item positions captured by BackupGroupPosition; every group move is expressed as an
	/// offset from these rather than from the current positions.
	/// </summary>
	private Vector3[] MouseDownPosition;
	private GameObject[] selectObjArray;
	private Vector3 MouseDownPoint;
	private float mouseDownTime;
	private float mouseSpeed;
	public bool isActive = true;
	public Vector2 TargetPoint = new Vector2(0, 0);
	public float ITweenSpeed = 0.8f;
	public float MoveSpeed = 1.0f;
	public Vector3 SelectObjOffset = new Vector3(0, 0, 0);
	public Vector3 SelectObjScale = new Vector3(0.2f, 0.2f, 0.2f);
	public Vector2 SelectObjDistance = new Vector2(0.3f, 0);
	private Ray selectRay = new Ray(new Vector3(0, 0, 0), new Vector3(0, 0, 1));
	/// <summary>
	/// Seconds left of the release tween; -1 means no countdown is running.
	/// </summary>
	private float curFingerUpMoveTime = -1.0f;
	
	// Use this for initialization
	void Start () {
		Vector2 pos = TargetPoint;
		for(int i=0;i<selectGameObject.Length;i++){
			if(selectGameObject[i]!=null){
				Vector3 spawnPos = new Vector3(pos.x, pos.y, selectGameObject[i].transform.position.z);
				selectGameObject[i] = (GameObject)Instantiate(selectGameObject[i], spawnPos, selectGameObject[i].transform.rotation);
				selectGameObject[i].name = "select_" + i;
				pos += GameObjectDistance;
			}
		}
		
		// Pulls the row back so item currentSelectIndex sits on TargetPoint. For example, index 2
		// with spacing (5,0) shifts every item by (-10,0), moving item 2 from TargetPoint+(10,0)
		// onto TargetPoint.
		moveGroup_Start(-currentSelectIndex * GameObjectDistance);
		
		MouseDownPosition = new Vector3[selectGameObject.Length];
		selectObjArray = new GameObject[selectGameObject.Length];
		
		if(isShowPages){
			// Markers are laid out from TargetPoint plus the offset, stepping by
			// SelectObjDistance, independent of the row's current scroll position.
			pos = TargetPoint + new Vector2(SelectObjOffset.x, SelectObjOffset.y);
			for(int i=0;i<selectGameObject.Length;i++){
				Vector3 spherePos = new Vector3(pos.x, pos.y, SelectObjOffset.z);
				selectObjArray[i] = (GameObject)Instantiate(selectObj, spherePos, selectObj.transform.rotation);
				selectObjArray[i].transform.localScale = SelectObjScale;
				selectObjArray[i].name = "selectSphere_" + i;
				pos += SelectObjDistance;
				
				IphoneSelectSphere sphere = (IphoneSelectSphere)selectObjArray[i].GetComponent("IphoneSelectSphere");
				if(currentSelectIndex == i){
					sphere.setSelect(true);
				}else{
					sphere.setSelect(false);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Speed tracking runs before the isActive check, so it keeps following the mouse even
		// while input is ignored.
		CheckMouseSpeed();
		
		if(!isActive){
			return;
		}
		
		if(Input.GetMouseButtonDown(0)){
			isFingerDown = true;
			FingerDownPosition = camera.ScreenToWorldPoint(Input.mousePosition);
			stopAllObjITween();
			// Records positions at the press so the drag below can set absolute positions from
			// this base; after a stopped tween, the base is wherever the items halted.
			BackupGroupPosition();
		}
		
		if(Input.GetMouseButton(0)){
			float distance = 0;
			if(Axis == selectAxis.Axis_X){
				// Distance is measured from the press point, not frame to frame, so moveGroup
				// applies the whole offset each time instead of accumulating it.
				distance = camera.ScreenToWorldPoint(Input.mousePosition).x - FingerDownPosition.x;
			}else if(Axis == selectAxis.Axis_Y){
				distance = camera.ScreenToWorldPoint(Input.mousePosition).y - FingerDownPosition.y;
			}
			moveGroup(distance);
		}
		
		if(Input.GetMouseButtonUp(0)){
			isFingerDown = false;
			// Re-bases on the release positions, which the tween target below is offset from.
			BackupGroupPosition();
			
			int index = getNearTargetPoint_Index();
			Vector2 targetObjPos;
			float moveDistance = 0;
			
			// Faster swipes skip more items: at mouseSpeed 2000 px/s rightward and MoveSpeed 1,
			// 2000×1×0.0005 rounds to 1, so the chosen index drops by one. The result is then
			// clamped to the valid index range.
			index -= Mathf.RoundToInt(mouseSpeed * MoveSpeed * 0.0005f);
			if(index < 0){
				index = 0;
			}
			if(index > selectGameObject.Length - 1){
				index = selectGameObject.Length - 1;
			}
			
			targetObjPos = selectGameObject[index].transform.position;
			if(Axis == selectAxis.Axis_X){
				// Offset that brings the chosen item onto TargetPoint; the same offset is applied
				// to every item, so their spacing is kept.
				moveDistance = TargetPoint.x - targetObjPos.x;
			}else if(Axis == selectAxis.Axis_Y){
				moveDistance = TargetPoint.y - targetObjPos.y;
			}
			moveGroupWithITween(moveDistance);
		}
		
		// The countdown only advances while the finger is up and expires after ITweenSpeed
		// seconds.
		if(curFingerUpMoveTime > 0 && !isFingerDown){
			curFingerUpMoveTime -= Time.deltaTime;
			if(curFingerUpMoveTime < 0){
				curFingerUpMoveTime = -1.0f;
				getSelectObj();
			}
		}
		
		// Markers follow the nearest item every frame, so they update during a drag as well as
		// after the row settles.
		int nearIndex = getNearTargetPoint_Index();
		if(isShowPages){
			for(int i=0;i<selectGameObject.Length;i++){
				IphoneSelectSphere sphere = (IphoneSelectSphere)selectObjArray[i].GetComponent("IphoneSelectSphere");
				if(i == nearIndex){
					sphere.setSelect(true);
				}else{
					sphere.setSelect(false);
				}
			}
		}
	}
	
	void getDistanceAndMoveGroup(){
		float distance;
		if(Axis == selectAxis.Axis_X){
			distance = camera.ScreenToWorldPoint(Input.mousePosition).x - FingerDownPosition.x;
		}else if(Axis == selectAxis.Axis_Y){
			distance = camera.ScreenToWorldPoint(Input.mousePosition).y - FingerDownPosition.y;
		}
	}
	
	Vector2 getNearTargetPoint_GameObjPoint(){
		int nearIndex = -1;
		float minDistance = 100000000f;
		for(int i=0;i<selectGameObject.Length;i++){
			Vector3 objPos = selectGameObject[i].transform.position;
			float distance = 0;
			if(Axis == selectAxis.Axis_X){
				distance = Mathf.Abs(objPos.x - TargetPoint.x);
			}else if(Axis == selectAxis.Axis_Y){
				distance = Mathf.Abs(objPos.y - TargetPoint.y);
			}
			if(distance < minDistance){
				minDistance = distance;
				nearIndex = i;
			}
		}
		return new Vector2(selectGameObject[nearIndex].transform.position.x, selectGameObject[nearIndex].transform.position.y);
	}
	
	/// <summary>
	/// Linear scan along the chosen axis only; strict &lt; keeps the lower index on ties, and an
	/// empty array returns -1.
	/// </summary>
	int getNearTargetPoint_Index(){
		int nearIndex = -1;
		float minDistance = 100000000f;
		for(int i=0;i<selectGameObject.Length;i++){
			Vector3 objPos = selectGameObject[i].transform.position;
			float distance = 0;
			if(Axis == selectAxis.Axis_X){
				distance = Mathf.Abs(objPos.x - TargetPoint.x);
			}else if(Axis == selectAxis.Axis_Y){
				distance = Mathf.Abs(objPos.y - TargetPoint.y);
			}
			if(distance < minDistance){
				minDistance = distance;
				nearIndex = i;
			}
		}
		return nearIndex;
	}
	
	/// <summary>
	/// Sets absolute positions from MouseDownPosition, so repeated calls with growing distances
	/// don't accumulate.
	/// </summary>
	void moveGroup(float move_dis){
		for(int i=0;i<selectGameObject.Length;i++){
			Transform t = selectGameObject[i].transform;
			if(Axis == selectAxis.Axis_X){
				t.position = MouseDownPosition[i] + new Vector3(move_dis, 0, 0);
			}else if(Axis == selectAxis.Axis_Y){
				t.position = MouseDownPosition[i] + new Vector3(0, move_dis, 0);
			}
		}
	}
	
	/// <summary>
	/// Unlike moveGroup, this adds to the current positions; Start calls it before
	/// MouseDownPosition is allocated.
	/// </summary>
	void moveGroup_Start(Vector3 move_dis){
		for(int i=0;i<selectGameObject.Length;i++){
			Transform t = selectGameObject[i].transform;
			t.position = t.position + move_dis;
		}
	}
	
	/// <summary>
	/// Tweens each item over ITweenSpeed seconds toward its backed-up position plus the offset, and
	/// arms the release countdown for the same time.
	/// </summary>
	void moveGroupWithITween(float move_dis){
		for(int i=0;i<selectGameObject.Length;i++){
			if(Axis == selectAxis.Axis_X){
				iTween.MoveTo(selectGameObject[i], MouseDownPosition[i] + new Vector3(move_dis, 0, 0), ITweenSpeed);
			}else if(Axis == selectAxis.Axis_Y){
				iTween.MoveTo(selectGameObject[i], MouseDownPosition[i] + new Vector3(0, move_dis, 0), ITweenSpeed);
			}
		}
		curFingerUpMoveTime = ITweenSpeed;
	}
	
	void BackupGroupPosition(){
		for(int i=0;i<selectGameObject.Length;i++){
			Transform t = selectGameObject[i].transform;
			MouseDownPosition[i] = t.position;
		}
	}
	
	void stopAllObjITween(){
		foreach(GameObject obj in selectGameObject){
			iTween.Stop(obj);
		}
	}
	
	GameObject getSelectObj(){
		foreach(GameObject obj in selectGameObject){
			if(Axis == selectAxis.Axis_X){
				if(Mathf.Abs(obj.transform.position.x - TargetPoint.x) < 0.5){
					return obj;
				}
			}else if(Axis == selectAxis.Axis_Y){
				if(Mathf.Abs(obj.transform.position.y - TargetPoint.y) < 0.5){
					return obj;
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns the first item within 0.5 world units of TargetPoint on the active axis, or -1 when
	/// none is that close, as can happen mid-drag.
	/// </summary>
	int getSelectObjIndex(){
		for(int i=0;i<selectGameObject.Length;i++){
			if(Axis == selectAxis.Axis_X){
				if(Mathf.Abs(selectGameObject[i].transform.position.x - TargetPoint.x) < 0.5){
					return i;
				}
			}else if(Axis == selectAxis.Axis_Y){
				if(Mathf.Abs(selectGameObject[i].transform.position.y - TargetPoint.y) < 0.5){
					return i;
				}
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Animated jump: going from item 1 to item 3 with spacing 5 on X gives a shift of (1-3)×5 =
	/// -10, moving the row left so item 3 reaches TargetPoint. If no item is near TargetPoint,
	/// current is -1 and the shift is computed from that.
	/// </summary>
	public void setCurrentSelectIndex_ITween(int index){
		int current = getSelectObjIndex();
		BackupGroupPosition();
		if(Axis == selectAxis.Axis_X){
			moveGroupWithITween((current - index) * GameObjectDistance.x);
		}else if(Axis == selectAxis.Axis_Y){
			moveGroupWithITween((current - index) * GameObjectDistance.y);
		}
	}
	
	/// <summary>
	/// Same shift as the animated version, but applied at once through moveGroup.
	/// </summary>
	public void setCurrentSelectIndex(int index){
		int current = getSelectObjIndex();
		BackupGroupPosition();
		if(Axis == selectAxis.Axis_X){
			moveGroup((current - index) * GameObjectDistance.x);
		}else if(Axis == selectAxis.Axis_Y){
			moveGroup((current - index) * GameObjectDistance.y);
		}
	}
	
	/// <summary>
	/// Average swipe speed in screen pixels per second over the whole hold; Update reads it on
	/// release to decide how many items to skip.
	/// </summary>
	void CheckMouseSpeed(){
		float distance = 0;
		if(Input.GetMouseButtonDown(0)){
			MouseDownPoint = Input.mousePosition;
			mouseDownTime = Time.time;
			mouseSpeed = 0;
		}
		if(Input.GetMouseButton(0) && Time.time > mouseDownTime){
			if(Axis == selectAxis.Axis_X){
				distance = Input.mousePosition.x - MouseDownPoint.x;
			}else if(Axis == selectAxis.Axis_Y){
				distance = Input.mousePosition.y - MouseDownPoint.y;
			}
			// Pixels per second since press, signed along the chosen axis; it stays 0 on the press
			// frame, where no time has passed.
			mouseSpeed = distance / (Time.time - mouseDownTime);
		}
		if(Input.GetMouseButtonUp(0)){
			MouseDownPoint = new Vector3(0, 0, 0);
		}
	}
}
