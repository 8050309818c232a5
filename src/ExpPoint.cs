using UnityEngine;

public class ExpPoint : MonoBehaviour {
	public int health;
	private int maxHealth;
	public Transform HealthBar;
	public int AddExp;
	public int AddHealth;
	// Use this for initialization
	void Start () {
		maxHealth = health;
	}
	
	// Update is called once per frame
	void Update () {
		// Bar width is current health over starting health; e.g. 30 of 60 gives 0.5.
		HealthBar.localScale= new Vector3(health/((float)maxHealth/100)/100,1,1);
		if (gameObject&& health <=0) {
			// Frees a slot in the spawner's count.
			GameObject.Find ("ExpPointerSpawner").GetComponent<ExpPointsSpawner> ().ObjectsNumber--;
			Destroy (gameObject);
		}
	}
}
