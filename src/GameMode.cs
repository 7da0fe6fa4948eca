/// <summary>
/// 游戏模式
/// </summary>
public enum GameMode {
    GAME_Block,
    GAME_Snake,
    GAME_Mix,
}
