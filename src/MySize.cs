/*
 * An integer width and height pair, used by Layer for its extent.
 */
using UnityEngine;

public struct MySize {
    public int Width;
    public int Height;
    
    public MySize(int width, int height) {
        Width = width;
        Height = height;
    }
}
