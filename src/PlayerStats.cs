/*
 * Holds a player's combat and progression stats. Every frame it caps health, respawns the owned
 * player on death and updates the health bar; for the owner it also updates the level text and the
 * experience slider. Other scripts change health and exp directly, and this class applies the
 * results.
 */
using UnityEngine;
using System.Collections;

public class PlayerStats : MonoBehaviour {
	public Transform Health;
	public UnityEngine.UI.Slider sliderExp;
	public UnityEngine.UI.Text TextLvl;
	public int health ;
	public int maxHealth;
	public int healthReg;
	public int ShootDMG;
	public float ShootCurrentSpeed;//dont change
	public float ShootSpeed;
	public int ShootReload;
 	public int PlayerSpeed;
	public int exp;
	public int lvl;
	public int MaxExp;
	public int MaxLvl;

	public PlayerStats(){
	}
	void Start () {
		if (GetComponent<PhotonView> ().isMine) {
			sliderExp = GameObject.Find ("Slider").GetComponent<UnityEngine.UI.Slider> ();
			TextLvl = GameObject.Find ("TextLevel").GetComponent<UnityEngine.UI.Text>();
		}
	}

	IEnumerator CUpdate(){
		if (health > maxHealth) {
			health = maxHealth;
		}
		if (health <= 0  && this.gameObject!=null  &&this.gameObject.GetComponent<PhotonView> ().isMine) {
			PhotonNetwork.Destroy (this.gameObject);
			// The respawn creates a new object from the myPlayer prefab at a random x and y from
			// -50 to 49.
			Vector3 position = new Vector3 (Random.Range (-50, 50), Random.Range (-50, 50), 0.1f);
			PhotonNetwork.Instantiate("myPlayer", position, Quaternion.identity, 0);
		}
		Health.localScale= new Vector3(health/((float)maxHealth/100)/100,1,1);
		if (GetComponent<PhotonView> ().isMine) {
			TextLvl.text = "level: "+lvl;
			sliderExp.value=exp/((float)MaxExp/100)/100;
		}
		// Levels up at most once per frame: with exp 250 and MaxExp 200, exp becomes 50, MaxExp
		// becomes 400 and lvl rises by one.
		if (exp >= MaxExp) {
			exp = exp - MaxExp;
			MaxExp = MaxExp*2;
			lvl++;
		}
		yield return null;
	}

	// Update is called once per frame
	void Update () {
		StartCoroutine (CUpdate());
	}
}
