/*
 * An asset, created from the editor's Create menu, that describes a block shape by its size and
 * square coordinates.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(menuName = "ShapeTest/BlockShape", fileName = "NewBlock")]
public class BlockBase : ScriptableObject
{
    public Vector2 blockSize;
    public List<Vector2> squareCoordList;

    public BlockBase()
    {
        // A new asset starts with an empty list instead of null.
        squareCoordList = new List<Vector2>();
    }
}
