using UnityEngine;

public class CAlien : MonoBehaviour {
	
	
	//variables públicas para que la persona que usa el script pueda establecerlas
	public Transform target;
	public int moveSpeed;
	public int rotationSpeed;
	public GameObject Alien;
	public GameObject AlienObject;
	
	public int Contador; 
	
	
	private Transform myTransform; //pues es más rápido
	
	void Awake() { //awake es llamado antes que start
		myTransform = transform; //cache the transform
	}
	
	void Start () {
		// Needs an object tagged Player at start; otherwise go is null and the next line throws.
		GameObject go = GameObject.FindGameObjectWithTag("Player"); //encuentra objeto etiquetado como Player
		Debug.Log(Contador=0);
		Contador=0;
		target = go.transform; //especifica objetivo
	}
	void Update () {
		Debug.DrawLine (target.position, myTransform.position, Color.yellow);  
		
		// Slerp covers rotationSpeed × deltaTime of the remaining turn, clamped to 1; at 60 fps,
		// 60 or more snaps instantly.
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
		
		//mover
		myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
	}
	
	void OnTriggerEnter (Collider Other) 
	{
		if (Other.transform.tag == "Bala") 
		{
			Alien.gameObject.active = false;
			
			Instantiate (AlienObject, new Vector3 (Time.time /10000000 * 100, 0, 100), transform.rotation);  //asign position and instantiate the object
			transform.localPosition = new Vector3 (Time.time /10000000 * 100, 0, 100); //se posiciona el gameobject padre (alien destruido) en una nueva posición
			
		}
		
		if (Other.transform.tag == "Player") 
		{
			// This scene must be in the build settings.
			Application.LoadLevel ("Menu Muerte");
		}
		
	}
}
