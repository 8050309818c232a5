using UnityEngine;
using Xunit;

// Each test builds the start's scene, joins and plays frames, as the game runs.
public class GameTests
{
	static Game Begin ()
	{
		var game = Game.Build ();
		Game.Join (1);
		Game.Play (1, 0, 0, 0, 0, false);
		return game;
	}

	[Fact]
	public void JoinBringsOneOwnTankAtARandomSpot ()
	{
		Begin ();
		var tank = Assert.Single (Object.FindObjectsOfType<PlayerStats> ());
		Assert.Equal ("Player", tank.tag);
		Assert.True (tank.GetComponent<PhotonView> ().isMine);
		var p = tank.transform.position;
		Assert.InRange (p.x, -50, 49);
		Assert.InRange (p.y, -50, 49);
		Assert.Equal (0.1f, p.z);
		Assert.True (GameObject.Find ("Slider"));
	}
}
