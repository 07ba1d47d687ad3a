//Turneringen: skjermen som setter opp kampene er ikke i disse filene. GameFlow leser hvem som
//møtes og vanskelighetsgraden herfra, og skriver resultatene tilbake.
public class Tournament
{
	public static Deltaker player = new Deltaker();
	public static Deltaker opponent = new Deltaker();
	public static GameDifficulty tournamentDifficulty;
}

public class Deltaker
{
	public string navn;
	public int wins;
	public int losses;
	public int recentWins;
	public int recentLosses;
}
