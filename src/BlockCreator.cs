/*
 * Supplies falling-block shapes through one shared instance that is created lazily. GetInstance
 * builds it on the first call and fills the shape tables and the random pool. RandomBlockType
 * picks a BlockType from the weighted pool, and CreateBlock maps that type to its list of cells.
 * Each cell is a (line, list) offset from the shape's origin.
 */
using System.Collections.Generic;
using UnityEngine;

// 创建方块
public class BlockCreator {
    /// <summary>
    /// Set once by GetInstance; every later call reuses it.
    /// </summary>
    private static BlockCreator Instance;

    // 随机池
    private List<BlockType> m_RandomBox;

    #region 形状编号
    private List<MyPoint> m_BlockType_T;

    private List<MyPoint> m_BlockType_L_Left;
    private List<MyPoint> m_BlockType_L_Right;

    private List<MyPoint> m_BlockType_Z_Left;
    private List<MyPoint> m_BlockType_Z_Right;

    private List<MyPoint> m_BlockType_I;

    private List<MyPoint> m_BlockType_O;
    #endregion

    private BlockCreator() {}

    // 获取实例
    public static BlockCreator GetInstance() {
        if(Instance == null) {
            Instance = new BlockCreator();
            // Init runs right after construction, so the tables are filled before the instance is
            // returned.
            Instance.Init();
        }
        return Instance;
    }

    // 初始化
    private void Init() {
        // 设置方块随机池
        m_RandomBox = new List<BlockType>() {
            BlockType.TYPE_T,
            BlockType.TYPE_L_LEFT,
            BlockType.TYPE_L_RIGHT,
            BlockType.TYPE_Z_LEFT,
            BlockType.TYPE_Z_RIGHT,
            BlockType.TYPE_I,
            BlockType.TYPE_I,
            BlockType.TYPE_I,
            BlockType.TYPE_O,
        };

        #region 方块形状
        m_BlockType_T = new List<MyPoint>(){
            new MyPoint(0, 0),
            new MyPoint(0, 1),
            new MyPoint(0, 2),
            new MyPoint(1, 1),
        };
        
        m_BlockType_L_Left = new List<MyPoint>(){
            new MyPoint(0, 0),
            new MyPoint(0, 1),
            new MyPoint(1, 1),
            new MyPoint(2, 1),
        };
        m_BlockType_L_Right = new List<MyPoint>(){
            new MyPoint(0, 0),
            new MyPoint(0, 1),
            new MyPoint(1, 0),
            new MyPoint(2, 0),
        };

        m_BlockType_Z_Left = new List<MyPoint>(){
            new MyPoint(0, 0),
            new MyPoint(1, 0),
            new MyPoint(1, 1),
            new MyPoint(2, 1),
        };
        m_BlockType_Z_Right = new List<MyPoint>(){
            new MyPoint(0, 1),
            new MyPoint(1, 0),
            new MyPoint(1, 1),
            new MyPoint(2, 0),
        };

        m_BlockType_I = new List<MyPoint>(){
            new MyPoint(0, 0),
            new MyPoint(0, 1),
            new MyPoint(0, 2),
            new MyPoint(0, 3),
        };

        m_BlockType_O = new List<MyPoint>(){
            new MyPoint(0, 0),
            new MyPoint(0, 1),
            new MyPoint(1, 0),
            new MyPoint(1, 1),
        };
        #endregion
    }

    // 创建指定方块
    public List<MyPoint> CreateBlock(BlockType blockType) {
        // Returns the stored table itself, not a copy, so a caller that edits the list changes
        // every later result for that type.
        switch(blockType) {
            case BlockType.TYPE_T:
                return m_BlockType_T;
            case BlockType.TYPE_L_LEFT:
                return m_BlockType_L_Left;
            case BlockType.TYPE_L_RIGHT:
                return m_BlockType_L_Right;
            case BlockType.TYPE_Z_LEFT:
                return m_BlockType_Z_Left;
            case BlockType.TYPE_Z_RIGHT:
                return m_BlockType_Z_Right;
            case BlockType.TYPE_I:
                return m_BlockType_I;
            case BlockType.TYPE_O:
                return m_BlockType_O;
            default:
                // Any type not listed falls back to a new one-cell list at offset (0, 0).
                return new List<MyPoint>(){
                    new MyPoint(0,0),
                };
        }
    }

    // 随机方块类型
    public BlockType RandomBlockType() {
        // Random.Range with int bounds excludes the upper bound, so the index runs from 0 to 8
        // over the nine pool entries. TYPE_I fills three slots, giving it a 3 in 9 chance, while
        // each other type has 1 in 9.
        return m_RandomBox[Random.Range(0, m_RandomBox.Count)];
    }
}
