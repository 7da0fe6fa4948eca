/*
 * Level data asset created from the asset menu. It holds the map's cells and size, the snake's
 * start cell, direction and move period, four numbered password cell sets, and an extra border
 * list. The methods look up, add or remove cells by coordinate, matching on line and list only.
 * The password methods pick a set by index 0 to 3.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡地图数据
/// </summary>
[CreateAssetMenu (fileName ="NewLevel", menuName ="LevelContent/LevelPreset")]
public class LevelContents : ScriptableObject {
    public List<MyPoint> m_Points;              // 地图方块
    public Vector2 m_Size;                      // 地图大小
    public MyPoint m_SnakeStartPosition;        // 蛇起始位置
	public int m_LevelCoreData;					// 关卡核心内容数值（如：关卡需要下落的方块层数）
	public LevelNumber m_LevelNumber;			// 关卡编号
	public MoveDirection m_StartDirection;		// 蛇起始方向
	public float m_SnakeCycle;					// 蛇移动周期
	public bool m_IsBack;						// 是否返回上一关
    // 边界特异
    public bool m_LockBorder;                   // 是否禁用边界
    public List<MyPoint> m_Password0;           // 密码集0
    public List<MyPoint> m_Password1;           // 密码集1
    public List<MyPoint> m_Password2;           // 密码集2
    public List<MyPoint> m_Password3;           // 密码集3
    public int m_StartFallLength;               // 初始被吃数量
    public List<MyPoint> m_ExtraBorder;         // 多余边界

    /// <summary>
    /// Creates the map list and the four password lists. Capacity 15 only reserves space and does
    /// not cap their length. m_ExtraBorder is not created here.
    /// </summary>
    public LevelContents() {
        m_Points = new List<MyPoint>();

        m_Password0 = new List<MyPoint>(15);
        m_Password1 = new List<MyPoint>(15);
        m_Password2 = new List<MyPoint>(15);
        m_Password3 = new List<MyPoint>(15);
    }

    /// <summary>
    /// 游戏胜利
    /// </summary>
    public virtual bool IsVictory() {
        // This version reports no victory for every level.
        return false;
    }

    /// <summary>
    /// 根据坐标值删除地图方块
    /// </summary>
    public void RemovePoint(MyPoint deletePoint) {
        // Removes the first map cell with the same line and list. With no match, RemoveAt receives
        // Count and throws ArgumentOutOfRangeException.
        int index = 0;
        foreach(MyPoint item in m_Points) {
            if(item == deletePoint) {
                break;
            }
            index ++;
        }
        m_Points.RemoveAt(index);
    }

    /// <summary>
    /// 判断坐标是否在地图中
    /// </summary>
    public bool IsIn(MyPoint coordinate) {
        foreach(MyPoint item in m_Points) {
            if(item == coordinate) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断多余边界上是否有指定坐标
    /// </summary>
    public bool IsInExtra(MyPoint coordinate) {
        foreach(MyPoint item in m_ExtraBorder) {
            if(item == coordinate) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 根据坐标值删除地图多余边界
    /// --用于吃密码点后不再影藏
    /// </summary>
    public void RemoveInExtra(MyPoint deletePoint) {
        // Same first-match removal as RemovePoint, applied to the extra border list. A missing
        // coordinate throws the same way.
        int index = 0;
        foreach(MyPoint item in m_ExtraBorder) {
            if(item == deletePoint) {
                break;
            }
            index ++;
        }
        m_ExtraBorder.RemoveAt(index);
    }
    
    /// <summary>
    /// 判断坐标是否在密码方块集中
    /// </summary>
    public bool IsInPassword(MyPoint coordinate, int index) {
        // Any index other than 0 to 3 returns false without searching.
        switch(index) {
            case 0:
                foreach(MyPoint item in m_Password0) {
                    if(item == coordinate) {
                        return true;
                    }
                }
                return false;
            case 1:
                foreach(MyPoint item in m_Password1) {
                    if(item == coordinate) {
                        return true;
                    }
                }
                return false;
            case 2:
                foreach(MyPoint item in m_Password2) {
                    if(item == coordinate) {
                        return true;
                    }
                }
                return false;
            case 3:
                foreach(MyPoint item in m_Password3) {
                    if(item == coordinate) {
                        return true;
                    }
                }
                return false;
            default:
                return false;
        }
    }

    /// <summary>
    /// 根据坐标值删除密码方块集
    /// </summary>
    public void RemoveInPassword(MyPoint deletePoint, int passwordindex) {
        // One counter serves whichever set is chosen. A missing coordinate makes RemoveAt throw,
        // while an index outside 0 to 3 changes nothing.
        int index = 0;
        switch(passwordindex) {
            case 0:
                foreach(MyPoint item in m_Password0) {
                    if(item == deletePoint) {
                        break;
                    }
                    index ++;
                }
                m_Password0.RemoveAt(index);
                break;
            case 1:
                foreach(MyPoint item in m_Password1) {
                    if(item == deletePoint) {
                        break;
                    }
                    index ++;
                }
                m_Password1.RemoveAt(index);
                break;
            case 2:
                foreach(MyPoint item in m_Password2) {
                    if(item == deletePoint) {
                        break;
                    }
                    index ++;
                }
                m_Password2.RemoveAt(index);
                break;
            case 3:
                foreach(MyPoint item in m_Password3) {
                    if(item == deletePoint) {
                        break;
                    }
                    index ++;
                }
                m_Password3.RemoveAt(index);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 根据密码索引添加密码方块
    /// </summary>
    public void AddInPassword(MyPoint coordinate, int passwordindex) {
        // Adds without checking for duplicates. An index outside 0 to 3 is ignored.
        switch(passwordindex) {
            case 0:
                m_Password0.Add(coordinate);
                break;
            case 1:
                m_Password1.Add(coordinate);
                break;
            case 2:
                m_Password2.Add(coordinate);
                break;
            case 3:
                m_Password3.Add(coordinate);
                break;
            default:
                break;
        }
    }
}
