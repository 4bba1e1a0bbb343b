using UnityEngine;

/// <summary>
/// Holds one state object for each game phase.
/// </summary>
public struct GameStates {
	public IGameState initial;
	public IGameState actionPhase;
	public IGameState pause;
	public IGameState victory;
	public IGameState defeat;
	public IGameState loading;
}
public interface IGameState 
{
    void Initialize(int index); // Initialize state data
    void OnEnter(); // What to do when machine switches to this state
    void OnExit(); // Cleanup before we switch states
    void Update(); // Main logic goes here
}
