/*
 * Throws the stick on each left mouse press. The time scale is set to SlowMotion, the rigidbody is
 * woken, and a force of Power times the vector from MainPoint to ForcePoint is applied at
 * MainPoint.
 */
using UnityEngine;

public class Throwing : MonoBehaviour {
	public Transform Stick;
	public Transform MainPoint;
	public Transform ForcePoint;
	public float Power = 500f;
	public float SlowMotion = 1f;
	
	// Use this for initialization
	void Start () {
		Stick.rigidbody.Sleep();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Time.timeScale = SlowMotion;
			
			Stick.rigidbody.WakeUp();
			Vector3 dirThrow = ForcePoint.position - MainPoint.position;
       		Stick.rigidbody.AddForceAtPosition(dirThrow * Power, MainPoint.position);
		}
	}
}
