/*
 * Scene-wide game timer and current level index, reached through Singleton.Instance.
 */
using UnityEngine;

public class GameManager : Singleton<GameManager> {
	
	public float gameTimer;
	public int currentLevelIndex;
}
