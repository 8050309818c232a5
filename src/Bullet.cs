/*
 * Applies a networked bullet's damage when it hits a player or an experience point in 2D, and
 * credits the shooter with a reward when that hit drops the target's health to zero or below.
 * setBullet must run first so the damage and the owner's view ID are set; until then both are zero
 * and a hit does nothing. Only the client that owns the bullet destroys it over the network, and
 * hits on other tags leave the bullet alive.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	private int ownedID;
	private int damage;

	public Bullet (){
		
	}
	public void setBullet(int ownedID,int damage){
		this.ownedID = ownedID;
		this.damage = damage;
	}
	public int GetDamage(){
		return damage;
	}
	public int GetOwned(){
		return ownedID;
	}
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.transform.tag == "Player"){
			coll.transform.gameObject.GetComponent<PlayerStats>().health -= GetDamage();
			if(coll.transform.gameObject.GetComponent<PlayerStats>().health<=0){
				// The kill reward is half the victim's exp with integer division, so a victim with
				// 31 exp gives the shooter 15.
				PhotonView.Find(GetOwned()).gameObject.GetComponent<PlayerStats>().exp+=coll.transform.gameObject.GetComponent<PlayerStats>().exp/2;
			}
			if(gameObject && GetComponent<PhotonView>().isMine){
				PhotonNetwork.Destroy(gameObject);
			}
		} else if(coll.transform.gameObject.tag == "ExpPoint"){
			coll.transform.gameObject.GetComponent<ExpPoint>().health -= GetDamage();
			if(coll.transform.gameObject.GetComponent<ExpPoint>().health<=0){
				PhotonView.Find(GetOwned()).gameObject.GetComponent<PlayerStats>().exp+=coll.transform.gameObject.GetComponent<ExpPoint>().AddExp;
				PhotonView.Find(GetOwned()).gameObject.GetComponent<PlayerStats>().health+=coll.transform.gameObject.GetComponent<ExpPoint>().AddHealth;
			}
			if(gameObject && GetComponent<PhotonView>().isMine){
				PhotonNetwork.Destroy(gameObject);
			}
		}
	}
}
