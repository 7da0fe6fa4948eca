/// <summary>
/// 移动方向
/// </summary>
public enum MoveDirection {
    Up,
    Down,
    Left,
    Right,
    None,
}
