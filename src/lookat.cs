using UnityEngine;

public class lookat : MonoBehaviour {
	
	public Transform firstlocation;
	public Transform secondlocation;
	public Transform thirdlocation;
	
	// Use this for initialization
	void Start () {
		// Random.Range with ints excludes the upper bound, so target is 0, 1 or 2 and one of the
		// three targets is always chosen.
		int target = Random.Range (0, 3);
		if(target ==0){
			transform.LookAt(firstlocation);
		}
		else if(target == 1){
			transform.LookAt(secondlocation);
		}
		else if(target == 2){
			transform.LookAt(thirdlocation);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
