/*
 * Pairs a snake segment's current cell with the cell it moves to next.
 */
using UnityEngine;

/// <summary>
/// 蛇节点身体
/// </summary>
public struct SnakeBody {
    public MyPoint CurrentPosition;
    public MyPoint NextPosition;

    public SnakeBody(MyPoint currentPosition, MyPoint nextPosition) {
        this.CurrentPosition = currentPosition;
        this.NextPosition = nextPosition;
    }

}
