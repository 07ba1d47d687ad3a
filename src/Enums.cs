//Spillets enum-typer. Den første verdien er standardverdien som "ikke satt" bygger på.

public enum GameDifficulty { NOT_SELECTED, EASY, NORMAL, HARD }

public enum GameRules { NOT_SELECTED, BEST_OF_3 }

public enum GameMode { SINGLE_MATCH, TOURNAMENT }

public enum roundResult { NOT_OVER, PLAYER_A_WINS, PLAYER_B_WINS, DRAW }

public enum ButtonState { NOT_PRESSED, PRESSED }

public enum JoystickDirection { NONE, LEFT, RIGHT, UP, DOWN }

//Hvilken treff-state et angrep sender den andre karakteren til.
public enum HitType { HIGH, MID }

//hvilket type knapp det er -> make, load etc
public enum ButtonType { MAKE, LOAD }

public enum GameEvent { NONE }
