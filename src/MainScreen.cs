/*
 * Builds a grid of pixel objects and draws layered point data onto it. Init must run before the
 * layer methods or RefreshScreen. It creates the view list, instantiates three stacked objects for
 * every grid cell, and adds a layer named DefaultLayer. Callers fetch a layer with GetLayer,
 * change its content or coordinate, then call RefreshScreen. RefreshScreen hides every cell shown
 * last time, then shows each point of each displayed layer at that layer's offset.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 界面初始化
///   --打印屏幕
///   --根据层数绘制图像
/// </summary>
public class MainScreen : MonoBehaviour {
    /// <summary>
    /// By default the grid is 23 lists wide and 51 lines tall. Each step moves by pixel size plus
    /// interval, which is 6 units by default.
    /// </summary>
    [SerializeField] private int m_ScreenWidth = 23;        // 屏幕宽度（列数）
    [SerializeField] private int m_ScreenHeight = 51;       // 屏幕高度（行数）
    [SerializeField] private int m_ScreenPointX = -66;      // 起始点坐标X
    [SerializeField] private int m_ScreenPointY = -150;     // 起始点坐标Y
    [SerializeField] private int m_PixelSize = 5;           // 元素像素
    [SerializeField] private int m_PixelInterval = 1;       // 元素间隔
    public GameObject m_Pixel;                              // 像素点
    public GameObject m_BackPixel;                          // 像素点后背
    public GameObject m_ColorPixel;                         // 颜色点
    public GameObject Zone;                                 // 区域对象
    private GameObject[,] m_Screen;                         // 像素面板
    private GameObject[,] m_BackScreen;                     // 背景色面板
    private GameObject[,] m_ColorScreen;                    // 颜色面板
    private int m_SnakeDownBorder;                          // 蛇所在的最下方
    private List<Layer> m_LayerList;                        // 图层列表
    private List<MyPoint> m_ViewData;                       // 屏幕显示的数据
        
    public int ScreenWidth{ get{ return m_ScreenWidth;} }
    public int ScreenHeight{ get{ return m_ScreenHeight;} }
    public int SnakeBorder{ get{ return m_SnakeDownBorder;} set{ m_SnakeDownBorder = value;} }

    /// <summary>
    /// Starts SnakeBorder at zero when the object wakes. This file only stores and returns the
    /// value.
    /// </summary>
    void Awake() {
        m_SnakeDownBorder = 0;
    }

    /// <summary>
    /// 界面初始化
    /// </summary>
    public void Init() {
        m_ViewData = new List<MyPoint>();
        InitScreen();
        InitLayer();
    }
    // 构建像素面板
    private void InitScreen() {

        m_Screen = new GameObject[m_ScreenHeight,m_ScreenWidth];
        m_BackScreen = new GameObject[m_ScreenHeight,m_ScreenWidth];
        m_ColorScreen = new GameObject[m_ScreenHeight,m_ScreenWidth];
        // 生成像素完备的游戏界面
        for(int line = 0;line < m_ScreenHeight;line ++) {
            for(int list = 0;list < m_ScreenWidth;list ++) {
                // 定义坐标
                int pointX = m_ScreenPointX + list * (m_PixelSize + m_PixelInterval);
                int pointY = m_ScreenPointY + line * (m_PixelSize + m_PixelInterval);
                Vector3 originPoint = new Vector3(pointX, pointY, 1f);

                // 生成格子，同时绑定其对应的二维数组便于控制
                GameObject pixel = Instantiate(m_Pixel, originPoint, Quaternion.identity);
                pixel.transform.SetParent(Zone.transform);
                // Every cell starts hidden; SetPointVisibility turns cells on.
                pixel.SetActive(false);
                m_Screen[line, list] = pixel;

                // The backing object sits 0.5 further along z, at 1.5. The color object then moves
                // back a full unit, to z 0.5.
                originPoint += Vector3.forward * 0.5f;
                pixel = Instantiate(m_BackPixel, originPoint, Quaternion.identity);
                pixel.transform.SetParent(Zone.transform);
                pixel.SetActive(false);
                m_BackScreen[line, list] = pixel;

                originPoint -= Vector3.forward;
                pixel = Instantiate(m_ColorPixel, originPoint, Quaternion.identity);
                pixel.transform.SetParent(Zone.transform);
                pixel.SetActive(false);
                m_ColorScreen[line, list] = pixel;

            }
        }
    }

    public void RefreshScreen() {
        // Hiding uses the points recorded by the previous refresh, so cells that left a layer are
        // turned off before the new set is drawn.
        foreach(MyPoint item in m_ViewData) {
            SetPointVisibility(item, false);
        }
        m_ViewData.Clear();
        // MyPoint is a struct, so each Add stores a copy, which lets this one variable be reused
        // for every point.
        MyPoint point = new MyPoint();
        foreach(Layer item in m_LayerList) {
            if(item.IsDisplay) {
                foreach(MyPoint localPoint in item.ViewContent) {
                    point.pointLine = item.Coordinate.pointLine + localPoint.pointLine;
                    point.pointList = item.Coordinate.pointList + localPoint.pointList;
                    point.pointFlag = localPoint.pointFlag;
                    point.isDisplay = localPoint.isDisplay;
                    m_ViewData.Add(point);
                }
            }
        }
        foreach(MyPoint item in m_ViewData) {
            SetPointVisibility(item, true);
        }
    }

    // 创建图层列表
    private void InitLayer() {
        m_LayerList = new List<Layer>();
        Layer layer = new Layer();
        layer.Name = "DefaultLayer";
        m_LayerList.Add(layer);
    }

    public void AddLayer(string layerName) {
        Layer layer = new Layer();
        layer.Name = layerName;
        m_LayerList.Add(layer);
    }

    public Layer GetLayer(string layerName) {
        foreach(Layer item in m_LayerList) {
            // AddLayer does not reject duplicate names, so this returns the first layer added with
            // that name, or null when none match.
            if(item.Name == layerName) {
                return item;
            }
        }
        return null;
    }

    private void SetPointVisibility(MyPoint point, bool visibility) {
        // Points outside the grid are skipped, so a layer may hold offsets that fall off screen.
        if(point.pointLine >= 0 && point.pointLine < m_ScreenHeight 
            && point.pointList >= 0 && point.pointList < m_ScreenWidth) {
            // 当图层创建时，此位置没有面板，致使程序报错
            if(point.pointFlag) {
                // A true pointFlag lights the backing object and false lights the pixel object.
                // The color panel is not touched here.
                m_BackScreen[point.pointLine, point.pointList].SetActive(visibility);
            }
            else {
                m_Screen[point.pointLine, point.pointList].SetActive(visibility);
            }
        }
    }
}
