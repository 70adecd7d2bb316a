/// <summary>
/// 游戏状态: playing a level, the level finished, or out of hearts.
/// </summary>
public enum GameState {
    Playing,
    Finished,
    GameOver
}
