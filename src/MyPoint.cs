/*
 * A grid coordinate value type with two state flags, compared by line and list alone. Next and
 * Behind step one cell along a MoveDirection and undo each other. ChangeColor returns a copy with
 * its flags updated.
 */
using UnityEngine;

/// <summary>
/// 界面坐标结构
/// </summary>
[System.Serializable]
public struct MyPoint {
    public int pointLine;       // 坐标所在行数
    public int pointList;       // 坐标所在列数
    public bool pointFlag;      // 坐标状态标志--true--状态点或已占点， false--自由点
    public bool isDisplay;      // 坐标是否显示--true--方框形式显示， false--色块形式显示
    
    ///<summary>
    ///构造函数
    ///</summary>
    public MyPoint(int line, int list, bool flag = false, bool display = true) {
        pointLine = line;
        pointList = list;
        pointFlag = flag;
        isDisplay = display;
    }

    /// <summary>
    /// 更改色块状态
    /// --如果已寻找到，不更改形式
    /// </summary>
    public MyPoint ChangeColor(bool isFind) {
        // Flips pointFlag and sets isDisplay to the opposite of isFind. For (3, 4, false, true),
        // ChangeColor(true) returns (3, 4, true, false).
        return new MyPoint(pointLine, pointList, !pointFlag, !isFind);
    }

    // ———————————运算符重载———————————— //
    public static bool operator==(MyPoint a, MyPoint b) {
        // pointFlag and isDisplay are ignored, so two points in the same cell with different flags
        // compare equal.
        if(a.pointLine == b.pointLine && a.pointList == b.pointList) {
            return true;
        }
        else {
            return false;
        }
    }

    public static bool operator!=(MyPoint a, MyPoint b) {
        if(a.pointLine == b.pointLine && a.pointList == b.pointList) {
            return false;
        }
        else {
            return true;
        }
    }

    /// <summary>
    /// 判断正后方坐标
    /// </summary>
    /// <param name="moveDirection">移动方向</param>
    public MyPoint Behind(MoveDirection moveDirection) {
        switch(moveDirection) {
            case MoveDirection.Up:
                return new MyPoint(pointLine - 1, pointList);
            case MoveDirection.Down:
                return new MyPoint(pointLine + 1, pointList);
            case MoveDirection.Left:
                return new MyPoint(pointLine, pointList + 1);
            case MoveDirection.Right:
                return new MyPoint(pointLine, pointList - 1);
            default:
                // An unknown direction yields new MyPoint(), which is cell (0, 0) with both flags
                // false. The constructor, by contrast, defaults display to true.
                return new MyPoint();
        }
    }

    /// <summary>
    /// 判断坐标方向
    /// </summary>
    /// <param name="moveDirection">移动方向</param>
    public MyPoint Next(MoveDirection moveDirection) {
        switch(moveDirection) {
            case MoveDirection.Up:
                return new MyPoint(pointLine + 1, pointList);
            case MoveDirection.Down:
                return new MyPoint(pointLine - 1, pointList);
            case MoveDirection.Left:
                return new MyPoint(pointLine, pointList - 1);
            case MoveDirection.Right:
                return new MyPoint(pointLine, pointList + 1);
            default:
                return new MyPoint();
        }
    }

    
}
