using UnityEngine;

public class lookat : MonoBehaviour {
	
	public Transform firstlocation;
	public Transform secondlocation;
	public Transform thirdlocation;
	
	// Use this for initialization
	void Start () {
		// Random.Range with ints excludes the upper bound, so temp is 0, 1 or 2 and one of the
		// three targets is always chosen.
		int temp = Random.Range (0, 3);
		if(temp ==0){
			transform.LookAt(firstlocation);
		}
		else if(temp == 1){
			transform.LookAt(secondlocation);
		}
		else if(temp == 2){
			transform.LookAt(thirdlocation);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
