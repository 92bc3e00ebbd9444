/*
 * Each test runs Program.Main with scripted arguments, then inspects the scene and the PlayerStats
 * singleton, both static and shared between tests.
 */
using UnityEngine;
using Xunit;

public class GameTests {

	[Fact]
	public void targetsComeOutShootAndDieWhenTouched(){
		PlayerStats.Reset();
		// Two blank seconds, two touches at (150,240), then two more blank seconds.
		Program.Main(new[]{"-", "150,240", "150,240", "-", "-"});
		Assert.InRange(GameObject.Find("Right").transform.position.x, 4.5f, 4.54f);
		Assert.InRange(GameObject.Find("Top").transform.position.y, 2.9f, 2.94f);
		Assert.True(GameObject.Find("ScriptHolder").GetComponent<GameScript>().enemyHits >= 4);
		Assert.Equal(new Vector3((150 + 16) / 800f, 0.5f, 0), GameObject.Find("crosshair").transform.position);
		// The stub camera turns (150,240) into origin (1.5, 2.4, 0), whose point at distance 3 is
		// this vector; the shotgun sits at zero, so LookAt stores it unchanged.
		Assert.Equal(new Vector3(1.5f, 2.4f, 3), GameObject.Find("shotgun").transform.rotation.forward);
		Assert.Equal(1, GameObject.Find("background").audio.plays);
		Assert.Equal(2, PlayerStats.getInstance().shots);
		Assert.Equal(1, PlayerStats.getInstance().hitShots);
		Assert.Null(GameObject.Find("Left"));
	}

	[Fact]
	public void escapeResetsStatsAndLeavesTheLevel(){
		Program.Main(new[]{"400,50", "esc"});
		Assert.Equal(0, PlayerStats.getInstance().shots);
		Assert.Empty(GameObject.scene);
	}
}
