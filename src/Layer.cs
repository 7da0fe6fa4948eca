/*
 * A Layer is a named set of points drawn relative to its Coordinate, with a Size that covers its
 * content and an IsDisplay switch. Assigning ViewContent recomputes Size. The add and remove
 * methods edit the list in place and leave Size as it was. Every lookup compares only line and
 * list, scans the list, and acts on the first point found at that coordinate.
 */
using UnityEngine;
using System.Collections.Generic;

public class Layer {
    private string m_LayerName;                     // 图层名称
    private MyPoint m_LayerCoordinate;              // 图层坐标
    private MySize m_LayerSize;                     // 图层尺寸
    private List<MyPoint> m_LayerContent;           // 图层内容
    private bool m_IsDisplay;                       // 图层是否显示

    public string Name{ set{ m_LayerName = value;} get{ return m_LayerName;} }
    public bool IsDisplay{ set{ m_IsDisplay = value;} get{ return m_IsDisplay;} }
    public MyPoint Coordinate{ set{ m_LayerCoordinate = value;} get{ return m_LayerCoordinate;} }
    public MySize Size{ set{ m_LayerSize = value;} get{ return m_LayerSize;} }
    /// <summary>
    /// The setter keeps the given list itself and recalculates Size from it. Adding to or removing
    /// from the list afterwards does not update Size.
    /// </summary>
    public List<MyPoint> ViewContent{ 
        set{ 
            m_LayerContent = value;
            UpdateLayerSize();
        } 
        get{ return m_LayerContent;}
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    public Layer() {
        Name = "";
        Coordinate = new MyPoint(0,0);
        Size = new MySize(0,0);
        // Size was set just before, so assigning the empty list here recomputes it to 1 by 1: an
        // empty list gives a maximum of 0, plus one.
        ViewContent = new List<MyPoint>();
        IsDisplay = true;
    }

    /// <summary>
    /// 添加图层显示内容
    /// --返回行数参数
    /// </summary>
    public int AddViewContent(List<MyPoint> points) {
        // Returns the largest pointLine among the added points, or 0 when the list is empty or
        // every line is negative.
        int lineCount = 0;
        foreach(MyPoint item in points) {
            ViewContent.Add(item);
            if(item.pointLine > lineCount) {
                lineCount = item.pointLine;
            }
        }
        return lineCount;
    }
    public void AddViewContent(MyPoint[] points) {
        foreach(MyPoint item in points) {
            // Points with a negative line or list are dropped. This overload returns nothing.
            if(item.pointLine >= 0 && item.pointList >= 0) {
                ViewContent.Add(item);
            }
        }
    }
    public void AddPoint(MyPoint point) {
        ViewContent.Add(point);
    }

    /// <summary>
    /// 根据坐标值删除图层内容
    /// </summary>
    public void RemovePoint(MyPoint removedPoint) {
        // Removes the first point with the same line and list, whatever its flags. With no match,
        // the index reaches Count and RemoveAt throws ArgumentOutOfRangeException.
        int index = 0;
        foreach(MyPoint item in ViewContent) {
            if(item == removedPoint) {
                break;
            }
            index ++;
        }
        ViewContent.RemoveAt(index);
    }
    public void RemovePoint(int line, int list) {
        int index = 0;
        foreach(MyPoint item in ViewContent) {
            if(item.pointLine == line && item.pointList == list) {
                break;
            }
            index ++;
        }
        ViewContent.RemoveAt(index);
    }
    public void RemovePoint(Vector2 coordinate) {
        int index = 0;
        foreach(MyPoint item in ViewContent) {
            // x selects the list and y the line; each is rounded to the nearest integer before
            // comparing.
            if(item.pointLine == Mathf.RoundToInt(coordinate.y) && item.pointList == Mathf.RoundToInt(coordinate.x)) {
                break;
            }
            index ++;
        }
        ViewContent.RemoveAt(index);
    }

    /// <summary>
    /// 更新图层尺寸
    /// </summary>
    private void UpdateLayerSize() {
        int maxWidth = 0;
        int maxLine = 0;
        foreach(MyPoint item in ViewContent) {
            if(item.pointList > maxWidth) {
                maxWidth = item.pointList;
            }
            if(item.pointLine > maxLine) {
                maxLine = item.pointLine;
            }
        }
        m_LayerSize.Width = maxWidth + 1;
        m_LayerSize.Height = maxLine + 1;
    }

    /// <summary>
    /// 查询坐标是否有方块, flag: true--有数据, false--无数据
    /// </summary>
    public bool CheckPoint(int line, int list) {
        foreach(MyPoint item in ViewContent) {
            if(item.pointLine == line && item.pointList == list) {
                // Returns the stored flag of the first matching point, so a point with a false
                // flag reads the same as no point.
                return item.pointFlag;
            }
        }
        return false;
    }
    /// <summary>
    /// 查询坐标是否影藏, flag: true--影藏, false--显示或无数据
    /// </summary>
    public bool CheckDisplay(int line, int list) {
        foreach(MyPoint item in ViewContent) {
            if(item.pointLine == line && item.pointList == list) {
                // The result is inverted: a point stored with isDisplay false reports true, and a
                // missing point reports false.
                return !item.isDisplay;
            }
        }
        return false;
    }


    /// <summary>
    /// 坐标在图层数据中是否存在
    ///   --存在返回true, 无数据时返回false
    /// </summary>
    public bool IsCanSee(MyPoint point) {
        foreach(MyPoint item in ViewContent) {
            if(item == point) {
                return true;
            }
        }
        return false;
    }
    public bool IsCanSee(int line, int list) {
        foreach(MyPoint item in ViewContent) {
            if(item.pointLine == line && item.pointList == list) {
                return true;
            }
        }
        return false;
    }
    public bool IsCanSee(Vector2 coordinate) {
        foreach(MyPoint item in ViewContent) {
            if(item.pointList == Mathf.RoundToInt(coordinate.x) && item.pointLine == Mathf.RoundToInt(coordinate.y)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 查询坐标是否为指定颜色
    /// </summary>
    public bool IsColor(int line, int list, bool flag) {
        foreach(MyPoint item in ViewContent) {
            if(item.pointLine == line && item.pointList == list) {
                if(item.pointFlag == flag) {
                    return true;
                }
                else {
                    return false;
                }
            }
        }
        // With no point at the coordinate the answer is true, so an empty cell matches either
        // requested flag.
        return true;
    }

}
