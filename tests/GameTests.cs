/*
 * Checks the game's rules through Game's static entry points and the own tank that
 * PlayerInput.myPlayer points at. Begin sets up with seed 1, Aside parks the tank away from the
 * targets aiming along +x, and FireUntil holds Space. Assertions read state straight from the
 * scene with FindObjectsOfType and Find.
 */
using UnityEngine;
using Xunit;

// Each test builds the start's scene, joins and plays frames, as the game runs.
public class GameTests
{
	static PlayerStats Me { get { return PlayerInput.myPlayer; } }
	static Bullet[] Bullets { get { return Object.FindObjectsOfType<Bullet> (); } }

	static Game Begin ()
	{
		var game = Game.Build ();
		Game.Join (1);
		// After this single frame the tests expect the own tank to exist and Me to point at it.
		Game.Play (1, 0, 0, 0, 0, false);
		return game;
	}

	// Puts the own tank clear of the targets, aiming along +x.
	static void Aside ()
	{
		Me.transform.position = new Vector3 (100, 100, 0.1f);
		Game.Play (1, 0, 0, 1, 0, false);
	}

	static void FireUntil (System.Func<bool> done)
	{
		// At most 60 frames, so a condition that never comes true ends the loop instead of
		// hanging.
		for (int i = 0; i < 60 && !done (); i++)
			Game.Play (1, 0, 0, 1, 0, true);
	}

	static void AtSpawn (PlayerStats tank)
	{
		Assert.Equal ("Player", tank.tag);
		Assert.True (tank.GetComponent<PhotonView> ().isMine);
		var p = tank.transform.position;
		Assert.InRange (p.x, -50, 49);
		Assert.InRange (p.y, -50, 49);
		Assert.Equal (0.1f, p.z);
	}

	[Fact]
	public void JoinBringsOneOwnTankAtARandomSpot ()
	{
		Begin ();
		AtSpawn (Assert.Single (Object.FindObjectsOfType<PlayerStats> ()));
		Assert.True (GameObject.Find ("Slider"));
	}

	[Fact]
	public void MouseTurnsTheTower ()
	{
		Begin ();
		var tower = Me.GetComponent<PlayerInput> ().towerObj;
		Game.Play (1, 0, 0, 1, 0, false);
		Assert.Equal (1, tower.up.x, 4);
		Game.Play (1, 0, 0, 0, 1, false);
		Assert.Equal (-1, tower.up.y, 4);
	}

	[Fact]
	public void AxesMoveTheTankInsideTheBounds ()
	{
		Begin ();
		var t = Me.transform;
		var p = t.position;
		Game.Play (5, 1, 0, 0, 0, false);
		Assert.True (t.position.x < p.x - 0.5f);
		p = t.position;
		Game.Play (5, 0, 1, 0, 0, false);
		Assert.True (t.position.y > p.y + 0.5f);
		// An x of -129.9 is at the left bound: another push with H 1, which moved the tank to
		// lower x above, leaves x unchanged.
		t.position = new Vector3 (-129.9f, 0, 0.1f);
		Game.Play (5, 1, 0, 0, 0, false);
		Assert.Equal (-129.9f, t.position.x);
	}

	[Fact]
	public void SpaceShootsOnceTheCooldownIsFullAndBulletsExpire ()
	{
		var game = Begin ();
		Aside ();
		Game.Play (1, 0, 0, 1, 0, true);
		var b = Assert.Single (Bullets);
		var gone = b.GetComponent<PhotonView> ().viewID;
		Assert.Equal (Me.GetComponent<PhotonView> ().viewID, b.GetOwned ());
		Assert.Equal (Me.ShootDMG, b.GetDamage ());
		Assert.Equal (0, Me.ShootCurrentSpeed);
		// The cooldown refills by 2 a frame: 24 frames take it from 0 to 48, short of ShootSpeed
		// 50, so no second bullet appears yet.
		Game.Play (24, 0, 0, 1, 0, true);
		Assert.Equal (48, Me.ShootCurrentSpeed);
		Assert.Single (Bullets);
		Game.Play (1, 0, 0, 1, 0, true);
		Assert.Equal (2, Bullets.Length);
		Game.Play (4, 0, 0, 1, 0, false);
		Assert.Equal (2, Bullets.Length);
		// The first bullet is gone 30 frames after it was fired, while the second lives on.
		Game.Play (1, 0, 0, 1, 0, false);
		Assert.Single (Bullets);
		// Another player's shot, and a late join's replay of one whose bullet is gone, leave our cooldown.
		var other = game.Other (-100, -100);
		// This bullet gets a local view ID; the RPC below hands its ownership to the other tank.
		var shot = PhotonNetwork.Instantiate ("Bullet", new Vector3 (-100, -99, 0.1f), Quaternion.identity, 0);
		var c = Me.ShootCurrentSpeed;
		other.RPC ("ShotRPC", PhotonTargets.AllBuffered, other.viewID, 10, shot.GetComponent<PhotonView> ().viewID);
		Assert.Equal (c, Me.ShootCurrentSpeed);
		Assert.Equal (other.viewID, shot.GetComponent<Bullet> ().GetOwned ());
		// The bullet with this view ID was destroyed; the test passes as long as the RPC does not
		// throw.
		other.RPC ("ShotRPC", PhotonTargets.AllBuffered, other.viewID, 10, gone);
	}

	[Fact]
	public void CameraFollowsTheTank ()
	{
		Begin ();
		var d = Camera.main.transform.position - Me.transform.position;
		Game.Play (10, 0, 0, 0, 0, false);
		var e = Camera.main.transform.position - Me.transform.position;
		Assert.True (e.x * e.x + e.y * e.y < (d.x * d.x + d.y * d.y) / 10);
	}

	[Fact]
	public void TargetsFillTheSpawnersSquare ()
	{
		Begin ();
		Game.Play (14, 0, 0, 0, 0, false);
		var targets = Object.FindObjectsOfType<ExpPoint> ();
		Assert.Equal (10, targets.Length);
		foreach (var t in targets) {
			Assert.InRange (t.transform.position.x, -20, 19);
			Assert.InRange (t.transform.position.y, -20, 19);
		}
	}

	[Fact]
	public void ShotTargetsLoseHealthAndTheirKillRewardsTheShooter ()
	{
		Begin ();
		Game.Play (10, 0, 0, 0, 0, false);
		Aside ();
		var t = Object.FindObjectsOfType<ExpPoint> () [0];
		// Placed 5 units ahead of the tower, which Aside turned to +x.
		t.transform.position = new Vector3 (105, 100, 1);
		Me.health = 95;
		FireUntil (() => t.health < 20);
		// One hit of ShootDMG 10 takes health 20 to 10, and the bar's x scale to 10 / 20 = 0.5.
		Assert.Equal (10, t.health);
		Assert.Equal (0.5f, t.HealthBar.localScale.x);
		FireUntil (() => !t);
		Assert.Equal (30, Me.exp);
		// The kill gives AddExp 30, and health 95 plus AddHealth 10 is clamped to maxHealth 100.
		Assert.Equal (100, Me.health);
		var spawner = GameObject.Find ("ExpPointerSpawner").GetComponent<ExpPointsSpawner> ();
		Assert.Equal (9, spawner.ObjectsNumber);
		Game.Play (1, 0, 0, 1, 0, false);
		// One frame after the count drops to 9, the spawner is back at 10.
		Assert.Equal (10, Object.FindObjectsOfType<ExpPoint> ().Length);
	}

	[Fact]
	public void ShotTanksLoseHealthAndTheirKillGivesHalfTheirExp ()
	{
		var game = Begin ();
		Aside ();
		var other = game.Other (105, 100).GetComponent<PlayerStats> ();
		other.health = 20;
		other.exp = 7;
		FireUntil (() => other.health < 20);
		Game.Play (1, 0, 0, 1, 0, false);
		Assert.Equal (10, other.health);
		Assert.Empty (Bullets);
		FireUntil (() => other.health <= 0);
		// Half of the other tank's exp of 7 rounds down to 3.
		Assert.Equal (3, Me.exp);
	}

	[Fact]
	public void ExpLevelsUpAndHealthIsClamped ()
	{
		Begin ();
		Me.exp = 130;
		Me.health = 150;
		Game.Play (1, 0, 0, 0, 0, false);
		// An exp of 130 passes MaxExp 100: level 1, taking off the 100 leaves 30, and MaxExp
		// becomes 200.
		Assert.Equal (1, Me.lvl);
		Assert.Equal (30, Me.exp);
		Assert.Equal (200, Me.MaxExp);
		Assert.Equal (100, Me.health);
		Game.Play (1, 0, 0, 0, 0, false);
		Assert.Equal ("level: 1", GameObject.Find ("TextLevel").GetComponent<UnityEngine.UI.Text> ().text);
		// The slider shows exp over MaxExp: 30 / 200 = 0.15.
		Assert.Equal (0.15f, GameObject.Find ("Slider").GetComponent<UnityEngine.UI.Slider> ().value, 4);
	}

	[Fact]
	public void ADeadTankComesBackAsANewOne ()
	{
		Begin ();
		var old = Me;
		old.health = 0;
		// Two frames are enough for the dead tank to go and a new one to appear.
		Game.Play (2, 0, 0, 0, 0, false);
		Assert.False (old);
		var tank = Assert.Single (Object.FindObjectsOfType<PlayerStats> ());
		AtSpawn (tank);
		Assert.Same (tank, PlayerInput.myPlayer);
		Assert.NotEqual (old.GetComponent<PhotonView> ().viewID, tank.GetComponent<PhotonView> ().viewID);
		Assert.Equal (100, tank.health);
	}
}
