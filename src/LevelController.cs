/*
 * Hands out one shared instance from GetInstance, creating it and calling the empty Init the first
 * time it is requested.
 */
using UnityEngine;

/// <summary>
/// 关卡对象
/// </summary>
public class LevelController : MonoBehaviour {
	
    private static LevelController Instance;
    
    private LevelController () { }

    public static LevelController GetInstance() {
        if(ReferenceEquals(Instance, null)) {
            Instance = new LevelController();
            Instance.Init();
        }

        return Instance;
    }

    private void Init() {

    }
}
