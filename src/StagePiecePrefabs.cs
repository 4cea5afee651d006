/*
 * Serializable wrapper holding one list of stage piece prefabs per level entry.
 */
using System;
using UnityEngine;

[Serializable]
public class StagePiecePrefabs
{
    public GameObject[] stagePiecePrefab;
}
