/// <summary>
/// 方块类型
/// </summary>
public enum BlockType {
    TYPE_T,
    TYPE_L_LEFT,
    TYPE_L_RIGHT,
    TYPE_Z_LEFT,
    TYPE_Z_RIGHT,
    TYPE_I,
    TYPE_O,
}
