/// <summary>
/// One shared shot tally; Reset replaces it, and addHitShot also counts a shot, so hits are a
/// subset of shots.
/// </summary>
public class PlayerStats {

	private static PlayerStats instance = new PlayerStats();
	public int shots;
	public int hitShots;

	public static PlayerStats getInstance(){
		return instance;
	}

	public static void Reset(){
		instance = new PlayerStats();
	}

	public void addShot(){
		shots++;
	}

	public void addHitShot(){
		addShot();
		hitShots++;
	}
}
