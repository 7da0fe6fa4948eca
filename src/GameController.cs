/*
 * Runs a grid game on a MainScreen of named layers. It can run as a snake game, a falling-block
 * game, or a mixed mode where each grown snake becomes the next falling piece. Start calls
 * StartGame, which calls InitGame and then schedules SnakeGameCore or BlockGameCore with
 * InvokeRepeating. Those timer methods, the keyboard path in Update and the public Control_
 * methods all act on shared state: the layers, m_CurrentGameMode, m_GameOver and the snake and
 * line lists. Rows count upward from 0 at the bottom. In mixed mode the snake eats food until it
 * reaches a sign cell. LayerTransfer then turns its body into a block, which falls until BlockStop
 * files it under the level's rules. After that IsVictory either ends the level or a new snake is
 * created.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Every timed action is started and stopped by a method name given as a string to InvokeRepeating,
/// CancelInvoke or IsInvoking. Renaming BlockGameCore, SnakeGameCore, BlockMoveLeft, BlockMoveRight
/// or BlockRotate therefore means changing every one of those strings as well.
/// </summary>
public class GameController : MonoBehaviour
{
    // 游戏画布
    public GameObject m_MainScreenGameObject;
    /// <summary>
    /// Taken from m_MainScreenGameObject in InitGame; every other method assumes that lookup
    /// succeeded.
    /// </summary>
    private MainScreen m_MainScreen;
    /// <summary>
    /// InitLevel reads this only in Mix mode, but SnakeCreate, the move and rotate checks,
    /// BlockStop, IsVictory, FinishLevel and GameOver read it in every mode, so it has to be
    /// assigned.
    /// </summary>
    public LevelContents m_CurrentLevelPreset;
    /// <summary>
    /// GameOver and FinishLevel call CompleteGame on this object, so it must carry that component.
    /// </summary>
    public GameObject ResultObject;        //结果提示框
    /// <summary>
    /// Seconds between snake steps.
    /// </summary>
    private const float m_SnakeCycle = 0.35f;        
    /// <summary>
    /// Seconds between normal block drops; it is also the first delay when a fast drop ends.
    /// </summary>
    private const float m_BlockCycle = 0.5f;        
    /// <summary>
    /// Delay in seconds before a held left, right or rotate input starts repeating.
    /// </summary>
    private const float m_LongPressTime = 0.2f;    
    /// <summary>
    /// Repeat interval for held left/right moves and for the fast drop while down is held.
    /// </summary>
    private const float m_LongPressCycle = 0.05f;     
    /// <summary>
    /// Repeat interval for a held rotate, slower than moves so a held key does not spin the piece
    /// too fast.
    /// </summary>
    private const float m_RotateLongPressCycle = 0.25f;      
    /// <summary>
    /// Holds the settled cells; line checks, collision tests and victory checks all read this
    /// layer.
    /// </summary>
    private Layer m_DefaultLayer;                          
    /// <summary>
    /// Holds the falling piece as local points; the layer's Coordinate is the piece's bottom-left
    /// offset on the screen.
    /// </summary>
    private Layer m_BlockLayer;                             
    /// <summary>
    /// Holds the snake body, food and sign; its Coordinate is set to (0,0), so these points are
    /// already screen positions.
    /// </summary>
    private Layer m_SnakeLayer;                                
    [SerializeField]
    private GameMode m_StartGameMode;                            

    /// <summary>
    /// The mode that input and the timers act on right now; in Mix it switches between GAME_Snake
    /// and GAME_Block and is never set to GAME_Mix.
    /// </summary>
    private GameMode m_CurrentGameMode; 
    /// <summary>
    /// Set by GameOver and FinishLevel; it stops input handling and stops BlockGameCore from
    /// spawning more pieces or snakes.
    /// </summary>
    private bool m_GameOver;             
    /// <summary>
    /// Spawn point at row ScreenHeight, one row above the top visible row, so a new piece enters
    /// from above.
    /// </summary>
    private MyPoint m_NewBlockPosition;                                                                 
    /// <summary>
    /// Full rows appended in ascending order by RecordLinesNumber; FallDownAfterClear empties the
    /// list after the rows are cleared.
    /// </summary>
    private List<int> m_ClearLinesNumber;                                              
    private List<MyPoint> m_NeedClearPoints;                               
    private MyPoint m_SnakeStartPosition;                         
    private MyPoint m_SnakeFoodPosition;                         
    /// <summary>
    /// Index 0 is the head; each SnakeBody stores the cell it occupies and the cell it moves to
    /// next.
    /// </summary>
    private List<SnakeBody> m_SnakeBodys;                              
    [SerializeField]
    private MoveDirection m_StartDirection;                          
    private MoveDirection m_MoveDirection;       
    /// <summary>
    /// Stays at -1 until InitLevel stores the value returned when the preset points go into
    /// DefaultLayer; for Level_Tetris it is then raised by one and becomes the starting number of
    /// lines to clear.
    /// </summary>
    private int m_StartClearLineNumber = -1;                        
    /// <summary>
    /// Lowest row of the snake area; rows below it belong to the falling blocks.
    /// </summary>
    private int m_SnakeDownBorder;                         
    [SerializeField]
    private bool m_LockBorder;                           
    /// <summary>
    /// (-1,-1) means no sign is placed; reaching the sign turns the snake into a block.
    /// </summary>
    private MyPoint m_SignPosition;                       
    /// <summary>
    /// Offset of the snake's start cell inside the snake area; InitSnake adds m_SnakeDownBorder to
    /// its row.
    /// </summary>
    private MyPoint m_DeviseStartPosition;               
    /// <summary>
    /// Lines still to clear; Level_ExpelStaff lowers it by one per stop that clears any rows, and
    /// Level_Tetris lowers it by the count of full rows holding preset cells.
    /// </summary>
    private int m_NeedClearNumber;                      
    /// <summary>
    /// Progress marker for Level_Tetris: 3 before any message, then 2 below two thirds and 1 below
    /// one third, so each message fires once.
    /// </summary>
    private int m_TextFlag = 3;                             
    /// <summary>
    /// Full rows that contain a cell for which CheckPoint is true; RecordLinesNumber adds to it and
    /// FinishTetrisLevel subtracts it and resets it.
    /// </summary>
    private int m_BackFullLineNumber;                 
    /// <summary>
    /// The row where Level_Tetris and Level_ExpelStaff keep settled cells; cells of a stopped piece
    /// on any other row are dropped.
    /// </summary>
    private int m_UpBorderOfBlock;                 
    /// <summary>
    /// Target shape for Level_Puzzle and Level_3 and the backdrop for Level_Password; it is null
    /// when the preset went into DefaultLayer.
    /// </summary>
    private Layer m_BackgroundLayer;            
    /// <summary>
    /// This flag and the two below it make each Level_3 proximity event fire once.
    /// </summary>
    private bool m_AlreadyNearBarbecue;            
    private bool m_AlreadyNearPark;                   
    private bool m_AlreadyNearToys;               
    /// <summary>
    /// Hidden layer whose cells the move, fall and rotate checks treat as solid, but only in
    /// Level_3 and Level_Grow.
    /// </summary>
    private Layer m_ExtraBorderLayer;                 
    /// <summary>
    /// Four hidden answer patterns for Level_Password, one per block of four columns.
    /// </summary>
    private List<Layer> m_PasswordLayers;                       
    /// <summary>
    /// Set by NeedChangeColor or CheckVictory and read by FinishGrowLevel; it is never reset.
    /// </summary>
    private bool m_GrowLevelVictory;                              
    /// <summary>
    /// This flag and the three below it make each Level_Grow zone event fire once.
    /// </summary>
    private bool m_AlreadyIn1;                                 
    private bool m_AlreadyIn2;
    private bool m_AlreadyIn3;
    private bool m_AlreadyIn4;
    [SerializeField]
    private int m_FallLength = 5;
    [SerializeField]
    private bool m_UseKeyboard;     
    /// <summary>
    /// Returns false if the MainScreen component, any required layer, or the Mix-mode level setup
    /// is missing; StartGame then schedules nothing.
    /// </summary>
    private bool InitGame()
    {
        m_MainScreen = m_MainScreenGameObject.GetComponent<MainScreen>();
        if (m_MainScreen == null)
        {
            return false;
        }
        // Init has to run before any AddLayer or GetLayer call. DefaultLayer is fetched without
        // being added here, and a null result stops start-up.
        m_MainScreen.Init();
        m_MainScreen.AddLayer("Block");
        m_MainScreen.AddLayer("Snake");
        m_DefaultLayer = m_MainScreen.GetLayer("DefaultLayer");
        if (m_DefaultLayer == null)
        {
            return false;
        }
        m_BlockLayer = m_MainScreen.GetLayer("Block");
        if (m_BlockLayer == null)
        {
            return false;
        }
        m_SnakeLayer = m_MainScreen.GetLayer("Snake");
        if (m_SnakeLayer == null)
        {
            return false;
        }
        m_GameOver = false;

        // 初始化游戏类型
        m_DeviseStartPosition = new MyPoint(m_MainScreen.ScreenHeight / 6, m_MainScreen.ScreenWidth / 2);     // 定义行列
        switch (m_StartGameMode)
        {
            case GameMode.GAME_Block:
                InitBlock();
                m_CurrentGameMode = m_StartGameMode;
                break;
            case GameMode.GAME_Snake:
                InitSnake();
                m_CurrentGameMode = m_StartGameMode;
                break;
            // InitLevel runs first because it overwrites m_DeviseStartPosition, m_StartDirection,
            // m_LockBorder and m_FallLength, which InitSnake and later steps read.
            case GameMode.GAME_Mix:
                if(!InitLevel())
                {
                    return false;
                }
                InitSnake();
                InitBlock();
                // Mixed play always starts as the snake; the first block only appears after the
                // snake reaches the sign.
                m_CurrentGameMode = GameMode.GAME_Snake;//从贪吃蛇开始
                break;
            default:
                break;
        }
        // Draws the starting state before the first timer tick.
        m_MainScreen.RefreshScreen();
        return true;
    }

    /// <summary>
    /// The snake area runs from ScreenHeight*2/3 up to the top row. For a 30-row screen that is
    /// rows 20–29, and a start offset row of 5 puts the head on row 25.
    /// </summary>
    private void InitSnake()
    {
        // Because the origin is (0,0), LayerTransfer can read these points directly as screen
        // cells.
        m_SnakeLayer.Coordinate = new MyPoint(0, 0);    // 参考坐标（0，0）
        m_SnakeDownBorder = m_MainScreen.ScreenHeight * 2 / 3;      // 定义贪吃蛇下边界
        m_SnakeStartPosition = new MyPoint(m_DeviseStartPosition.pointLine + m_SnakeDownBorder, m_DeviseStartPosition.pointList);
        // SnakeGrow checks for this exact value before placing a sign.
        m_SignPosition = new MyPoint(-1, -1);
        // Passes the boundary to the screen. SnakeToBlock later sets it to 0 while a block falls.
        m_MainScreen.SnakeBorder = m_SnakeDownBorder;
        m_MoveDirection = m_StartDirection;
        m_SnakeBodys = new List<SnakeBody>();
        // The body is built before FoodCreate so food can avoid its cells, and SnakeView runs last
        // to draw both.
        SnakeCreate();
        FoodCreate();
        SnakeView();
    }

    private void InitBlock()
    {
        // Example: a 30-row, 16-column screen gives (30,8).
        m_NewBlockPosition = new MyPoint(m_MainScreen.ScreenHeight, m_MainScreen.ScreenWidth / 2);      // 方块出生位置
        m_ClearLinesNumber = new List<int>();
        m_NeedClearPoints = new List<MyPoint>();
        // Only pure block mode places a piece now; in Mix each piece comes from LayerTransfer.
        if (m_StartGameMode == GameMode.GAME_Block)
        {
            m_BlockLayer.Coordinate = m_NewBlockPosition;
            BlockType blockType = BlockCreator.GetInstance().RandomBlockType();
            m_BlockLayer.ViewContent = BlockCreator.GetInstance().CreateBlock(blockType);
        }
    }

    /// <summary>
    /// Copies the preset's start settings and loads its points into layers that depend on the
    /// level, then checks that the layer kind fits the level. It logs an error and returns false on
    /// a mismatch or empty preset.
    /// </summary>
    private bool InitLevel()   // 初始化关卡内容
    {
        if (m_CurrentLevelPreset == null)
        {
            Debug.LogError("未挂载关卡预设");
            return false;
        }
        m_FallLength = m_CurrentLevelPreset.m_StartFallLength;
        m_StartDirection = m_CurrentLevelPreset.m_StartDirection;
        m_LockBorder = m_CurrentLevelPreset.m_LockBorder;
        m_DeviseStartPosition = m_CurrentLevelPreset.m_SnakeStartPosition;
        if(m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_ExpelStaff)
        {
            // The list must exist before RebirthLine, because RebirthLine calls RecordLinesNumber,
            // which appends to it.
            m_ClearLinesNumber = new List<int>();
            RebirthLine();
        }
        else if(m_CurrentLevelPreset.m_LevelNumber != LevelNumber.Level_Password)
        {
            // With m_IsBack set, the preset is a target drawn on its own layer; otherwise its
            // points become settled cells in DefaultLayer.
            if(m_CurrentLevelPreset.m_IsBack)
            {
                m_MainScreen.AddLayer("BackgroundLayer");
                m_BackgroundLayer = m_MainScreen.GetLayer("BackgroundLayer");
                m_BackgroundLayer.AddViewContent(m_CurrentLevelPreset.m_Points);
                if(m_BackgroundLayer.ViewContent.Count == 0)
                {
                    Debug.LogError("关卡预设为空");
                    return false;
                }
            }
            else
            {
                // The int returned by AddViewContent is kept as the starting line figure and as
                // the upper border row; a negative value is treated as an empty preset.
                m_StartClearLineNumber = m_DefaultLayer.AddViewContent(m_CurrentLevelPreset.m_Points);
                m_UpBorderOfBlock = m_StartClearLineNumber;
                if (m_StartClearLineNumber < 0)
                {
                    Debug.LogError("关卡预设为空");
                    return false;
                }
            }
            if (m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_3 || m_CurrentLevelPreset.m_LevelNumber==LevelNumber.Level_Grow)
            {
                m_MainScreen.AddLayer("ExtraBorderLayer");
                m_ExtraBorderLayer = m_MainScreen.GetLayer("ExtraBorderLayer");
                m_ExtraBorderLayer.AddViewContent(m_CurrentLevelPreset.m_ExtraBorder);
                // Hidden, but CanMoveDown, CanMoveLeft, CanMoveRight and BlockRotate still test it
                // as an obstacle in these two levels.
                m_ExtraBorderLayer.IsDisplay = false;
            }
        }
        //运行对应关卡
        Debug.Log(m_CurrentLevelPreset.m_LevelNumber);
        switch (m_CurrentLevelPreset.m_LevelNumber)
        {
            case LevelNumber.Level_ExpelStaff:
                // The goal count comes from the preset and is shown right away.
                m_NeedClearNumber = m_CurrentLevelPreset.m_LevelCoreData;
                GetComponentInChildren<DisplayTarget>().TargetTextDisplay(m_NeedClearNumber);
                return true;
            case LevelNumber.Level_Tetris:
                // Example: AddViewContent returned 7, so 8 lines must be cleared.
                m_StartClearLineNumber = m_StartClearLineNumber + 1;
                m_NeedClearNumber = m_StartClearLineNumber;
                // Tetris and Grow need their preset in DefaultLayer; Puzzle and Level_3 need it on
                // the background layer.
                if (m_BackgroundLayer != null)
                {
                    Debug.LogError("预设为背景");
                    return false;
                }
                return true;
            case LevelNumber.Level_Puzzle:
                if (m_BackgroundLayer == null)
                {
                    Debug.LogError("预设为非背景");
                    return false;
                }
                return true;
            case LevelNumber.Level_Grow:
                if (m_BackgroundLayer != null)
                {
                    Debug.LogError("预设为背景");
                    return false;
                }
                return true;
            case LevelNumber.Level_Password:
                InitPasswordLayers();
                return true;
            case LevelNumber.Level_3:
                if (m_BackgroundLayer == null)
                {
                    Debug.LogError("预设为非背景");
                    return false;
                }
                return true;
            default:
                return true;
        }
    }

    /// <summary>
    /// The backdrop plus four answer layers, placed at columns 0, 4, 8 and 12 by the loop below and
    /// hidden so the answer is not shown.
    /// </summary>
    private void InitPasswordLayers()
    {
        m_MainScreen.AddLayer("BackgroundLayer");
        m_BackgroundLayer = m_MainScreen.GetLayer("BackgroundLayer");
        m_BackgroundLayer.AddViewContent(m_CurrentLevelPreset.m_Points);
        m_PasswordLayers = new List<Layer>(4);
        m_MainScreen.AddLayer("FirstPassword");
        m_MainScreen.AddLayer("SecondPassword");
        m_MainScreen.AddLayer("ThirdPassword");
        m_MainScreen.AddLayer("FourthPassword");
        m_PasswordLayers.Add(m_MainScreen.GetLayer("FirstPassword"));
        m_PasswordLayers.Add(m_MainScreen.GetLayer("SecondPassword"));
        m_PasswordLayers.Add(m_MainScreen.GetLayer("ThirdPassword"));
        m_PasswordLayers.Add(m_MainScreen.GetLayer("FourthPassword"));
        m_PasswordLayers[0].AddViewContent(m_CurrentLevelPreset.m_Password0);
        m_PasswordLayers[1].AddViewContent(m_CurrentLevelPreset.m_Password1);
        m_PasswordLayers[2].AddViewContent(m_CurrentLevelPreset.m_Password2);
        m_PasswordLayers[3].AddViewContent(m_CurrentLevelPreset.m_Password3);
        for (int i = 0; i < 4; i++)
        {
            m_PasswordLayers[i].IsDisplay = false;
            m_PasswordLayers[i].Coordinate = new MyPoint(0, i * 4);
        }
    }

    // 游戏开始
    void Start()    //游戏开始调用
    {
        // All set-up and scheduling runs from here once the component starts.
        StartGame();
    }

    // 按键控制
    private void Update()
    {
        // GameControl runs every frame, but it only reacts on frames where a key changes state.
        if (m_UseKeyboard&&!m_GameOver)    //是用电脑键盘 且 游戏还在继续
        {
            //调用游戏控制函数
            GameControl();
        }
    }

    // 游戏结束
    private void OnApplicationQuit()    //退出应用程序时调用
    {
    }


    #region 游戏控制器

    // 游戏控制
    private void GameControl()
    {
        // Only the two active modes are handled, because m_CurrentGameMode is never GAME_Mix.
        switch (m_CurrentGameMode) //检查游戏模式
        {
            case GameMode.GAME_Snake:
                SnakeControl();
                break;
            case GameMode.GAME_Block:
                BlockControl();
                break;
        }
    }

    // 贪吃蛇控制
    private void SnakeControl()
    {
        // A turn is refused when it reverses the heading. The inner test also refuses a turn whose
        // next cell is the second segment.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (m_MoveDirection != MoveDirection.None && m_MoveDirection != MoveDirection.Down)     //如果上一步有移动过 且当前方向不是下
            {
                // Example: moving right, Up and then Left pressed within one snake step. Up is
                // accepted, then Left passes the heading test, but the head's left cell is still
                // the second segment, so Left is refused.
                if (m_SnakeBodys[0].CurrentPosition.Next(MoveDirection.Up) != m_SnakeBodys[1].CurrentPosition)
                {
                    m_MoveDirection = MoveDirection.Up;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            if (m_MoveDirection != MoveDirection.Down && m_MoveDirection != MoveDirection.None)
            {
                if (m_SnakeBodys[0].CurrentPosition.Next(MoveDirection.Down) != m_SnakeBodys[1].CurrentPosition)
                {
                    m_MoveDirection = MoveDirection.Down;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            // Left and Right are only taken from a vertical heading.
            if (m_MoveDirection != MoveDirection.Left && m_MoveDirection != MoveDirection.Right)
            {
                if (m_SnakeBodys[0].CurrentPosition.Next(MoveDirection.Left) != m_SnakeBodys[1].CurrentPosition)
                {
                    m_MoveDirection = MoveDirection.Left;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (m_MoveDirection != MoveDirection.Right && m_MoveDirection != MoveDirection.Left)
            {
                if (m_SnakeBodys[0].CurrentPosition.Next(MoveDirection.Right) != m_SnakeBodys[1].CurrentPosition)
                {
                    m_MoveDirection = MoveDirection.Right;
                }
            }
        }
    }

    // 俄罗斯方块控制
    private void BlockControl()
    {
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            // The running drop timer is cancelled before a new one is scheduled, so only one drop
            // timer runs; the new one starts at once at the fast interval.
            CancelInvoke("BlockGameCore");
            InvokeRepeating("BlockGameCore", 0.0f, m_LongPressCycle);
        }
        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            CancelInvoke("BlockGameCore");
            // On release, normal pace resumes after one full cycle.
            InvokeRepeating("BlockGameCore", m_BlockCycle, m_BlockCycle);
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            // One step happens at once. The opposite repeat is cancelled so both directions never
            // repeat together, and this direction repeats after m_LongPressTime.
            BlockMoveLeft();
            if (IsInvoking("BlockMoveRight"))
            {
                CancelInvoke("BlockMoveRight");
            }
            InvokeRepeating("BlockMoveLeft", m_LongPressTime, m_LongPressCycle);
        }
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            if (IsInvoking("BlockMoveLeft"))
            {
                CancelInvoke("BlockMoveLeft");
            }
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            BlockMoveRight();
            if (IsInvoking("BlockMoveLeft"))
            {
                CancelInvoke("BlockMoveLeft");
            }
            InvokeRepeating("BlockMoveRight", m_LongPressTime, m_LongPressCycle);
        }
        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            if (IsInvoking("BlockMoveRight"))
            {
                CancelInvoke("BlockMoveRight");
            }
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Rotates once now and then repeats every m_RotateLongPressCycle until key-up cancels
            // it.
            BlockRotate();
            InvokeRepeating("BlockRotate", m_LongPressTime, m_RotateLongPressCycle);
        }
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            CancelInvoke("BlockRotate");
        }
    }

    // 贪吃蛇核心（贪吃蛇和俄罗斯方块切换）
    private void SnakeGameCore()
    {
        // A false result with eated false means the head hit the body or a locked border. With
        // eated true it means the head reached the sign. Eating plain food returns true, so play
        // goes on.
        if (!SnakeMoveForward(out bool eated))
        {
            if (!eated)
            {

                Debug.Log("贪吃蛇游戏结束");
                CancelInvoke("SnakeGameCore");
                GameOver();
            }
            else
            {
                SnakeToBlock();
            }
        }
    }

    // 俄罗斯方块核心
    private void BlockGameCore()
    {
        // Runs on every drop tick; the work below only happens when the piece cannot fall further.
        if (!BlockMoveDown())
        {
            if (m_StartGameMode == GameMode.GAME_Block)
            {
                // In pure block mode a false result from BlockStop means the stack passed the top
                // row.
                if (!BlockStop())
                {
                    Debug.Log("俄罗斯方块游戏结束");
                    CancelInvoke("BlockGameCore");
                    GameOver();
                }
                // Rows are recorded and cleared even on the tick that ended the game; only the new
                // piece depends on m_GameOver.
                RecordLinesNumber();
                if (m_ClearLinesNumber.Count > 0)
                {
                    ClearFullLines();
                    FallDownAfterClear();
                }
                if (!m_GameOver)
                {
                    BlockCreate();
                }
            }
            else
            {
                // In mixed mode the result of BlockStop is not used. The drop timer is cancelled
                // first so no further drop runs while the next snake is prepared.
                BlockStop();
                CancelInvoke("BlockGameCore");
                // IsVictory can clear lines or call GameOver by itself (Level_Password), so
                // m_GameOver is checked again before a new snake starts.
                if(IsVictory())
                {
                    FinishLevel();
                }
                else if(!m_GameOver)
                {
                    // The new snake starts at m_SnakeStartPosition with the preset heading; the
                    // settled blocks stay in DefaultLayer.
                    SnakeCreate();
                    FoodCreate();
                    SnakeView();
                    m_CurrentGameMode = GameMode.GAME_Snake;
                    InvokeRepeating("SnakeGameCore", m_SnakeCycle, m_SnakeCycle);
                }
            }
        }
    }

    // 贪吃蛇
    private bool SnakeMoveForward(out bool eated)
    {
        // After eating, no segment moves, because SnakeGrow has already put a new head on the food
        // cell. For body [A,B] with food F ahead of A, the list becomes [F,A,B] with the tail
        // unmoved.
        if (CanMoveForward(out eated))
        {
            if (!eated)    
            {
                SnakeBody body;
                // Each segment moves to its stored next cell. Every follower then takes its
                // predecessor's new cell as its own next target. Example: head goes H→H2, segment
                // 1 moves onto the old H and will next go to H2.
                for (int i = 0; i < m_SnakeBodys.Count; i++)
                {
                    body = m_SnakeBodys[i];
                    body.CurrentPosition = body.NextPosition;
                    if (i != 0)    
                    {
                        body.NextPosition = m_SnakeBodys[i - 1].CurrentPosition;
                    }
                    // The changed element is written back so the list holds the new positions.
                    m_SnakeBodys[i] = body;
                }
                
            }
            SnakeView();
            return true;
        }
        // The view is redrawn on failure too, so the final position is on screen before the game
        // ends or the body becomes a block.
        SnakeView(); 
        return false;
    }

    // 贪吃蛇视图
    private void SnakeView()
    {
        List<MyPoint> snakePoints = new List<MyPoint>();
        foreach (SnakeBody item in m_SnakeBodys)
        {
            snakePoints.Add(item.CurrentPosition);
        }
        // Food and sign are only drawn when their row is above 0. Real food always lies at row
        // m_SnakeDownBorder or higher, and the (-1,-1) no-sign value is left out by the second
        // test.
        if (m_SnakeFoodPosition.pointLine > 0)
        {
            snakePoints.Add(m_SnakeFoodPosition);
        }
        if (m_SignPosition.pointLine > 0)
        {
            snakePoints.Add(m_SignPosition);
        }
        m_SnakeLayer.ViewContent = snakePoints;   
        m_MainScreen.RefreshScreen();
    }

    // 贪吃蛇成长
    private bool SnakeGrow(MyPoint foodPosition)
    {
        // The new head gets the food cell for both its current and next positions. The old head,
        // now at index 1, already has that cell as its next position from CanMoveForward, so it
        // follows.
        m_SnakeBodys.Insert(0, new SnakeBody(foodPosition, foodPosition));
        // A sign is placed only outside pure snake mode, and only while none exists, so the first
        // meal of each snake creates it.
        if (m_StartGameMode != GameMode.GAME_Snake && m_SignPosition == new MyPoint(-1, -1))
        {
            SignCreate();
        }
        DoWhenGrow();
        return true;
    }


    // 贪吃蛇食物内容
    private void FoodCreate()
    {
        // Random.Range with int bounds leaves out the upper bound, so food lands on rows
        // m_SnakeDownBorder..ScreenHeight-1 and columns 0..ScreenWidth-1.
        m_SnakeFoodPosition = new MyPoint(Random.Range(m_SnakeDownBorder, m_MainScreen.ScreenHeight),
            Random.Range(0, m_MainScreen.ScreenWidth));
        // On a clash with the sign or any body cell, the position is drawn again through a
        // recursive call.
        if(m_SnakeFoodPosition == m_SignPosition)
        {
            FoodCreate();
            return;
        }
        foreach (SnakeBody item in m_SnakeBodys)
        {
            if (item.CurrentPosition == m_SnakeFoodPosition)
            {
                FoodCreate();
                return;
            }
        }
    }

    // 贪吃蛇清除食物
    private void FoodClear()
    {
        m_SnakeFoodPosition = new MyPoint();
    }

    // 贪吃蛇判断平移
    private bool CanMoveForward(out bool eatFlag)
    {
        // Works out the head's next cell and wraps it or fails at the area edge. It stores that
        // cell, then tests self-collision, food and the sign in that order. eatFlag reports food
        // eaten or the sign reached.
        eatFlag = false;
        SnakeBody snakeBody = m_SnakeBodys[0];
        snakeBody.NextPosition = snakeBody.CurrentPosition.Next(m_MoveDirection);
        // Example: 30-row screen, border 20. A head stepping from row 20 to 19 reappears on row 29
        // when unlocked; stepping past 29 comes back on row 20.
        if (snakeBody.NextPosition.pointLine < m_SnakeDownBorder)
        {
            if (!m_LockBorder)  
            {
                snakeBody.NextPosition.pointLine = m_MainScreen.ScreenHeight - 1;
            }
            else
            {
                return false;
            }
        }
        else if (snakeBody.NextPosition.pointLine > m_MainScreen.ScreenHeight - 1) 
        {
            if (!m_LockBorder)
            {
                snakeBody.NextPosition.pointLine = m_SnakeDownBorder;
            }
            else
            {
                return false;
            }
        }
        else if (snakeBody.NextPosition.pointList < 0)
        {
            if (!m_LockBorder)   
            {
                snakeBody.NextPosition.pointList = m_MainScreen.ScreenWidth - 1;
            }
            else
            {
                return false;
            }
        }
        else if (snakeBody.NextPosition.pointList > m_MainScreen.ScreenWidth - 1)
        {
            if (!m_LockBorder)
            {
                snakeBody.NextPosition.pointList = 0;
            }
            else
            {
                return false;
            }
        }
        // The head is written back so the computed NextPosition is in the list when
        // SnakeMoveForward moves the segments.
        m_SnakeBodys[0] = snakeBody;
        // Entering any cell the body occupies now fails with eatFlag still false, which
        // SnakeGameCore treats as game over.
        foreach (SnakeBody body in m_SnakeBodys)   
        {
            if (body.CurrentPosition == snakeBody.NextPosition)
            {
                return false;
            }
        }
        if (snakeBody.NextPosition == m_SnakeFoodPosition)    
        {
            eatFlag = true;
            SnakeGrow(m_SnakeFoodPosition);
            // In Mix, once growth brings the body to m_FallLength, food is cleared instead of
            // placed. Example: with a length of 5, the meal that makes the fifth segment leaves
            // only the sign.
            if(m_StartGameMode != GameMode.GAME_Mix || m_SnakeBodys.Count < m_FallLength)
            {
                FoodCreate();
            }
            else
            {
                FoodClear();
            }
        }
        // Reaching the sign clears both markers and returns false with eatFlag true. SnakeGameCore
        // reads that as the switch to block mode, and LayerTransfer then moves only the body.
        if (snakeBody.NextPosition == m_SignPosition)
        {
            m_SignPosition = new MyPoint(-1, -1);
            FoodClear();
            eatFlag = true;
            return false;
        }
        return true;
    }

    // 贪吃蛇设计
    private void SnakeCreate()
    {
        // Rebuilds the snake as two segments: the head on the start cell, and a second cell behind
        // it that targets the head's cell.
        if (m_SnakeBodys.Count > 0)
        {
            m_SnakeBodys.Clear();
        }
        SnakeBody body = new SnakeBody(m_SnakeStartPosition,m_SnakeStartPosition);
        m_SnakeBodys.Add(body);
        // The heading always comes from the level preset here, which replaces any value set
        // earlier.
        m_MoveDirection = m_CurrentLevelPreset.m_StartDirection;
        body = new SnakeBody(m_SnakeStartPosition.Behind(m_MoveDirection), m_SnakeStartPosition);
        m_SnakeBodys.Add(body);
    }

    // 记录满行
    private void RecordLinesNumber()
    {
        // Scans every row from the bottom. A row counts only when every column is visible, and the
        // inner loop stops at the first gap. Example: 16 columns with rows 0 and 3 full appends
        // [0,3]. The list is appended to, not cleared, so callers must consume it.
        for (int i = 0; i < m_MainScreen.ScreenHeight; i++)
        {
            bool haveBack = false;
            for (int j = 0; j < m_MainScreen.ScreenWidth; j++)
            {
                if(m_DefaultLayer.CheckPoint(i,j))
                {
                    // Marks the row if any of its cells passes CheckPoint; this only counts toward
                    // m_BackFullLineNumber when the row turns out full.
                    haveBack = true;
                }
                if (!m_DefaultLayer.IsCanSee(new MyPoint(i, j)))
                {
                    break;
                }
                else
                {
                    if (j == m_MainScreen.ScreenWidth - 1)
                    {
                        m_ClearLinesNumber.Add(i);    
                        if(haveBack)
                        {
                            m_BackFullLineNumber++;
                        }
                    }
                }
            }
        }
    }

    // 清除满的一行内容
    private void ClearFullLines()
    {
        // lastLine ends as the last recorded row, which is the highest because rows are recorded
        // in ascending order; DoWhenClearLine receives it.
        int lastLine = 0;
        foreach (int item in m_ClearLinesNumber)
        {
            lastLine = item;
            for (int i = 0; i < m_MainScreen.ScreenWidth; i++)
            {
                m_DefaultLayer.RemovePoint(item, i);
            }
        }
        DoWhenClearLine(lastLine);
    }

    // 清除完几行，上面的行就掉几行
    private void FallDownAfterClear()
    {
        // Cleared rows are handled from the highest down, and each step lowers every cell above
        // that row by one. Example: rows 2 and 5 cleared moves a cell on row 7 first to 6, then to
        // 5.
        for (int i = m_ClearLinesNumber.Count - 1; i >= 0; i--)
        {
            int lineNumber = m_ClearLinesNumber[m_ClearLinesNumber.Count - 1];
            // The list is edited in place, so the moved cells are written straight back into
            // DefaultLayer.
            List<MyPoint> layerPoints = m_DefaultLayer.ViewContent;    
            for (int j = 0; j < layerPoints.Count; j++)             
            {
                if (layerPoints[j].pointLine > lineNumber)   
                {
                    layerPoints[j] = new MyPoint(layerPoints[j].pointLine - 1, layerPoints[j].pointList);    // 将上面大于删除行的内容位置均减去1
                }
            }
            // Removes the row just handled, so the next pass reads the next lower one; the list is
            // empty when the loop ends.
            m_ClearLinesNumber.RemoveAt(m_ClearLinesNumber.Count - 1);     // 删除已处理的行号
        }
        m_MainScreen.RefreshScreen();
    }

    // 俄罗斯方块设计
    private void BlockRotate()   //用变量过渡所添加的图形需真实存在
    {
        // Rotates the local shape: a cell at (line, list) goes to (Width - list - 1, line).
        // Example with width 3: (0,0) goes to (2,0) and (1,2) goes to (0,1). The rotation is
        // dropped if any new cell is past the right edge or occupied.
        List<MyPoint> rotateTowards = new List<MyPoint>(); // 建立以局部坐标为基础的翻转后的坐标容器
        List<MyPoint> rotateTowardsWorld = new List<MyPoint>();  //为局部坐标容器准备的容器
        int listValue = m_BlockLayer.Size.Width;    
        foreach (MyPoint item in m_BlockLayer.ViewContent)  //遍历方块
        {
            MyPoint temp = new MyPoint();                           //temp临时作用，存储临时变量
            temp.pointList = item.pointLine;      
            temp.pointLine = listValue - item.pointList - 1;        
            rotateTowards.Add(temp);                   //将翻转后的局部坐标放入建立的容器中
        }
        ConvertPointInWorld(rotateTowards, rotateTowardsWorld);    //将翻转后的方块坐标找到真实逻辑坐标
        foreach (MyPoint item in rotateTowardsWorld)               //遍历转过来的方块（逻辑坐标）
        {
            // Level_3 and Level_Grow also reject cells that land on the hidden extra border.
            if(m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_3 || m_CurrentLevelPreset.m_LevelNumber ==LevelNumber.Level_Grow)
            {
                if (item.pointList <= m_MainScreen.ScreenWidth - 1 && !m_DefaultLayer.IsCanSee(item) && !m_ExtraBorderLayer.IsCanSee(item))
                {
                    continue;
                }
                return;
            }
            if (item.pointList > m_MainScreen.ScreenWidth - 1 || m_DefaultLayer.IsCanSee(item))     //如果方块超出宽度或者旋转后的方块已经存在
            {
                return;       //取消旋转
            }
        }
        // Only local points change; the layer Coordinate stays the same, so the shape turns about
        // its stored offset.
        m_BlockLayer.ViewContent = rotateTowards;  //把旋转以后的局部坐标放回去
        m_MainScreen.RefreshScreen();
    }

    /// <summary>
    /// Lowering the Coordinate row by one moves the whole piece down one row, since row 0 is the
    /// floor.
    /// </summary>
    private bool BlockMoveDown()
    {
        if (CanMoveDown())
        {
            MyPoint temp = m_BlockLayer.Coordinate;  //父物体的坐标定义
            temp.pointLine -= 1;
            m_BlockLayer.Coordinate = temp;
            m_MainScreen.RefreshScreen();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Left and right moves change only the Coordinate column, after the matching edge check.
    /// </summary>
    private void BlockMoveLeft()
    {
        if (CanMoveLeft())
        {
            MyPoint temp = m_BlockLayer.Coordinate;
            temp.pointList -= 1;
            m_BlockLayer.Coordinate = temp;
            m_MainScreen.RefreshScreen();
        }
    }

    private void BlockMoveRight()
    {
        if (CanMoveRight())
        {
            MyPoint temp = m_BlockLayer.Coordinate;
            temp.pointList += 1;
            m_BlockLayer.Coordinate = temp;
            m_MainScreen.RefreshScreen();
        }
    }

    // 方块停下来
    private bool BlockStop()
    {
        // Converts the piece to screen cells and files it into DefaultLayer using the level's
        // rules, then empties the block layer. It returns false only when the generic path reports
        // the stack past the top row.
        List<MyPoint> worldPoints = new List<MyPoint>();
        ConvertPointInWorld(m_BlockLayer.ViewContent, worldPoints);
        if (m_StartGameMode != GameMode.GAME_Block)
        {
            bool isFind = false;
            // In Level_Grow, recolouring only happens when NeedChangeColor finds a cell below that
            // differs; then each cell takes the colour chosen by isFind.
            if(m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_Grow && NeedChangeColor(worldPoints, out isFind))
            {
                for (int i = 0; i < worldPoints.Count; i++)
                {
                    worldPoints[i] = worldPoints[i].ChangeColor(isFind);
                    // Zone tests, each fired once: zone 1 is rows 4–11 and columns up to 7; zone 2
                    // is rows 12–21 and columns up to 6; zone 3 is rows 6–16 and columns 14 and
                    // up; zone 4 is rows up to 4 and columns above 14.
                    if(!m_AlreadyIn1 && worldPoints[i].pointLine >=4 && worldPoints[i].pointLine<=11 &&worldPoints[i].pointList <= 7)
                    {
                        m_AlreadyIn1 = true;
                        DoWhenInFirst();
                    }
                    if (!m_AlreadyIn2 && worldPoints[i].pointLine > 11 && worldPoints[i].pointLine <= 21 && worldPoints[i].pointList <=6)
                    {
                        m_AlreadyIn2 = true;
                        DoWhenInSecond();
                    }
                    if(!m_AlreadyIn3 && worldPoints[i].pointList >=14 && worldPoints[i].pointLine > 5 && worldPoints[i].pointLine <= 16)
                    {
                        m_AlreadyIn3 = true;
                        DoWhenInThird();
                    }
                    if(!m_AlreadyIn4 && worldPoints[i].pointLine <= 4 && worldPoints[i].pointList > 14)
                    {
                        m_AlreadyIn4 = true;
                        DoWhenInFourth();
                    }
                    CheckVictory(worldPoints[i]);
                }
            }
            if (m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_Password)
            {
                List<MyPoint> points = new List<MyPoint>();
                foreach (MyPoint item in worldPoints)
                {
                    // Only rows 0–4 are kept, and every fourth column (3, 7, 11, 15) is dropped,
                    // so each four-column group keeps three columns of answer.
                    if(item.pointLine <5 && item.pointList % 4 !=3)
                    {
                        points.Add(item);
                    }
                }
                m_DefaultLayer.AddViewContent(points);
                m_BlockLayer.ViewContent = new List<MyPoint>();
                m_MainScreen.RefreshScreen();
                return true;
            }
            if (m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_Tetris)
            {
                List<MyPoint> points = new List<MyPoint>();
                foreach (MyPoint item in worldPoints)
                {
                    // Only cells on the current upper border row are kept, so a piece only ever
                    // adds to that one row.
                    if (item.pointLine == m_UpBorderOfBlock)
                    {
                        points.Add(item);
                    }
                }
                m_DefaultLayer.AddViewContent(points);
                m_BlockLayer.ViewContent = new List<MyPoint>();
                m_MainScreen.RefreshScreen();
                return true;
            }
            if (m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_ExpelStaff)
            {
                List<MyPoint> points = new List<MyPoint>();
                foreach (MyPoint item in worldPoints)
                {
                    if (item.pointLine == m_UpBorderOfBlock)
                    {
                        points.Add(item);
                    }
                }
                m_DefaultLayer.AddViewContent(points);
                m_BlockLayer.ViewContent = new List<MyPoint>();
                m_MainScreen.RefreshScreen();
                return true;
            }
            if (m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_Puzzle)
            {
                List<MyPoint> points = new List<MyPoint>();
                foreach (MyPoint item in worldPoints)
                {
                    // Only cells covering the background target are kept; the rest of the piece
                    // disappears.
                    if(m_BackgroundLayer.IsCanSee(item))
                    {
                        points.Add(item);
                    }
                }
                m_DefaultLayer.AddViewContent(points);
                m_BlockLayer.ViewContent = new List<MyPoint>();
                m_MainScreen.RefreshScreen();
                return true;
            }
            if (m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_3)
            {
                List<MyPoint> points = new List<MyPoint>();
                foreach (MyPoint item in worldPoints)
                {
                    if (m_BackgroundLayer.IsCanSee(item))
                    {
                        points.Add(item);
                        // A kept cell can fire more than one event. Park needs column ≤10, toys
                        // needs column ≥15 and row ≤9, barbecue needs row ≥11 and column ≤12.
                        if (!m_AlreadyNearPark && item.pointList <= 10)
                        {
                            DoWhenNearPark();
                            m_AlreadyNearPark = true;
                        }
                        if (!m_AlreadyNearToys && item.pointList >= 15 && item.pointLine <= 9)
                        {
                            DoWhenNearToys();
                            m_AlreadyNearToys = true;
                        }
                        if (!m_AlreadyNearBarbecue && item.pointLine >= 11 && item.pointList <= 12)
                        {
                            DoWhenNearBarbecue();
                            m_AlreadyNearBarbecue = true;
                        }
                    }
                }
                m_DefaultLayer.AddViewContent(points);
                m_BlockLayer.ViewContent = new List<MyPoint>();
                m_MainScreen.RefreshScreen();
                return true;
            }
            // Levels without a filter, Level_Grow included after recolouring, keep the whole
            // piece. The returned row is then checked against the top row.
            int backOut = m_DefaultLayer.AddViewContent(worldPoints);
            m_BlockLayer.ViewContent = new List<MyPoint>();
            m_MainScreen.RefreshScreen();
            if (backOut > m_MainScreen.ScreenHeight - 1)
            {
                return false;
            }
            return true;
        }
        else
        {
            int backOut = m_DefaultLayer.AddViewContent(worldPoints);
            m_BlockLayer.ViewContent = new List<MyPoint>();
            m_MainScreen.RefreshScreen();
            if (backOut > m_MainScreen.ScreenHeight - 1)
            {
                return false;
            }
            return true;
        }
    }

    // 创建方块
    private void BlockCreate()
    {
        // Resets the layer to the spawn point before giving it a new random shape, so the new
        // piece does not keep the old piece's offset.
        m_BlockLayer.Coordinate = m_NewBlockPosition; 
        BlockType blockType = BlockCreator.GetInstance().RandomBlockType();
        m_BlockLayer.ViewContent = BlockCreator.GetInstance().CreateBlock(blockType);
        m_MainScreen.RefreshScreen();
    }

    // 判断能否下移
    private bool CanMoveDown()
    {
        // Collects the lowest visible cell of each local column and checks the cell under it.
        // Example: cells (0,0),(0,1),(0,2),(1,1) check only the three row-0 cells. A hit on the
        // floor, a settled cell or the extra border stops the fall.
        List<MyPoint> finalMessageDown = new List<MyPoint>();  //最终获得方块的下信息
        for (int width = 0; width < m_BlockLayer.Size.Width; width++)   //循环遍历宽度
        {
            for (int height = 0; height < m_BlockLayer.Size.Height; height++)   //循环遍历高度
            {
                if (m_BlockLayer.IsCanSee(new MyPoint(height, width)))     //如果能看到这个点
                {
                    finalMessageDown.Add(new MyPoint(height, width));
                    break;                             
                }
            }
        }
        List<MyPoint> finalMessageDownWorld = new List<MyPoint>();   //获得坐偏移坐标以后的真实位置
        ConvertPointInWorld(finalMessageDown, finalMessageDownWorld);
        if (m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_3 || m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_Grow)
        {
            foreach (MyPoint item in finalMessageDownWorld)      //遍历获取信息
            {
                if(item.pointLine == 0 || m_DefaultLayer.IsCanSee(new MyPoint(item.pointLine - 1, item.pointList)) || m_ExtraBorderLayer.IsCanSee(new MyPoint(item.pointLine - 1, item.pointList)))
                {
                    return false;
                }
            }
        }
        else
        {
            foreach (MyPoint item in finalMessageDownWorld)      //遍历获取信息
            {
                if (item.pointLine == 0 || m_DefaultLayer.IsCanSee(new MyPoint(item.pointLine - 1, item.pointList)))
                {
                    return false;
                }
            }
        }
        return true;
    }

    // 判断能否左移
    private bool CanMoveLeft()
    {
        List<MyPoint> finalMessageLeft = new List<MyPoint>();  
        // Takes the leftmost cell of each row and refuses the move at column 0 or when the cell to
        // its left is occupied.
        for (int height = m_BlockLayer.Size.Height - 1; height >= 0; height--)
        {
            for (int width = 0; width < m_BlockLayer.Size.Width; width++)
            {
                if (m_BlockLayer.IsCanSee(new MyPoint(height, width)))
                {
                    finalMessageLeft.Add(new MyPoint(height, width));
                    break;
                }
            }
        }
        List<MyPoint> finalMessageLeftWorld = new List<MyPoint>();
        ConvertPointInWorld(finalMessageLeft, finalMessageLeftWorld);
        if (m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_3 || m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_Grow)
        {
            foreach (MyPoint item in finalMessageLeftWorld)
            {
                if (item.pointList == 0 || m_DefaultLayer.IsCanSee(new MyPoint(item.pointLine, item.pointList - 1)) || m_ExtraBorderLayer.IsCanSee(new MyPoint(item.pointLine, item.pointList - 1)))
                {
                    return false;
                }
            }
        }
        else
        {
            foreach (MyPoint item in finalMessageLeftWorld)
            {
                if (item.pointList == 0 || m_DefaultLayer.IsCanSee(new MyPoint(item.pointLine, item.pointList - 1)))
                {
                    return false;
                }
            }
        }
        return true;
    }

    // 能否右移
    private bool CanMoveRight()
    {
        List<MyPoint> finalMessageRight = new List<MyPoint>();
        // Mirror of CanMoveLeft: takes the rightmost cell of each row and checks the column to its
        // right.
        for (int height = m_BlockLayer.Size.Height - 1; height >= 0; height--)
        {
            for (int width = m_BlockLayer.Size.Width - 1; width >= 0; width--)
            {
                if (m_BlockLayer.IsCanSee(new MyPoint(height, width)))
                {
                    finalMessageRight.Add(new MyPoint(height, width));
                    break;
                }
            }
        }
        List<MyPoint> finalMessageRightWorld = new List<MyPoint>();
        ConvertPointInWorld(finalMessageRight, finalMessageRightWorld);
        if (m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_3 || m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_Grow)
        {
            foreach (MyPoint item in finalMessageRightWorld)
            {
                if (item.pointList == m_MainScreen.ScreenWidth - 1 || m_DefaultLayer.IsCanSee(new MyPoint(item.pointLine, item.pointList + 1)) || m_ExtraBorderLayer.IsCanSee(new MyPoint(item.pointLine, item.pointList + 1)))
                {
                    return false;
                }
            }
        }
        else
        {
            foreach (MyPoint item in finalMessageRightWorld)
            {
                if (item.pointList == m_MainScreen.ScreenWidth - 1 || m_DefaultLayer.IsCanSee(new MyPoint(item.pointLine, item.pointList + 1)))
                {
                    return false;
                }
            }
        }
        return true;
    }

    // 将局部坐标转化为全局坐标

    private void ConvertPointInWorld(List<MyPoint> localPoint, List<MyPoint> worldPoint)  //转化坐标定义两参数（获取局部坐标和存储全局坐标）
    {
        // Adds the block layer's Coordinate to each point. Example: Coordinate (30,8) and local
        // (1,2) give (31,10). Results are appended to the caller's list, which should start empty.
        foreach (MyPoint item in localPoint)  //遍历获取的局部坐标
        {
            MyPoint p = new MyPoint(item.pointLine, item.pointList);   //把获取到的局部坐标给p参数
            p.pointLine += m_BlockLayer.Coordinate.pointLine;          //获得全局行（局部行+父物体行）
            p.pointList += m_BlockLayer.Coordinate.pointList;          //获得全局列（局部列+父物体列）
            worldPoint.Add(p);                       //将计算后的全局行列存储
        }
    }

    // 贪吃蛇转为俄罗斯方块
    private void SnakeToBlock()
    {
        // The snake timer is cancelled first so no snake step runs on the layer being moved.
        CancelInvoke("SnakeGameCore");   //取消贪吃蛇方法                
        LayerTransfer();                      //层转移
        // The border is dropped to 0 while a block falls.
        m_MainScreen.SnakeBorder = 0;               //标记边界（方便图层移动）
        m_CurrentGameMode = GameMode.GAME_Block;   //当前游戏模式变为俄罗斯方块
        // The block timer starts with no delay, so the new piece starts falling on the next tick.
        InvokeRepeating("BlockGameCore", 0f, m_BlockCycle);//调用游戏核心
    }

    // 层的转移
    private void LayerTransfer()   //俄罗斯方块的坐标为左下角的坐标
    {
        // Finds the lowest row and leftmost column of the snake cells and makes that the block's
        // Coordinate, storing each cell relative to it. Example: (25,10),(24,10),(24,11) gives
        // Coordinate (24,10) and locals (1,0),(0,0),(0,1). Negative points such as (-1,-1) are
        // skipped.
        int minHeight = m_MainScreen.ScreenHeight;
        int minWidth = m_MainScreen.ScreenWidth;
        foreach (MyPoint item in m_SnakeLayer.ViewContent)
        {
            if(item.pointLine < minHeight && item.pointLine >=0)
            {
                minHeight = item.pointLine;
            }
            if(item.pointList < minWidth && item.pointList >=0)
            {
                minWidth = item.pointList;
            }
        }
        m_BlockLayer.Coordinate = new MyPoint(minHeight,minWidth);    
        List<MyPoint> resultPoints = new List<MyPoint>();
        foreach (MyPoint item in m_SnakeLayer.ViewContent)
        {
            if(item.pointLine >= 0 && item.pointList >= 0)
            {
                resultPoints.Add(new MyPoint(item.pointLine - minHeight, item.pointList - minWidth));
            }
        }
        m_BlockLayer.ViewContent = resultPoints;
        // The snake list is cleared in place once its cells belong to the block.
        m_SnakeLayer.ViewContent.Clear();
        DoWhenFall();
    }

    // 创建标志点
    private void SignCreate()
    {
        // Signs land on rows m_SnakeDownBorder+1..ScreenHeight-3 and columns 1..ScreenWidth-3,
        // since the int upper bound is left out, so they stay off the edges. A clash with food or
        // body draws again through recursion.
        if (m_StartGameMode != GameMode.GAME_Snake)
        {
            m_SignPosition = new MyPoint(Random.Range(m_SnakeDownBorder + 1, m_MainScreen.ScreenHeight - 2)
                                        , Random.Range(1, m_MainScreen.ScreenWidth - 2), true);
            if (m_SignPosition == m_SnakeFoodPosition)
            {
                SignCreate();
                return;
            }
            foreach (SnakeBody item in m_SnakeBodys)
            {
                if (item.CurrentPosition == m_SignPosition)
                {
                    SignCreate();
                    return;
                }
            }
        }
    }

    // 通关函数
    private bool IsVictory()
    {
        // Called only from the mixed branch of BlockGameCore after a piece stops. Some of the
        // checks it runs also change the board.
        switch (m_CurrentLevelPreset.m_LevelNumber)
        {
            case LevelNumber.Level_ExpelStaff:
                if (FinishExpelStaffLevel())
                {
                    return true;
                }
                return false;
            case LevelNumber.Level_Tetris:
                if (FinishTetrisLevel())
                {
                    return true;
                }
                return false;
            case LevelNumber.Level_Puzzle:
                if (FinishPuzzleLevel())
                {
                    return true;
                }
                return false;
            case LevelNumber.Level_Grow:
                if (FinishGrowLevel())
                {
                    return true;
                }
                return false;
            case LevelNumber.Level_Password:
                if (FinishPasswordLevel())
                {
                    return true;
                }
                return false;
            case LevelNumber.Level_3:
                if (FinishThirdLevel())
                {
                    return true;
                }
                return false;
        }
        return false;
    }

    #endregion

    #region 关卡类型对应的特殊通关方法

    // 关卡1：驱逐无赖
    private bool FinishExpelStaffLevel()
    {
        // The goal drops by one per stop that clears anything, however many rows go. The bottom
        // row is then rebuilt with new gaps.
        RecordLinesNumber();
        if (m_ClearLinesNumber.Count > 0)
        {
            m_NeedClearNumber--;
            ClearFullLines();
            FallDownAfterClear();
            RebirthLine();
        }
        GetComponentInChildren<DisplayTarget>().TargetTextDisplay(m_NeedClearNumber);
        if (m_NeedClearNumber <= 0)
        {
            return true;
        }
        return false;
    }

    // 关卡2：俄罗斯方块
    private bool FinishTetrisLevel()
    {
        // Example: with a start of 9, the message for flag 2 fires when the count is at most 6 and
        // above 3, and the message for flag 1 fires at 3 or less; m_TextFlag keeps each from
        // repeating.
        RecordLinesNumber();
        if (m_ClearLinesNumber.Count > 0)
        {
            if(m_BackFullLineNumber>0)
            {
                m_NeedClearNumber -= m_BackFullLineNumber;
                m_BackFullLineNumber = 0;
            }
            ClearFullLines();
            FallDownAfterClear();
            if (m_NeedClearNumber <= (float)m_StartClearLineNumber * 2 / 3 && m_NeedClearNumber > (float)m_StartClearLineNumber * 1 / 3 && m_TextFlag != 2)
            {
                m_TextFlag = 2;
                DoWhenLineDecrease(m_TextFlag);
            }
            else if (m_NeedClearNumber <= (float)m_StartClearLineNumber * 1 / 3 && m_TextFlag != 1)
            {
                m_TextFlag = 1;
                DoWhenLineDecrease(m_TextFlag);
            }
        }
        // The level is won when no settled cell with pointFlag set is left.
        foreach (MyPoint item in m_DefaultLayer.ViewContent)
        {
            if(item.pointFlag)
            {
                return false;
            }
        }
        return true;
    }

    // 关卡3：四个补丁
    private bool FinishPuzzleLevel()
    {
        // Won when every background target cell is covered in DefaultLayer.
        foreach (MyPoint item in m_BackgroundLayer.ViewContent)
        {
            if(!m_DefaultLayer.IsCanSee(item))
            {
                return false; 
            }
        }
        return true;
    }

    // 关卡4：建造
    private bool FinishGrowLevel()
    {
        // The flag is set in BlockStop while a piece is being filed, before IsVictory reads it.
        return m_GrowLevelVictory;
    }

    // 关卡5：解密
    private bool FinishPasswordLevel()
    {
        List<MyPoint> passwordModel0 = new List<MyPoint>();
        List<MyPoint> passwordModel1 = new List<MyPoint>();
        List<MyPoint> passwordModel2 = new List<MyPoint>();
        List<MyPoint> passwordModel3 = new List<MyPoint>();
        bool isMatch0 = true;    
        bool isMatch1 = true;
        bool isMatch2 = true;
        bool isMatch3 = true;
        // Groups settled cells by column / 4 and keeps columns 4 and up as their position inside
        // the group. Example: column 9 goes to group 2 as column 1. Cells in column 16 or beyond
        // match no case and are ignored.
        foreach (MyPoint item in m_DefaultLayer.ViewContent)  //分析方块信息  按每4列分组
        {
            switch (item.pointList / 4)
            {
                case 0:
                    GameObject.Find("GameManager").GetComponent<AudioController>().SixthLevelAudio();
                    passwordModel0.Add(item);
                    break;
                case 1:
                    GameObject.Find("GameManager").GetComponent<AudioController>().SixthLevelAudio();
                    passwordModel1.Add(new MyPoint(item.pointLine, item.pointList % 4));
                    break;
                case 2:
                    GameObject.Find("GameManager").GetComponent<AudioController>().SixthLevelAudio();
                    passwordModel2.Add(new MyPoint(item.pointLine, item.pointList % 4));
                    break;
                case 3:
                    GameObject.Find("GameManager").GetComponent<AudioController>().SixthLevelAudio();
                    passwordModel3.Add(new MyPoint(item.pointLine, item.pointList % 4));
                    break;
            }
        }
        //判断背景图案和关卡预设图案是否匹配
        foreach (MyPoint item in passwordModel0)     //判断前4列
        {
            // Any placed cell that is not in its answer pattern ends the game at once.
            if (!m_PasswordLayers[0].IsCanSee(item))   //如果背景图案的前4列中，存在关卡预设中没有的点
            {
                GameOver();
                return false;
            }
        }
        // A group matches only when every answer cell is covered; missing cells just leave the
        // level unfinished.
        foreach (MyPoint item in m_PasswordLayers[0].ViewContent)    //判断预设前4列
        {
            if (!FindInAnswer(passwordModel0, item))    //如果预设图案中的点存在背景图案中没有的
            {
                isMatch0 = false;
                break;
            }
        }
        foreach (MyPoint item in passwordModel1)     //判断中间前4列
        {
            if (!m_PasswordLayers[1].IsCanSee(item))
            {
                GameOver();
                return false;
            }
        }
        foreach (MyPoint item in m_PasswordLayers[1].ViewContent)
        {
            if (!FindInAnswer(passwordModel1, item))
            {
                isMatch1 = false;
                break;
            }
        }
        foreach (MyPoint item in passwordModel2)    //判断中间后4列
        {
            if (!m_PasswordLayers[2].IsCanSee(item))
            {
                GameOver();
                return false;
            }
        }
        foreach (MyPoint item in m_PasswordLayers[2].ViewContent)
        {
            if (!FindInAnswer(passwordModel2, item))
            {
                isMatch2 = false;
                break;
            }
        }
        foreach (MyPoint item in passwordModel3)   //判断后4列
        {
            if (!m_PasswordLayers[3].IsCanSee(item))
            {
                GameOver();
                return false;
            }
        }
        foreach (MyPoint item in m_PasswordLayers[3].ViewContent)
        {
            if (!FindInAnswer(passwordModel3, item))
            {
                isMatch3 = false;
                break;
            }
        }
        //判断是否匹配以完成游戏
        if (isMatch0 && isMatch1 && isMatch2 && isMatch3)
        {
            return true;
        }
        return false;
    }

    // 关卡6：背光 
    private bool FinishThirdLevel()
    {
        foreach (MyPoint item in m_BackgroundLayer.ViewContent)
        {
            if(!m_DefaultLayer.IsCanSee(item))
            {
                return false;
            }
        }
        return true;
    }

    #endregion

    #region 按键输入

    /// <summary>
    /// The key sound plays even after the game has ended. In snake mode the same turn rules as
    /// SnakeControl apply; in block mode it rotates and starts the held-rotate repeat.
    /// </summary>
    public void Control_Up()
    {
        GameObject.Find("GameManager").GetComponent<AudioController>().KeyDownSound();
        if (!m_GameOver)
        {
            if (m_CurrentGameMode == GameMode.GAME_Snake)
            {
                if (m_MoveDirection != MoveDirection.None && m_MoveDirection != MoveDirection.Down)
                {
                    if (m_SnakeBodys[0].CurrentPosition.Next(MoveDirection.Up) != m_SnakeBodys[1].CurrentPosition)
                    {
                        m_MoveDirection = MoveDirection.Up;
                    }
                }
            }
            if (m_CurrentGameMode == GameMode.GAME_Block)
            {
                BlockRotate();
                InvokeRepeating("BlockRotate", m_LongPressTime, m_RotateLongPressCycle);
            }
        }
    }

    /// <summary>
    /// In block mode this switches to fast drop exactly as the DownArrow press does in
    /// BlockControl.
    /// </summary>
    public void Control_Down()
    {
        GameObject.Find("GameManager").GetComponent<AudioController>().KeyDownSound();
        if (!m_GameOver)
        {
            if (m_CurrentGameMode == GameMode.GAME_Snake)
            {
                if (m_MoveDirection != MoveDirection.Down && m_MoveDirection != MoveDirection.None)
                {
                    if (m_SnakeBodys[0].CurrentPosition.Next(MoveDirection.Down) != m_SnakeBodys[1].CurrentPosition)
                    {
                        m_MoveDirection = MoveDirection.Down;
                    }
                }
            }
            if (m_CurrentGameMode == GameMode.GAME_Block)
            {
                CancelInvoke("BlockGameCore");
                InvokeRepeating("BlockGameCore", 0.0f, m_LongPressCycle);
            }
        }
    }

    /// <summary>
    /// Same as the LeftArrow press in BlockControl: one step at once, the opposite repeat
    /// cancelled, then the held repeat.
    /// </summary>
    public void Control_Left()
    {
        GameObject.Find("GameManager").GetComponent<AudioController>().KeyDownSound();
        if (!m_GameOver)
        {
            if (m_CurrentGameMode == GameMode.GAME_Snake)
            {
                if (m_MoveDirection != MoveDirection.Left && m_MoveDirection != MoveDirection.Right)
                {
                    if (m_SnakeBodys[0].CurrentPosition.Next(MoveDirection.Left) != m_SnakeBodys[1].CurrentPosition)
                    {
                        m_MoveDirection = MoveDirection.Left;
                    }
                }
            }
            if (m_CurrentGameMode == GameMode.GAME_Block)
            {
                BlockMoveLeft();
                if (IsInvoking("BlockMoveRight"))
                {
                    CancelInvoke("BlockMoveRight");
                }
                InvokeRepeating("BlockMoveLeft", m_LongPressTime, m_LongPressCycle);
            }
        }
    }

    /// <summary>
    /// Mirror of Control_Left for rightward moves.
    /// </summary>
    public void Control_Right()
    {
        GameObject.Find("GameManager").GetComponent<AudioController>().KeyDownSound();
        if (!m_GameOver)
        {
            if (m_CurrentGameMode == GameMode.GAME_Snake)
            {
                if (m_MoveDirection != MoveDirection.Right && m_MoveDirection != MoveDirection.Left)
                {
                    if (m_SnakeBodys[0].CurrentPosition.Next(MoveDirection.Right) != m_SnakeBodys[1].CurrentPosition)
                    {
                        m_MoveDirection = MoveDirection.Right;
                    }
                }
            }
            if (m_CurrentGameMode == GameMode.GAME_Block)
            {
                BlockMoveRight();
                if (IsInvoking("BlockMoveLeft"))
                {
                    CancelInvoke("BlockMoveLeft");
                }
                InvokeRepeating("BlockMoveRight", m_LongPressTime, m_LongPressCycle);
            }
        }
    }

    /// <summary>
    /// This and the three methods below act as key-release handlers, matching the GetKeyUp branches
    /// of BlockControl; they only act in block mode.
    /// </summary>
    public void Control_Up_Up()
    {
        if (!m_GameOver)
        {
            if (m_CurrentGameMode == GameMode.GAME_Block)
            {
                CancelInvoke("BlockRotate");
            }
        }
    }

    /// <summary>
    /// Restores normal drop pace after a full cycle, ending the fast drop.
    /// </summary>
    public void Control_Up_Down()
    {
        if (!m_GameOver)
        {
            if (m_CurrentGameMode == GameMode.GAME_Block)
            {
                CancelInvoke("BlockGameCore");
                InvokeRepeating("BlockGameCore", m_BlockCycle, m_BlockCycle);
            }
        }
    }

    public void Control_Up_Left()
    {
        if (!m_GameOver)
        {
            if (m_CurrentGameMode == GameMode.GAME_Block)
            {
                if (IsInvoking("BlockMoveLeft"))
                {
                    CancelInvoke("BlockMoveLeft");
                }
            }
        }
    }

    public void Control_Up_Right()
    {
        if (!m_GameOver)
        {
            if (m_CurrentGameMode == GameMode.GAME_Block)
            {
                if (IsInvoking("BlockMoveRight"))
                {
                    CancelInvoke("BlockMoveRight");
                }
            }
        }
    }


    #endregion

    #region 关卡特殊支持内容

    // 驱逐无赖x空出一行
    private void RebirthLine()
    {
        // Replaces DefaultLayer with one full bottom row and then removes one to three cells, so
        // the row has gaps for the player to fill.
        m_DefaultLayer.ViewContent.Clear();
        List<MyPoint> headLines = new List<MyPoint>();
        for (int i = 0; i < m_MainScreen.ScreenWidth; i++)
        {
            headLines.Add(new MyPoint(0, i));
        }
        m_DefaultLayer.AddViewContent(headLines);
        // Gives a value from 1 to 3, the number of gaps to make.
        int randomState = Random.Range(0, 250) % 3 + 1;
        int[] setRemoveValue = new int[3];
        switch (randomState)
        {
            case 1:
                setRemoveValue[0] = Random.Range(0, m_MainScreen.ScreenWidth);
                m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0]));
                break;
            case 2:
                // Values 2 and 3 make an adjacent pair of gaps; values 0 and 1 make two separate
                // random gaps.
                int face = Random.Range(0, 4);
                if (face > 1)
                {
                    setRemoveValue[0] = Random.Range(0, m_MainScreen.ScreenWidth);
                    // The pair goes to the left of the chosen column when there is room. Otherwise
                    // it goes to the right, and the last branch falls back to the left.
                    if (face == 2 && setRemoveValue[0] - 1 >= 0)
                    {
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0]));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0] - 1));
                    }
                    else if (setRemoveValue[0] + 1 < m_MainScreen.ScreenWidth)
                    {
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0]));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0] + 1));
                    }
                    else
                    {
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0]));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0] - 1));
                    }
                }
                else //2/3 0/1
                {
                    setRemoveValue[0] = Random.Range(0, m_MainScreen.ScreenWidth);
                    setRemoveValue[1] = Random.Range(0, m_MainScreen.ScreenWidth);
                    // Re-draws until the second column differs from the first.
                    while (setRemoveValue[1] == setRemoveValue[0])
                    {
                        setRemoveValue[1] = Random.Range(0, m_MainScreen.ScreenWidth);
                    }
                    m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0]));
                    m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[1]));
                }
                break;
            case 3:
                int face2 = Random.Range(0, 4);
                // Values 0 and 1 make three distinct random gaps; 2 makes a pair plus one gap
                // apart; 3 makes three gaps in a row.
                if (face2 < 2) //3/2 0/1
                {
                    setRemoveValue[0] = Random.Range(0, m_MainScreen.ScreenWidth);
                    setRemoveValue[1] = Random.Range(0, m_MainScreen.ScreenWidth);
                    while (setRemoveValue[1] == setRemoveValue[0])
                    {
                        setRemoveValue[1] = Random.Range(0, m_MainScreen.ScreenWidth);
                    }
                    setRemoveValue[2] = Random.Range(0, m_MainScreen.ScreenWidth);
                    while (setRemoveValue[2] == setRemoveValue[0] || setRemoveValue[2] == setRemoveValue[1])
                    {
                        setRemoveValue[2] = Random.Range(0, m_MainScreen.ScreenWidth);
                    }
                    m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0]));
                    m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[1]));
                    m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[2]));
                }
                else if (face2 == 2) 
                {
                    setRemoveValue[0] = Random.Range(0, m_MainScreen.ScreenWidth);
                    setRemoveValue[1] = Random.Range(0, m_MainScreen.ScreenWidth);
                    // The columns must be at least two apart. Example: 5 and 6 are re-drawn, 5 and
                    // 7 are accepted.
                    while (Mathf.Abs(setRemoveValue[0] - setRemoveValue[1]) <= 1)
                    {
                        setRemoveValue[1] = Random.Range(0, m_MainScreen.ScreenWidth);
                    }
                    if (Random.Range(0, 2) == 0 && setRemoveValue[0] - 1 >= 0)
                    {
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0]));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[1]));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0] - 1));
                    }
                    else if (setRemoveValue[0] + 1 < m_MainScreen.ScreenWidth)
                    {
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0]));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[1]));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0] + 1));
                    }
                    else
                    {
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0]));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[1]));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0] - 1));
                    }
                }
                else if (face2 == 3)
                {
                    setRemoveValue[0] = Random.Range(0, m_MainScreen.ScreenWidth);
                    // At the left edge the gaps are 0 and 1 plus a random column from 2 up. At the
                    // right edge they are the last two columns plus one below ScreenWidth - 2.
                    // Elsewhere the gaps are the column and both its neighbours.
                    if (setRemoveValue[0] - 1 < 0)
                    {
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0]));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0] + 1));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, Random.Range(2, m_MainScreen.ScreenWidth)));

                    }
                    else if (setRemoveValue[0] + 1 >= m_MainScreen.ScreenWidth)
                    {
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0]));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0] - 1));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, Random.Range(0, m_MainScreen.ScreenWidth - 2)));
                    }
                    else
                    {
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0]));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0] + 1));
                        m_DefaultLayer.RemovePoint(new MyPoint(0, setRemoveValue[0] - 1));
                    }
                }
                break;
        }
        // If the row still counts as full, one more cell is removed at a column taken from the
        // time since the level loaded.
        RecordLinesNumber();
        if (m_ClearLinesNumber.Count > 0)
        {
            m_DefaultLayer.RemovePoint(new MyPoint(0, (int)(Time.timeSinceLevelLoad * 10) % 15));
        }
    }

    // 关卡建造判断
    private bool NeedChangeColor(List<MyPoint> points, out bool isFind)
    {
        // Looks at the cell under each point with IsColor. The first point that fails sets isFind
        // from CheckDisplay of that cell below. A later failing point whose cell below shows a
        // different CheckDisplay result sets the Grow victory flag. The result tells whether any
        // point failed.
        bool need = false;
        isFind = false;
        foreach (MyPoint item in points)
        {
            if(!m_DefaultLayer.IsColor(item.pointLine - 1, item.pointList, item.pointFlag))
            {
                if(!need)
                {
                    isFind = m_DefaultLayer.CheckDisplay(item.pointLine - 1, item.pointList);
                    need = true;
                }
                else if(isFind != m_DefaultLayer.CheckDisplay(item.pointLine - 1, item.pointList))
                {
                    m_GrowLevelVictory = true;
                }
            }
        }
        return need;
    }

    /// <summary>
    /// A null list counts as no match; otherwise the target is compared with each item using
    /// MyPoint's ==.
    /// </summary>
    private bool FindInAnswer(List<MyPoint> points, MyPoint target)
    {
        if (points == null)
        {
            return false;
        }
        foreach (MyPoint item in points)
        {
            if (item == target)
            {
                return true;
            }
        }
        return false;
    }

    private void CheckVictory(MyPoint point)
    {
        // Points on the bottom row or the side columns are skipped. Otherwise any of the four
        // neighbours that passes CheckPoint and has the same CheckDisplay value as the point's
        // isDisplay sets the Grow victory flag.
        int line = point.pointLine;
        int list = point.pointList;
        if(line == 0 || list == 0 || list == m_MainScreen.ScreenWidth - 1)
        {
            return;
        }
        if(m_DefaultLayer.CheckPoint(line - 1, list) && m_DefaultLayer.CheckDisplay(line-1,list) == point.isDisplay)
        {
            m_GrowLevelVictory = true;
            return;
        }
        if (m_DefaultLayer.CheckPoint(line + 1, list) && m_DefaultLayer.CheckDisplay(line + 1, list) == point.isDisplay)
        {
            m_GrowLevelVictory = true;
            return;
        }
        if (m_DefaultLayer.CheckPoint(line, list + 1) && m_DefaultLayer.CheckDisplay(line, list + 1) == point.isDisplay)
        {
            m_GrowLevelVictory = true;
            return;
        }
        if (m_DefaultLayer.CheckPoint(line, list - 1) && m_DefaultLayer.CheckDisplay(line, list - 1) == point.isDisplay)
        {
            m_GrowLevelVictory = true;
            return;
        }
    }

    #endregion

    #region 游戏特殊支持方法

    // 开始新游戏
    public void StartGame()
    {
        // A failed InitGame leaves nothing scheduled. Mix begins with the snake timer because
        // InitGame set the current mode to snake.
        if(!InitGame())
        {
            return;
        }
        switch (m_StartGameMode)
        {
            case GameMode.GAME_Block:      //根据游戏模式选择游戏核心
                InvokeRepeating("BlockGameCore", 0f, m_BlockCycle);
                break;
            case GameMode.GAME_Snake:      //根据游戏模式选择游戏核心
                InvokeRepeating("SnakeGameCore", 0f, m_SnakeCycle);
                break;
            case GameMode.GAME_Mix:
                InvokeRepeating("SnakeGameCore", 0f, m_SnakeCycle);
                break;
            default:
                break;
        }
    }

    // 通关方法
    private void FinishLevel()
    {
        // m_GameOver is set first so input and BlockGameCore stop right away. The level-specific
        // audio calls need the matching child components.
        m_GameOver = true;
        MaskChange.win = true;
        ResultObject.GetComponent<CompleteGame>().WinGame();
        if (m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_ExpelStaff)
        {
            GetComponentInChildren<DisplayTarget>().ChangeMusic();
        }
        if (m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_Tetris)
        {
            GetComponentInChildren<ClearAnimation>().ChangeMusic();
        }
        if (m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_Puzzle)
        {
            GetComponentInChildren<FourthLevelAudio>().ChangeFinishMusic();
        }
    }

    // 游戏结束
    private void GameOver()
    {
        // Reached from a snake collision, a pure-block overflow or a wrong Level_Password cell; it
        // sets static result flags and shows defeat on ResultObject.
        Debug.Log("关卡失败");
        m_GameOver = true;
        MaskChange.win = false;
        ResultObject.GetComponent<CompleteGame>().DefeatGame();
        if(m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_Puzzle)
        {
            GetComponentInChildren<FourthLevelAudio>().ChangeFailMusic();
        }
    }

    #endregion

    #region 游戏内容刷新触发的函数

    // 成长
    private void DoWhenGrow()
    {
        // Sets a static flag on WordsCheck each time the snake grows, for any level.
        WordsCheck.Eat_food = true;
        Debug.Log("成长");
    }

    // 区域清空
    private void DoWhenClearLine(int lineNumber)
    {
        // Sound and flag here depend on DifferentLevel.levelIndex, not on the preset's level
        // number.
        if(DifferentLevel.levelIndex == 0)
        {
            GameObject.Find("GameManager").GetComponent<AudioController>().FirstLevelAudio();
            WordsCheck.Complete_line = true;
        }
        if(DifferentLevel.levelIndex == 1)
        {
            GameObject.Find("GameManager").GetComponent<AudioController>().SecondLevelAudio();
            WordsCheck2.Complete_line = true;
        }
        Debug.LogWarning("清行" + lineNumber);
        if (m_CurrentLevelPreset.m_LevelNumber == LevelNumber.Level_Tetris)
        {
            transform.GetComponentInChildren<ClearAnimation>().Animate(lineNumber);
            // The Tetris border moves to the row just below the highest cleared row, so later
            // pieces only fill that row.
            m_UpBorderOfBlock = lineNumber - 1;
        }
    }

    // 掉落
    private void DoWhenFall()
    {
        Debug.Log("下落");
    }

    // 关卡方块减少
    private void DoWhenLineDecrease(int textFlag)
    {
        // Flag 1 and flag 2 set different static flags on WordsCheck2; other values do nothing.
        if (textFlag == 1)
        {
            WordsCheck2.oneTothree = true;
        }
        else if (textFlag == 2)
        {
            WordsCheck2.twoTothree = true;
        }
    }

    // 靠近烧烤架
    private void DoWhenNearBarbecue()
    {
        // Shows the matching figure, plays the level sound and sets a WordsCheck3 flag; the two
        // methods below do the same for park and toys.
        GetComponentInChildren<HumanAppear>().barbecueHuman.SetActive(true);
        GameObject.Find("GameManager").GetComponent<AudioController>().ThirdLevelAudio();
        WordsCheck3.firstClearCheck = true;
    }

    // 靠近绿地
    private void DoWhenNearPark()
    {
        GetComponentInChildren<HumanAppear>().parkHuman.SetActive(true);
        GameObject.Find("GameManager").GetComponent<AudioController>().ThirdLevelAudio();
        WordsCheck3.secondClearCheck = true;
    }

    // 靠近玩具
    private void DoWhenNearToys()
    {
        GetComponentInChildren<HumanAppear>().toysHuman.SetActive(true);
        GameObject.Find("GameManager").GetComponent<AudioController>().ThirdLevelAudio();
        WordsCheck3.thirdClearCheck = true;
    } 

    // 进入1区域
    private void DoWhenInFirst()
    {
        // Each zone method sets one static flag on WordsCheck5 and does nothing else.
        WordsCheck5.trigger_1Check = true;
    }

    // 进入2区域
    private void DoWhenInSecond()
    {
        WordsCheck5.trigger_2Check = true;
       
    }

    // 进入3区域
    private void DoWhenInThird()
    {
        WordsCheck5.trigger_3Check = true;
        
    }

    // 进入4区域
    private void DoWhenInFourth()
    {
        WordsCheck5.trigger_4Check = true;
       
    }


    #endregion

}
