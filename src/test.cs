/*
 * Holds one string that can be edited in the Inspector and has a default value.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    //创建一个string类型的变量
    public string Value = "This is not a test!";
}
