using UnityEngine;

/// <summary>
/// Keeps the main camera behind and above its target, looking down at it; holding the right mouse
/// button, Mouse X turns the view around the target. The camera lives across level loads.
/// </summary>
public class CameraControllercs : MonoBehaviour {
	public GameObject target;
	private float distance = 8f;
	private float height = 4f;
	private float lookSpeed = 120f;
	private float lookAngle;
	
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	void LateUpdate () {
		if(Input.GetMouseButton(1)){
			lookAngle += Input.GetAxis("Mouse X") * lookSpeed * Time.deltaTime;
		}
		if(target == null){
			return;
		}
		Quaternion turn = target.transform.rotation * Quaternion.Euler(0, lookAngle, 0);
		transform.position = target.transform.position + turn * new Vector3(0, height, -distance);
		transform.rotation = turn * Quaternion.Euler(Mathf.Atan2(height, distance) * Mathf.Rad2Deg, 0, 0);
	}
}
