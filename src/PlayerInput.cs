/*
 * Drives the locally owned player each physics step: it refills the shot cooldown, aims the turret
 * from the mouse axes, moves the player within a square boundary, fires networked bullets, trails
 * the camera and asks the experience spawner to spawn. Start stores the local player in static
 * fields, so code that reads myPlayer or thisObj assumes one owned player per client. Each shot
 * goes through a buffered RPC that all clients run, including ones that join later, to push the
 * bullet and set its owner and damage.
 */
using UnityEngine;
using System.Collections;

public class PlayerInput : Photon.MonoBehaviour
{
	public static GameObject thisObj;
	ExpPointsSpawner expSpawner;
	public Transform towerObj;
	public Transform towerPistol;
	public float MoveSpeed;
	public static PlayerStats myPlayer;

	void Start ()
	{
		PhotonNetwork.sendRate = 40;
		PhotonNetwork.sendRateOnSerialize = 40;
		if (photonView.isMine) {
			expSpawner = GameObject.Find ("ExpPointerSpawner").GetComponent<ExpPointsSpawner> ();
			thisObj = gameObject;
			myPlayer = gameObject.GetComponent<PlayerStats> ();
			myPlayer.ShootCurrentSpeed = myPlayer.ShootSpeed;
		}
	}

	void FixedUpdate ()
	{
		StartCoroutine (CUpdate ());
	}

	IEnumerator CUpdate ()
	{ 
		if (photonView.isMine) {
			if(myPlayer.ShootCurrentSpeed<myPlayer.ShootSpeed){
				// The cooldown rises by 100 per second, so with a ShootSpeed of 50 the next shot
				// becomes available half a second after the last one.
				myPlayer.ShootCurrentSpeed += Time.deltaTime*100;
			}
			Vector3 mousePos = new Vector3 (-ControlFreak2.CF2Input.GetAxis ("Mouse X"), -ControlFreak2.CF2Input.GetAxis ("Mouse Y"), 0);
			float angle = Mathf.Atan2 (mousePos.y, mousePos.x) * Mathf.Rad2Deg;
			towerObj.rotation = Quaternion.Euler (new Vector3 (0, 0, -angle + 90));

			Vector3 np = transform.position+Vector3.left * ControlFreak2.CF2Input.GetAxis ("Horizontal") * MoveSpeed * Time.deltaTime + Vector3.up * ControlFreak2.CF2Input.GetAxis ("Vertical") * MoveSpeed * Time.deltaTime;
			// The player moves only while the target stays within plus or minus 130 on x and y;
			// otherwise the step is dropped.
			if (isAround (np)) {
				transform.position = Vector3.Slerp(transform.position,np,Time.deltaTime*25);
			}
		
			// Shoot
			if (ControlFreak2.CF2Input.GetKey (KeyCode.Space) && myPlayer.ShootCurrentSpeed>=myPlayer.ShootSpeed) {

				GameObject bullet = PhotonNetwork.Instantiate("Bullet", towerPistol.position, Quaternion.identity, 0);
				GetComponent<PhotonView>().RPC("ShotRPC",PhotonTargets.AllBuffered,photonView.viewID,myPlayer.ShootDMG,bullet.GetComponent<PhotonView>().viewID);
				StartCoroutine(timerBullet(bullet));
			}
		// Control camera
			//move
			StartCoroutine (cameraControl ());
		// Control camera //End

			// control Photon
		if(PhotonNetwork.inRoom){
			GetComponent<PhotonView>().RPC("Spawner",PhotonTargets.All,new object[0]);
		}
			expSpawner.CUpdate();
		}
		yield return null;
	}

	IEnumerator cameraControl ()
	{
		Camera.main.transform.position = Vector3.Slerp (Camera.main.transform.position , new Vector3(transform.position.x,transform.position.y,transform.position.z+20), Time.deltaTime * 10);
		yield return null;
	}

	IEnumerator timerBullet(GameObject bullet)
	{
		// A bullet that hits nothing is destroyed 0.6 seconds after firing. The null check skips
		// bullets that were already destroyed on impact.
		yield return new WaitForSeconds (0.6f);
		if (bullet != null) {
			PhotonNetwork.Destroy (bullet);
		}
		yield return null;
	}

	[PunRPC]
	void ShotRPC (int ownedID,int damagePl,int bullet)
	{
		if (photonView.isMine) {
			// The cooldown is reset only on the owner's copy, so the next shot waits for it to
			// refill.
			myPlayer.ShootCurrentSpeed = 0;
		}
		if (PhotonView.Find (bullet) == null) {
			return;
		}
		PhotonView.Find(bullet).gameObject.GetComponent<Rigidbody2D> ().AddRelativeForce (towerObj.up * Time.deltaTime,ForceMode2D.Impulse);
			PhotonView.Find(bullet).gameObject.GetComponent<Bullet> ().setBullet (ownedID,damagePl);
	}

	[PunRPC]
	void Spawner (){
	}

	bool isAround(Vector3 vec){
		if  (vec.x>130||vec.x<-130||vec.y>130||vec.y<-130) {
			return false;
		} else {
			return true;
		}
	}
}
