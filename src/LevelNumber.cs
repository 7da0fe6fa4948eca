/// <summary>
/// 关卡编号
/// </summary>
public enum LevelNumber {
    Level_ExpelStaff,
    Level_Tetris,
    Level_Puzzle,
    Level_Grow,
    Level_Password,
    Level_3,
}
