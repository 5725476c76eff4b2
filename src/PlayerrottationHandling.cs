/*
 * Clamps yaw to the arc through 0 between 320 and 40 degrees: angles from just over 40 up to 200
 * snap to 40, angles from 200 up to 320 snap to 320, so 250 becomes 320.
 */
using UnityEngine;

public class PlayerrottationHandling : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.eulerAngles.y >40 ){
			if(transform.eulerAngles.y <320){
				if(transform.eulerAngles.y < 200){
				 transform.eulerAngles = new Vector3(transform.eulerAngles.x,40,transform.eulerAngles.z);  
										}
				if(transform.eulerAngles.y >=200){
					transform.eulerAngles =new Vector3(transform.eulerAngles.x,320,transform.eulerAngles.z);   
				}
			}
							}
	}
}
