/*
 * Pairs one BlockBase, set by InitBlock, with the list of square GameObjects that belong to it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Block {
    public BlockBase bindBase;

    public void InitBlock(BlockBase blockBase) {
        bindBase = blockBase;
    }

    public List<GameObject> squareList = new List<GameObject>();


}
